// Stand-in for Microsoft.Exchange.WebServices (ExchangeService): does the work over IMAP (MailKit) on the host of Url, or of the mailbox's domain after AutodiscoverUrl; https → port 993 with implicit TLS, http → port 143 plain, an explicit port in the URL is used as given; logs in with Credentials (DOMAIN\user when a domain is set).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion
    {
        Exchange2007_SP1,
        Exchange2010,
        Exchange2010_SP1,
        Exchange2010_SP2,
        Exchange2013
    }

    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);

    public class ServiceRequestException : Exception
    {
        internal ServiceRequestException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class ExchangeService
    {
        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
        }

        public int Timeout { get; set; } = 100000;

        public NetworkCredential Credentials { get; set; }

        public Uri Url { get; set; }

        public void AutodiscoverUrl(string emailAddress, AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            // No Autodiscover service here: the mailbox's domain is the server, so no redirection is asked for.
            Url = new Uri("https://" + emailAddress.Substring(emailAddress.LastIndexOf('@') + 1) + "/EWS/Exchange.asmx");
        }

        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, FolderView view)
        {
            return FindFolders(new FolderId(parentFolderName), view);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            return Run(client =>
            {
                FindFoldersResults results = new FindFoldersResults();
                AddSubfolders(GetFolder(client, parentFolderId.UniqueId), view, results);
                return results;
            });
        }

        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, SearchFilter searchFilter, ItemView view)
        {
            return FindItems(new FolderId(parentFolderName), searchFilter, view);
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, SearchFilter searchFilter, ItemView view)
        {
            return Run(client =>
            {
                IMailFolder folder = GetFolder(client, parentFolderId.UniqueId);
                folder.Open(FolderAccess.ReadOnly);
                FindItemsResults<Item> results = new FindItemsResults<Item>();
                var uids = folder.Search(searchFilter.ToQuery());
                foreach (UniqueId uid in uids.Skip(Math.Max(0, uids.Count - view.PageSize)))
                {
                    results.Items.Add(new EmailMessage(new ItemId(folder, uid)));
                }
                return results;
            });
        }

        internal Folder BindFolder(FolderId id)
        {
            return Run(client =>
            {
                IMailFolder folder = GetFolder(client, id.UniqueId);
                folder.Open(FolderAccess.ReadOnly);
                return new Folder(folder);
            });
        }

        internal IMailFolder OpenItemFolder(ImapClient client, ItemId id, FolderAccess access, out UniqueId uid)
        {
            string[] parts = id.UniqueId.Split(new char[] { ':' }, 3);
            IMailFolder folder = GetFolder(client, parts[2]);
            folder.Open(access);
            if (folder.UidValidity != uint.Parse(parts[0]))
            {
                throw new ServiceRequestException("The item no longer exists: its folder was recreated.", null);
            }
            uid = new UniqueId(folder.UidValidity, uint.Parse(parts[1]));
            return folder;
        }

        internal static IMailFolder GetTrash(ImapClient client)
        {
            IMailFolder trash = (client.Capabilities & (ImapCapabilities.SpecialUse | ImapCapabilities.XList)) != 0 ? client.GetFolder(SpecialFolder.Trash) : null;
            if (trash != null)
            {
                return trash;
            }
            IMailFolder root = client.GetFolder(client.PersonalNamespaces[0]);
            return root.GetSubfolders(false).FirstOrDefault(f => f.Name.Equals("Trash", StringComparison.OrdinalIgnoreCase)) ?? root.Create("Trash", true);
        }

        internal T Run<T>(Func<ImapClient, T> work)
        {
            using (ImapClient client = new ImapClient())
            {
                try
                {
                    bool tls = Url.Scheme == Uri.UriSchemeHttps;
                    client.Timeout = Timeout;
                    client.ServerCertificateValidationCallback = ServicePointManager.ServerCertificateValidationCallback;
                    client.Connect(Url.Host, Url.IsDefaultPort ? (tls ? 993 : 143) : Url.Port, tls ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
                    client.Authenticate(string.IsNullOrEmpty(Credentials.Domain) ? Credentials.UserName : Credentials.Domain + "\\" + Credentials.UserName, Credentials.Password);
                    T result = work(client);
                    client.Disconnect(true);
                    return result;
                }
                catch (AuthenticationException ex)
                {
                    throw new ServiceRequestException("The request failed: the server refused the credentials.", new WebException(ex.Message, ex, WebExceptionStatus.ProtocolError, null));
                }
                catch (Exception ex) when (ex is IOException || ex is SocketException || ex is SslHandshakeException || ex is ImapProtocolException)
                {
                    WebExceptionStatus status = ex is SslHandshakeException ? WebExceptionStatus.TrustFailure : WebExceptionStatus.ConnectFailure;
                    throw new ServiceRequestException("The request failed: " + ex.Message, new WebException(ex.Message, ex, status, null));
                }
                catch (Exception ex) when (!(ex is ServiceRequestException))
                {
                    throw new ServiceRequestException("The request failed: " + ex.Message, ex);
                }
            }
        }

        private static IMailFolder GetFolder(ImapClient client, string uniqueId)
        {
            return uniqueId.Length == 0 ? client.GetFolder(client.PersonalNamespaces[0]) : client.GetFolder(uniqueId);
        }

        private static void AddSubfolders(IMailFolder parent, FolderView view, FindFoldersResults results)
        {
            foreach (IMailFolder folder in parent.GetSubfolders(false))
            {
                if (results.Folders.Count >= view.PageSize)
                {
                    return;
                }
                results.Folders.Add(new Folder(folder));
                if (view.Traversal == FolderTraversal.Deep)
                {
                    AddSubfolders(folder, view, results);
                }
            }
        }
    }
}
