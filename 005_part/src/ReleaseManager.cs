/*
 * Reads, writes and compares release descriptions used during an upgrade. A ReleaseInfo holds a
 * version, a required version, a date, text and a list of FileItem URL and hash pairs.
 * XmlSerializer loads it from an XML file or a byte array, and load failures are logged and give
 * null. It is written back as indented XML. Version strings of up to three dot-separated numbers
 * are compared field by field into a VersionState, and path helpers take the last path segment or
 * move a file over an existing one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BelroRia;

public sealed class ReleaseManager
{
    public string GetFilenameFromUrl(string path)
    {
        string result = path;
        string source = path;
        // Both slash kinds are accepted, so "a/b\c.txt" gives "c.txt"; because the test is index >
        // 0, a separator at position 0 is kept, so "/c.txt" comes back unchanged.
        int index = source.LastIndexOfAny(new char[] { '\\', '/' });
        if (index > 0)
        {
            result = result.Substring(index + 1);
        }
        return result;
    }

    public string GetFileNameOnly(string path)
    {
        string result = path;
        string source = path;
        // Same logic as GetFilenameFromUrl: "dir/file.xml" gives "file.xml", and a path with no
        // separator is returned as is.
        int index = source.LastIndexOfAny(new char[] { '\\', '/' });
        if (index > 0)
        {
            result = result.Substring(index + 1);
        }
        return result;
    }

    public ReleaseInfo GetReleaseInfoFromFile(string fileName)
    {
        ReleaseInfo info = null;
        XmlSerializer serializer = new XmlSerializer(typeof(ReleaseInfo));
        XmlTextReader reader = null;
        try
        {
            // A missing file is not an error; the method then returns null without logging.
            if (File.Exists(fileName))
            {
                reader = new XmlTextReader(fileName);
                // With no resolver, external DTDs or entities referenced by the XML are not
                // fetched.
                reader.XmlResolver = null;
                info = (ReleaseInfo)serializer.Deserialize(reader);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
            }
        }
        return info;
    }

    public ReleaseInfo ParseReleaseInfo(byte[] data)
    {
        ReleaseInfo info = null;
        XmlSerializer serializer = new XmlSerializer(typeof(ReleaseInfo));
        XmlTextReader reader = null;
        try
        {
            // A null array makes the MemoryStream constructor throw, which the catch below logs,
            // so the caller gets null.
            MemoryStream stream = new MemoryStream(data);
            reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            info = (ReleaseInfo)serializer.Deserialize(reader);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
            }
        }
        return info;
    }

    public void SaveReleaseInfo(ReleaseInfo info, string fileName)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(ReleaseInfo));
        XmlWriter writer = null;
        try
        {
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            // Indent only affects layout; XmlSerializer reads the file back the same either way.
            writer = XmlWriter.Create(fileName, settings);
            serializer.Serialize(writer, info);
        }
        catch (Exception)
        {
        }
        finally
        {
            if (writer != null)
            {
                writer.Close();
            }
        }
    }

    public string StripFileSuffix(string url)
    {
        string result = url;
        // Cuts at the last double slash if it is not at the start: "base/x//file" gives "base/x";
        // then one trailing slash is removed, so "base/" gives "base".
        int index = url.LastIndexOf("/" + "/");
        if (index > 0)
        {
            result = result.Substring(0, index);
        }
        if (result.EndsWith("/"))
        {
            result = result.Substring(0, result.Length - 1);
        }
        return result;
    }

    public VersionState CompareVersion(Version version, string other)
    {
        // Missing parts count as 0 and parts after the third are ignored; a non-numeric part such
        // as "2b" makes Convert.ToInt32 throw, and the exception reaches the caller.
        string[] parts = other.Split('.');
        int major = 0;
        int minor = 0;
        int build = 0;
        if (parts.Length >= 1)
        {
            major = Convert.ToInt32(parts[0]);
        }
        if (parts.Length >= 2)
        {
            minor = Convert.ToInt32(parts[1]);
        }
        if (parts.Length >= 3)
        {
            build = Convert.ToInt32(parts[2]);
        }
        if (version.Major > major)
        {
            return VersionState.Newer;
        }
        if (version.Major < major)
        {
            return VersionState.Older;
        }
        if (version.Minor > minor)
        {
            return VersionState.Newer;
        }
        if (version.Minor < minor)
        {
            return VersionState.Older;
        }
        // Version.Build is -1 when the Version was built from only major and minor, so
        // Version(2,1) against "2.1" gives Older.
        if (version.Build > build)
        {
            return VersionState.Newer;
        }
        if (version.Build < build)
        {
            return VersionState.Older;
        }
        return VersionState.Equal;
    }

    /// <summary>
    /// Returns Newer when first is greater; parts compare as numbers, so "1.10" against "1.9" gives
    /// Newer, and "2" against "2.0.0" gives Equal.
    /// </summary>
    public VersionState CompareVersion(string first, string second)
    {
        string[] firstParts = first.Split('.');
        int firstMajor = 0;
        int firstMinor = 0;
        int firstBuild = 0;
        string[] secondParts = second.Split('.');
        int secondMajor = 0;
        int secondMinor = 0;
        int secondBuild = 0;
        if (firstParts.Length >= 1)
        {
            firstMajor = Convert.ToInt32(firstParts[0]);
        }
        if (firstParts.Length >= 2)
        {
            firstMinor = Convert.ToInt32(firstParts[1]);
        }
        if (firstParts.Length >= 3)
        {
            firstBuild = Convert.ToInt32(firstParts[2]);
        }
        if (secondParts.Length >= 1)
        {
            secondMajor = Convert.ToInt32(secondParts[0]);
        }
        if (secondParts.Length >= 2)
        {
            secondMinor = Convert.ToInt32(secondParts[1]);
        }
        if (secondParts.Length >= 3)
        {
            secondBuild = Convert.ToInt32(secondParts[2]);
        }
        if (firstMajor > secondMajor)
        {
            return VersionState.Newer;
        }
        if (firstMajor < secondMajor)
        {
            return VersionState.Older;
        }
        if (firstMinor > secondMinor)
        {
            return VersionState.Newer;
        }
        if (firstMinor < secondMinor)
        {
            return VersionState.Older;
        }
        if (firstBuild > secondBuild)
        {
            return VersionState.Newer;
        }
        if (firstBuild < secondBuild)
        {
            return VersionState.Older;
        }
        return VersionState.Equal;
    }

    public void ReplaceFileInDirectory(string fileName, string sourceDirectory, string targetDirectory)
    {
        Logger.LogMessage("Upgrade File: " + sourceDirectory + "/" + fileName);
        // The source path adds "/" but the target path is plain concatenation, so targetDirectory
        // must already end with a separator.
        if (File.Exists(sourceDirectory + "/" + fileName))
        {
            Logger.LogMessage("Deleting: " + targetDirectory + fileName);
            // The old file is deleted first because File.Move throws when the destination exists;
            // any exception from either call reaches the caller.
            File.Delete(targetDirectory + fileName);
            Logger.LogMessage("Moving: " + sourceDirectory + "/" + fileName + " to: " + targetDirectory + fileName);
            File.Move(sourceDirectory + "/" + fileName, targetDirectory + fileName);
            Logger.LogMessage("Success");
        }
    }
}

namespace BelroRia
{
    /// <summary>How a version compares to another; GreaterVersion: the other one is greater.</summary>
    public enum VersionState
    {
        Newer,
        Older,
        Equal,
        /// <summary>
        /// Shares the value of Older, so the two names compare equal.
        /// </summary>
        GreaterVersion = Older
    }

    [Serializable]
    public class FileItem
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public FileItem() { }

        public string URL { get; set; }

        public string Hash { get; set; }
    }

    [Serializable]
    public class ReleaseInfo
    {
        /// <summary>
        /// Initialized here so a new ReleaseInfo always starts with an empty list.
        /// </summary>
        public List<FileItem> FileList = new List<FileItem>();

        public ReleaseInfo() { }

        public string Version { get; set; }

        public string RequiresVersion { get; set; }

        public string ReleaseDate { get; set; }

        public string Info { get; set; }
    }
}
