using System.Collections.Generic;

namespace BelroRia
{
    /// <summary>A language file: the translations of every resource of the program.</summary>
    public class ResourceProject
    {
        public ResourceProject()
        {
            ResourceFileList = new List<ResourceFile>();
        }

        public string Version { get; set; }

        public string Language { get; set; }

        public List<ResourceFile> ResourceFileList { get; set; }

        public ResourceFile GetResourceFileByTypeName(string typeName)
        {
            return ResourceFileList.Find(f => f.TypeName == typeName);
        }
    }

    public class ResourceFile
    {
        public ResourceFile()
        {
            ResourceStringList = new List<ResourceString>();
        }

        public bool IsStringTable { get; set; }

        public string ResourceName { get; set; }

        public string TypeName { get; set; }

        public List<ResourceString> ResourceStringList { get; set; }

        /// <summary>The translation of a property, or null when it has none.</summary>
        public string GetTranslation(string propertyName)
        {
            ResourceString found = ResourceStringList.Find(s => s.PropertyName == propertyName);
            return found == null || string.IsNullOrEmpty(found.Translation) ? null : found.Translation;
        }
    }

    public class ResourceString
    {
        public string PropertyName { get; set; }

        public string English { get; set; }

        public string PreviousEnglish { get; set; }

        public string Translation { get; set; }

        public string Comment { get; set; }
    }
}
