/*
 * Stores Google+ fetch options, defaulting to 15 items with comments included.
 */
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class GPlusSettings
    {
        public int GetItems = 15;
        public bool IncludeComments = true;
    }
}
