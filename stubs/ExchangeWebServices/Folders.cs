// Stand-in for Microsoft.Exchange.WebServices folders: Folder, FolderId, FolderView and FindFoldersResults, mapped onto IMAP folders (Inbox → INBOX, the id is the IMAP full name, the root's is empty).
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MailKit;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName
    {
        MsgFolderRoot,
        Inbox
    }

    public enum FolderTraversal
    {
        Shallow,
        Deep
    }

    public class FolderId
    {
        internal FolderId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        internal FolderId(WellKnownFolderName name) : this(name == WellKnownFolderName.Inbox ? "INBOX" : string.Empty)
        {
        }

        public string UniqueId { get; }
    }

    public class Folder
    {
        internal Folder()
        {
        }

        internal Folder(IMailFolder folder)
        {
            Id = new FolderId(folder.FullName);
            ParentFolderId = folder.ParentFolder != null ? new FolderId(folder.ParentFolder.FullName) : null;
            DisplayName = folder.Name;
        }

        public FolderId Id { get; }

        public FolderId ParentFolderId { get; }

        public string DisplayName { get; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return service.BindFolder(new FolderId(name));
        }
    }

    public class SearchFolder : Folder
    {
    }

    public class ContactsFolder : Folder
    {
    }

    public class TasksFolder : Folder
    {
    }

    public class CalendarFolder : Folder
    {
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }

        internal int PageSize { get; }

        public PropertySet PropertySet { get; set; }

        public FolderTraversal Traversal { get; set; }
    }

    public class FindFoldersResults : IEnumerable<Folder>
    {
        internal FindFoldersResults()
        {
        }

        public Collection<Folder> Folders { get; } = new Collection<Folder>();

        public IEnumerator<Folder> GetEnumerator()
        {
            return Folders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
