/*
 * Serializable record pairing an account number with a list of ItemInfo entries, which starts
 * empty.
 */
using System;

using System.Collections.Generic;





namespace GmailNotifierPro

{
    [Serializable()]
    public sealed class PersistentMailAccount

    {
        public int AccountID;
        public List<ItemInfo> ItemInfoList = new List<ItemInfo>();
    }
}
