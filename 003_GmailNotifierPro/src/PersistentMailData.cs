/*
 * Serializable root object holding a list of PersistentMailAccount entries, which starts empty.
 */
using System;

using System.Collections.Generic;





namespace GmailNotifierPro

{
    [Serializable()]
    public sealed class PersistentMailData

    {
        public List<PersistentMailAccount> PersistentAccountList = new List<PersistentMailAccount>();
    }
}
