/*
 * Describes a generic IMAP mail account with a web address and its own incoming-server settings,
 * whose port defaults to 143. Clone copies through the copy constructor, and CopyFromClone writes
 * an edited clone back after the base class copies its own fields. Both paths give the target a
 * new settings object instead of sharing the source's.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using GmailNotifierPro.Properties;


namespace GmailNotifierPro
{
    [Serializable]
    public class GenericImapAccount : AdvMailAccount, IServerEndpoint, IDataProvider
    {
        public GenericImapAccount(): base()
        {
            Init();
        }

        public GenericImapAccount(GenericImapAccount copy): base(copy)
        {
            // Init runs first, but Copy then replaces its settings object with one filled from the
            // source, so the source's port overrides the 143 default.
            Init();
            this.Copy(copy, this);
        }

        public string WebUrl { get; set;}

        public IncomingServerSettings IncomingServerSettings
        { get; set;}

        private void Init()
        {
            IncomingServerSettings = new IncomingServerSettings();
            IncomingServerSettings.Port = 143;
        }

        private void Copy(GenericImapAccount from, GenericImapAccount to)
        {
            IncomingServerSettings = new IncomingServerSettings();
            IncomingServerSettings.CopyFrom(from.IncomingServerSettings);
            this.WebUrl = from.WebUrl;
        }

        public override Account Clone()
        {
            return new GenericImapAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            // If the clone is of another type, the as cast yields null, and Copy then throws when
            // it reads the clone's settings.
            this.Copy(clone as GenericImapAccount, this);
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon41() : IconCache2.GetIcon42();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon43() : IconCache2.GetIcon44();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon43();
        }

        public override string GetLaunchURL()
        {
            return WebUrl;
        }

        public override string GetLaunchLoginURL()
        {
            return null;
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText32();
        }

        public override MailServerType GetMailServerType()
        {
            return MailServerType.IMAP;
        }
    }
}
