// The accounts' downloaded items (mails, feed entries, ...) kept between runs: PersistentMailData in a binary file beside the config.
using System;
using System.Collections.Generic;
using System.IO;
using BelroRia;

namespace GmailNotifierPro
{
    public static class GNmailData
    {
        const string MailDataFileName = "GmailNotifierPro.mails";

        static readonly object saveLock = new object();

        static string GetMailDataFile()
        {
            return Path.Combine(DataFolderManager.GetStoragePath(), MailDataFileName);
        }

        // Attachments are kept with the mails only when the bodies are loaded too.
        public static bool IsStoringAttachments()
        {
            return !GNconfig.Data.NoImapBody && GNconfig.Data.StoreAttachments;
        }

        // Gives each account of the config the items saved for it at the last exit.
        public static void InitMailData()
        {
            string fileName = GetMailDataFile();
            if (!File.Exists(fileName))
            {
                return;
            }
            try
            {
                PersistentMailData saved = BinarySerializer.Deserialize<PersistentMailData>(File.ReadAllBytes(fileName));
                foreach (PersistentMailAccount entry in saved.PersistentAccountList)
                {
                    Account account = GNconfig.Data.AccountList.Find(a => a.ID == entry.AccountID);
                    IDataProvider provider = account as IDataProvider;
                    if (provider == null)
                    {
                        continue;
                    }
                    AccountItems items = new AccountItems(account);
                    foreach (ItemInfo item in entry.ItemInfoList)
                    {
                        item.SetAccountId(account.ID);
                        items.items.Add(item);
                    }
                    provider.SetProviderData(items);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, fileName);
            }
        }

        private static bool CanSerialize(Account account, PersistentMailAccount entry)
        {
            try
            {
                BinarySerializer.Serialize(entry);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogInfoI(account + " items not kept: " + ex.Message);
                return false;
            }
        }

        public static void Save()
        {
            if (GNconfig.Data == null)
            {
                return;
            }
            lock (saveLock)
            {
                PersistentMailData data = new PersistentMailData();
                Dictionary<PersistentMailAccount, Account> owners = new Dictionary<PersistentMailAccount, Account>();
                foreach (Account account in new List<Account>(GNconfig.Data.AccountList))
                {
                    IDataProvider provider = account as IDataProvider;
                    if (provider != null && provider.GetProviderData() != null)
                    {
                        PersistentMailAccount entry = new PersistentMailAccount();
                        entry.AccountID = account.ID;
                        entry.ItemInfoList = provider.GetProviderData().BackList();
                        data.PersistentAccountList.Add(entry);
                        owners[entry] = account;
                    }
                }
                string fileName = GetMailDataFile();
                try
                {
                    byte[] bytes;
                    try
                    {
                        bytes = BinarySerializer.Serialize(data);
                    }
                    catch (Exception)
                    {
                        // some item kinds can't be serialized: their account is left out rather than the whole file
                        data.PersistentAccountList.RemoveAll(entry => !CanSerialize(owners[entry], entry));
                        bytes = BinarySerializer.Serialize(data);
                    }
                    File.WriteAllBytes(fileName + ".tmp", bytes);
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    File.Move(fileName + ".tmp", fileName);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, false, fileName);
                }
            }
        }
    }
}
