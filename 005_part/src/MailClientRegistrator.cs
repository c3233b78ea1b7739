// Registers the running program as the user's mail client (HKCU Clients\Mail and the mailto: protocol), checks and removes that registration.
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace BelroRia
{
    public sealed class MailClientRegistrator
    {
        public enum RegisterResult
        {
            NotRegistered,
            Registered,
            // the mailto: command starts a copy of the program in another folder
            RegisteredOldVersion,
            Failed
        }

        private const string MailtoKey = @"Software\Classes\mailto";
        private const string ClientsKey = @"Software\Clients\Mail";

        private readonly string exePath;
        private readonly string clientName;

        public MailClientRegistrator()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            exePath = entry.Location;
            clientName = Path.GetFileNameWithoutExtension(exePath);
        }

        private string GetMailtoCommand()
        {
            return "\"" + exePath + "\" \"%1\"";
        }

        public RegisterResult IsRegistered()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(MailtoKey + @"\shell\open\command"))
                {
                    string command = key == null ? null : key.GetValue(null) as string;
                    if (string.IsNullOrEmpty(command) || command.IndexOf(Path.GetFileName(exePath), StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        return RegisterResult.NotRegistered;
                    }
                    return command.IndexOf(exePath, StringComparison.OrdinalIgnoreCase) >= 0 ? RegisterResult.Registered : RegisterResult.RegisteredOldVersion;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, "MailClientRegistrator.IsRegistered");
                return RegisterResult.Failed;
            }
        }

        // upgrade: an older copy was registered; its entries are overwritten the same way.
        public RegisterResult Register(bool upgrade)
        {
            try
            {
                using (RegistryKey mailto = Registry.CurrentUser.CreateSubKey(MailtoKey))
                {
                    mailto.SetValue(null, "URL:MailTo Protocol");
                    mailto.SetValue("URL Protocol", string.Empty);
                    using (RegistryKey command = mailto.CreateSubKey(@"shell\open\command"))
                    {
                        command.SetValue(null, GetMailtoCommand());
                    }
                }
                using (RegistryKey clients = Registry.CurrentUser.CreateSubKey(ClientsKey))
                {
                    clients.SetValue(null, clientName);
                    using (RegistryKey client = clients.CreateSubKey(clientName))
                    {
                        client.SetValue(null, clientName);
                        using (RegistryKey command = client.CreateSubKey(@"shell\open\command"))
                        {
                            command.SetValue(null, "\"" + exePath + "\"");
                        }
                        using (RegistryKey command = client.CreateSubKey(@"Protocols\mailto\shell\open\command"))
                        {
                            command.SetValue(null, GetMailtoCommand());
                        }
                    }
                }
                Logger.LogMessage("Registered as mail client" + (upgrade ? " (replacing an older copy): " : ": ") + exePath);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, "MailClientRegistrator.Register");
                return RegisterResult.Failed;
            }
            return IsRegistered();
        }

        public void Unregister()
        {
            try
            {
                if (IsRegistered() == RegisterResult.Registered)
                {
                    Registry.CurrentUser.DeleteSubKeyTree(MailtoKey, false);
                }
                using (RegistryKey clients = Registry.CurrentUser.OpenSubKey(ClientsKey, true))
                {
                    if (clients != null)
                    {
                        clients.DeleteSubKeyTree(clientName, false);
                        if (clientName.Equals(clients.GetValue(null) as string))
                        {
                            clients.DeleteValue(string.Empty, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, "MailClientRegistrator.Unregister");
            }
        }
    }
}
