/*
 * Describes one folder of an account and whether it raises notifications, and reports through
 * IFeatureProvider which actions it offers. The offered features are fixed: mark-all-read and
 * delete-all are both visible and enabled, and none applies to multiple selection.
 */
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class MailFolder : IFeatureProvider
    {
        public MailFolder()
        { }

        public MailFolder(string name, int accountID, bool notify)
        {
            Name = name;
            Notify = notify;
            AccountID = accountID;
        }

        public string Name { get; set; }
        public bool Notify { get; set; }
        public int AccountID { get; set; }

        /// <summary>
        /// Builds a new instance with the same three values, so changing the copy leaves this
        /// folder unchanged.
        /// </summary>
        public MailFolder Clone()
        {
            MailFolder mf = new MailFolder();
            mf.Name = Name;
            mf.Notify = Notify;
            mf.AccountID = AccountID;

            return mf;
        }

        #region IFeatureProvider Members

        public Features GetEnabledFeatures()
        {
            return Features.MarkReadAll | Features.DeleteAll;
        }

        public Features GetVisibleFeatures()
        {
            return Features.MarkReadAll | Features.DeleteAll;
        }

        public Features GetMultiFeatures()
        {
            return Features.None;
        }

        public int GetAccountID()
        {
            return AccountID;
        }

        #endregion
    }
}
