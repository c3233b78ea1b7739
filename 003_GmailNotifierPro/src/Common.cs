using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using GmailNotifierPro;

/// <summary>
/// adhoc methods
/// </summary>
public static class Utilities
{
}

/// <summary>
/// path and plugin helper methods
/// </summary>
internal sealed class PathHelper
{
    public PathHelper()
    {
    }

    /// <summary>
    /// a method to get the part after the last "\" of the argument
    /// </summary>
    /// <param name="path">a string object to be processed</param>
    /// <returns>the processed string object</returns>
    public static string GetFileName(string path)
    {
        string retVal = path;
        int fpos = retVal.LastIndexOf(@"\");

        if (fpos > 0)
        {
            retVal = retVal.Substring(fpos + 1);
        }
        return retVal;
    }

    /// <summary>
    /// a method to add "\" to the last of the argument
    /// </summary>
    /// <param name="path">a string object to be processed</param>
    /// <returns>the processed string object</returns>
    public static string EnsureTrailingSeparator(string path)
    {
        if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
        {
            path += Path.DirectorySeparatorChar;
        }
        return path;
    }

    /// <summary>
    /// a method to extract the extension from filepath
    /// </summary>
    /// <param name="filePath">a string object to be processed</param>
    /// <param name="ext">a flag to indicate whether the leading "." is kept</param>
    /// <returns>the processed string object</returns>
    public static string GetFileExtension(string filePath, bool ext)
    {
        string retVal = string.Empty;

        if (string.IsNullOrEmpty(filePath) == false)
        {
            int pos = filePath.LastIndexOf(@".");
            if (pos > 0)
            {
                if (ext == false)
                {
                    pos++;
                }
                retVal = filePath.Substring(pos);
            }
        }

        return retVal;
    }

    /// <summary>
    /// method to remove the extension from file path
    /// </summary>
    /// <param name="filePath">a string object to be processed</param>
    /// <returns>the processed string object</returns>
    public static string GetPathWithoutExtension(string filePath)
    {
        string retVal = string.Empty;

        if (string.IsNullOrEmpty(filePath) == false)
        {
            int pos = filePath.LastIndexOf(@".");
            if (pos > 0)
            {
                retVal = filePath.Substring(0, pos);
            }
        }

        return retVal;
    }

    /// <summary>
    /// a method to determine wether the designated file is an image
    /// </summary>
    /// <param name="filePath">a string object to designate file path</param>
    /// <returns>a boolean value, whether it's image file or not</returns>
    public static bool HasKnownExtension(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return false;
        }

        string ext = GetFileExtension(filePath, false).ToLower();
        string[] exts = new string[]{@"bmp", @"gif", @"jpg", @"jpeg", @"png"};

        return Array.Exists(exts, delegate(string s) { return s == ext; });
    }

    /// <summary>
    /// find the plugin dlls
    /// </summary>
    /// <typeparam name="T">an interface object or class object of the plugin which implements the spesific plugin interface</typeparam>
    /// <param name="pluginType">a string which is to be extracted the dll files</param>
    /// <returns>a list of NamedValue objects</returns>
    public static List<NamedValue<T>> LoadPlugins<T>(string pluginType)
    {
        List<NamedValue<T>> retVal = new List<NamedValue<T>>();

        try
        {
            string[] filePaths = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, pluginType, SearchOption.TopDirectoryOnly);

            foreach (string fp in filePaths)
            {
                try
                {
                    if (Path.GetExtension(fp).ToLower().Equals(@".dll"))
                    {
                        Assembly pluginAssembly = Assembly.LoadFrom(fp);
                        Type[] types = pluginAssembly.GetTypes();

                        foreach (Type t in types)
                        {
                            if (typeof(T).IsAssignableFrom(t) && !t.IsAbstract)
                            {
                                var pw = new NamedValue<T>();
                                pw.SetValue((T)Activator.CreateInstance(t));
                                pw.SetName(fp);
                                retVal.Add(pw);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    BelroRia.Logger.LogException(ex, true, null);
                }
            }

        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
        }

        return retVal;
    }
}
