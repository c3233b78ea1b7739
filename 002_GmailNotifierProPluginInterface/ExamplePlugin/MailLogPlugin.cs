// Example plug-in: copy ExamplePlugin.dll beside GmailNotifierPro.exe; each account update appends its mails' subjects to ExamplePlugin.log there.
using System;
using System.Collections.Generic;
using System.IO;
using GmailNotifierPro.PluginInterface;

namespace ExamplePlugin
{
    public class MailLogPlugin : PluginBase
    {
        public override void OnAccountUpdate(List<Mail> allMailForAccount)
        {
            string log = Path.Combine(Path.GetDirectoryName(typeof(MailLogPlugin).Assembly.Location), "ExamplePlugin.log");
            foreach (Mail mail in allMailForAccount)
            {
                File.AppendAllText(log, DateTime.Now + "\t" + mail.AccountID + "\t" + mail.Subject + Environment.NewLine);
            }
        }
    }
}
