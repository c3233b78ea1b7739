// An entry of a feed (RSS/Atom, Google News, Reader): adds its category and author.
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class FeedItem : ItemInfo
    {
        private string category;
        private string author;

        public string GetCategory()
        {
            return category ?? string.Empty;
        }

        public void SetCategory(string value)
        {
            category = value;
        }

        public string GetAuthor()
        {
            return author ?? string.Empty;
        }

        public void SetAuthor(string value)
        {
            author = value;
        }

        public override string GetFromText()
        {
            return GetCategory().Length > 0 ? GetCategory() : GetAuthor();
        }

        public override Features GetEnabledFeatures()
        {
            return Features.Open | Features.MarkRead | Features.View | Features.Print;
        }

        public override Features GetMultiFeatures()
        {
            return Features.MarkRead;
        }
    }
}
