// Stand-in for the old beta Google.Apis.Plus.v1.Data: the people, activity and comment fields that GPlusEntity and GPlusAccountUpdater read (filled from Plus v1 JSON).
using System.Collections.Generic;

namespace Google.Apis.Plus.v1.Data
{
    public class ImageData
    {
        public string Url { get; set; }
    }

    public class Person
    {
        public string Id { get; set; }
        public string Url { get; set; }
        public string DisplayName { get; set; }
        public ImageData Image { get; set; }
    }

    public class Activity
    {
        public string Id { get; set; }
        public string Updated { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public ActorData Actor { get; set; }
        public ObjectData Object { get; set; }

        public class ActorData
        {
            public string Id { get; set; }
            public string Url { get; set; }
            public string DisplayName { get; set; }
            public ImageData Image { get; set; }
        }

        public class ObjectData
        {
            public string Content { get; set; }
            public RepliesData Replies { get; set; }

            public class RepliesData
            {
                public long? TotalItems { get; set; }
            }
        }
    }

    public class Comment
    {
        public string Id { get; set; }
        public string Updated { get; set; }
        public ActorData Actor { get; set; }
        public ObjectData Object { get; set; }

        public class ActorData
        {
            public string Id { get; set; }
            public string Url { get; set; }
            public string DisplayName { get; set; }
            public ImageData Image { get; set; }
        }

        public class ObjectData
        {
            public string Content { get; set; }
        }
    }

    public class ActivityFeed
    {
        public IList<Activity> Items { get; set; }
    }

    public class CommentFeed
    {
        public IList<Comment> Items { get; set; }
    }
}
