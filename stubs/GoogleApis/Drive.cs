// Stand-in for the old beta Google.Apis.Drive.v2: the Drive scope and files.list (GET https://www.googleapis.com/drive/v2/files) into File/FileList.
using System.Collections.Generic;
using Google.Apis.Drive.v2.Data;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Drive.v2
{
    public class DriveService : BaseClientService
    {
        internal const string BaseUri = "https://www.googleapis.com/drive/v2/";

        public enum Scopes
        {
            [StringValue("https://www.googleapis.com/auth/drive")]
            Drive
        }

        public DriveService(Initializer initializer)
            : base(initializer)
        {
        }
    }

    public class FilesResource
    {
        public class ListRequest
        {
            private readonly DriveService service;

            public ListRequest(DriveService service)
            {
                this.service = service;
            }

            public FileList Fetch()
            {
                return service.GetJson<FileList>(DriveService.BaseUri + "files");
            }
        }
    }
}

namespace Google.Apis.Drive.v2.Data
{
    public class FileList
    {
        public IList<File> Items { get; set; }
    }

    public class File
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string AlternateLink { get; set; }
        public string LastModifyingUserName { get; set; }
        public string ModifiedDate { get; set; }
        public string LastViewedByMeDate { get; set; }
    }
}
