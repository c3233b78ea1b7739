// The program's settings: one ConfigData kept in an XML file in the data folder.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BelroRia;
using Microsoft.Win32;

namespace GmailNotifierPro
{
    public static class GNconfig
    {
        // the same file name that ConfigManager backs up to and restores over
        const string ConfigFileName = ".xml";
        const string BackupFileName = ".xml.bak";

        // the argument the Run entry passes when the program starts minimised
        public const string AutostartMinimizedArgument = "/minimized";

        static readonly object saveLock = new object();
        static XmlSerializer serializer;

        public static ConfigData Data { get; set; }

        public static event EventHandler ChangeHintEvent;

        /// <summary>Short for Data.ProxySettings (ProxyHelper reads it through a using static).</summary>
        public static ProxySettings ProxySettings
        {
            get { return Data.ProxySettings; }
        }

        static string GetConfigFile()
        {
            return Path.Combine(DataFolderManager.GetStoragePath(), ConfigFileName);
        }

        static string GetBackupFile()
        {
            return Path.Combine(DataFolderManager.GetStoragePath(), BackupFileName);
        }

        // accounts and custom actions are kept through their base types, whose XmlInclude lists name every subclass
        static XmlSerializer GetSerializer()
        {
            if (serializer == null)
            {
                serializer = new XmlSerializer(typeof(ConfigData));
            }
            return serializer;
        }

        static ConfigData Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                using (XmlTextReader reader = new XmlTextReader(fileName))
                {
                    reader.XmlResolver = null;
                    return GetSerializer().Deserialize(reader) as ConfigData;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, fileName);
                return null;
            }
        }

        public static void InitConfig()
        {
            ConfigData data = Load(GetConfigFile());
            if (data == null)
            {
                data = Load(GetBackupFile());
            }
            Data = data ?? new ConfigData();
            // the accounts turn their stored (encrypted) values into the ones they use
            foreach (Account account in Data.AccountList)
            {
                account.PrepareLoad();
            }
        }

        public static bool Save()
        {
            // a restored settings file waits for the restart that reads it
            if (Data == null || ConfigManager.IsImported())
            {
                return false;
            }
            lock (saveLock)
            {
                string fileName = GetConfigFile();
                string tempName = fileName + ".tmp";
                try
                {
                    foreach (Account account in Data.AccountList)
                    {
                        account.PrepareSave();
                    }
                    using (XmlWriter writer = XmlWriter.Create(tempName, new XmlWriterSettings { Indent = true }))
                    {
                        GetSerializer().Serialize(writer, Data);
                    }
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    File.Move(tempName, fileName);
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, false, fileName);
                    return false;
                }
            }
        }

        // keeps a copy of the last config that loaded, used when the config itself can't be read
        public static void Backup()
        {
            try
            {
                if (File.Exists(GetConfigFile()) && Load(GetConfigFile()) != null)
                {
                    File.Copy(GetConfigFile(), GetBackupFile(), true);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        public static void TriggerChangeHint()
        {
            EventHandler handler = ChangeHintEvent;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }

        public static bool HasAdditionalFeature(string feature)
        {
            if (Data == null || string.IsNullOrEmpty(Data.AdditionalFeatures) || string.IsNullOrEmpty(feature))
            {
                return false;
            }
            foreach (string item in Data.AdditionalFeatures.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.Equals(item.Trim(), feature, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        // the HKCU Run entry that GeneralOptionsPanel reads back
        public static void SetupAutostart()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringDecoder.Decode(-870439775)))
                {
                    string name = StringDecoder.Decode(-870389019);
                    if (Data.AutoStart)
                    {
                        string command = "\"" + Application.ExecutablePath + "\"";
                        if (Data.AutoStartMinimized)
                        {
                            command += " " + AutostartMinimizedArgument;
                        }
                        key.SetValue(name, command);
                    }
                    else if (key.GetValue(name) != null)
                    {
                        key.DeleteValue(name, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        public static void SetupDefaultMailApp()
        {
            if (!Data.AlwaysCheckDefaultApplication)
            {
                return;
            }
            try
            {
                MailClientRegistrator registrator = new MailClientRegistrator();
                MailClientRegistrator.RegisterResult state = registrator.IsRegistered();
                if (state != MailClientRegistrator.RegisterResult.Registered)
                {
                    registrator.Register(state == MailClientRegistrator.RegisterResult.RegisteredOldVersion);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
    }
}
