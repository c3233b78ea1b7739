// A POP3 mail account: how many mails to list, the newest seen, and the mails read here (POP3 keeps no read state).
using System;
using System.Collections.Generic;

namespace GmailNotifierPro
{
    [Serializable]
    public abstract class PopAccount : MailAccount
    {
        public PopAccount()
        {
            MaxNumberOfMail = 20;
            ReadMailList = new List<string>();
        }

        public PopAccount(PopAccount copy) : base(copy)
        {
            ReadMailList = new List<string>(copy.ReadMailList);
            MaxNumberOfMail = copy.MaxNumberOfMail;
            LastItemTimestamp = copy.LastItemTimestamp;
        }

        public int MaxNumberOfMail { get; set; }
        // Seconds of the oldest listed mail's date.
        public long LastItemTimestamp { get; set; }
        public List<string> ReadMailList { get; set; }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            MaxNumberOfMail = ((PopAccount)clone).MaxNumberOfMail;
        }

        public override MailServerType GetMailServerType()
        {
            return MailServerType.POP;
        }

        // Marks read mails from ReadMailList when new data comes in.
        public override void SetProviderData(AccountItems pData)
        {
            base.SetProviderData(pData);
            foreach (ItemInfo item in pData.items)
            {
                if (ReadMailList.Contains(item.ItemID))
                    item.State = ItemState.Read;
            }
        }

        // Only deletion reaches a POP3 server; the checker does it in the background.
        public override bool AsyncCommand(List<MailInfo> miList, MailAction commandType, string targetFolder = null, MailInfo uploadMessage = null, IItemHandler statusCallback = null)
        {
            if (miList == null || miList.Count == 0 || commandType != MailAction.Delete)
                return false;
            PopAccountState state = new PopAccountState();
            state.SetAccount(this);
            state.SetHost(commandType);
            state.SetLabels(miList.ConvertAll(mi => mi.UniqueId));
            RunInBackground(state.Reset);
            return true;
        }

        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + MaxNumberOfMail;
        }
    }
}
