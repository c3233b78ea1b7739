using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using BelroRia;
using Microsoft.Win32;

sealed class AppHelpers
{
  /// <summary>
  /// Returns the assembly version
  /// </summary>
  public static Version GetVersion()
  {
    return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
  }

  /// <summary>
  /// Returns the version as text, the build number only when it is not zero
  /// </summary>
  public static string GetVersionString()
  {
    Version version = GetVersion();
    string build = string.Empty;
    if (version.Build != 0)
    {
      build = StringDecoder.Decode(-870438323) + version.Build;
    }
    return version.Major + StringDecoder.Decode(-870438323) + version.Minor + build;
  }

  /// <summary>
  /// Copyright string
  /// </summary>
  public static string GetCopyright()
  {
    object[] copyrightAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
    // Without the assembly attribute the result is an empty string; otherwise the first
    // attribute's text is used.
    if (copyrightAttributes.Length == 0)
    {
      return String.Empty;
    }
    return ((System.Reflection.AssemblyCopyrightAttribute)copyrightAttributes[0]).Copyright;
  }

  /// <summary>
  /// Returns the path that contains the executing application
  /// </summary>
  public static string GetExecutableDirectory()
  {
    string path = Application.ExecutablePath;

    // Substring up to lastIndexOfSlash + 1 keeps the trailing separator, so callers can append a
    // file name directly, as IsDirectoryWritable does. A path with no separator is returned whole.
    int lastIndexOfSlash = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
    if (lastIndexOfSlash != -1)
    {
      path = path.Substring(0, lastIndexOfSlash + 1);
    }

    return path;
  }

  public static string GetExecutableName()
  {
    string path = Application.ExecutablePath;

    // Splits on a literal backslash rather than DirectorySeparatorChar; with none found, the whole
    // path is returned.
    int lastIndexOfSlash = path.LastIndexOf("\\");
    if (lastIndexOfSlash != -1)
    {
      path = path.Substring(lastIndexOfSlash + 1);
    }

    return path;
  }

  /// <summary>
  /// Checks if the application has write access
  /// </summary>
  public static bool IsDirectoryWritable()
  {
    bool hasWriteAccess = false;

    try
    {
      // Any exception while creating or deleting the probe file leaves hasWriteAccess false.
      System.IO.FileStream file = System.IO.File.Create(GetExecutableDirectory() + "temp.tmp");
      file.Close();

      System.IO.File.Delete(GetExecutableDirectory() + "temp.tmp");
      hasWriteAccess = true;
    }
    catch (Exception)
    {
    }

    return hasWriteAccess;
  }

  /// <summary>
  /// Converts the percent int value (0 means opaque, 100 means invisible) to the float value (0.0 means invisible, 1.0 means opaque) 
  /// </summary>
  public static float GetOpacityFromPercent(int percentValue)
  {
    // Example: 25 gives 0.75 and 100 gives 0. The input is not clamped, so 120 gives -0.2.
    return (100 - percentValue) / 100f;
  }

  public static bool OpenTarget(string target, bool noActivate)
  {
    bool res = false;
    try
    {
      if (!string.IsNullOrEmpty(target))
      {
        // A null or empty target returns false without any native call. res is set before the
        // call, so a throwing call is logged and true is still returned.
        int flags = NativeMethods.ShowNormal | NativeMethods.WorkingSetLimitFlag;
        if (noActivate)
        {
          flags |= NativeMethods.ShowNoActivate;
        }
        res = true;
        NativeMethods.PlaySound(target, IntPtr.Zero, flags);
      }
    }
    catch (Exception ex)
    {
      Logger.LogException(ex, true, null);
    }
    return res;
  }

  public static void OpenDefaultTarget()
  {
    try
    {
      NativeMethods.PlaySound(null, IntPtr.Zero, NativeMethods.ShowNormal);
    }
    catch (Exception ex)
    {
      Logger.LogException(ex, true, null);
    }
  }

  public static void SendKeyPress(Keys key)
  {
    // Both calls pass the same key and scan code. The second adds bit 2 to the flags, which is
    // keybd_event's key-up bit, so the pair presses and then releases the key.
    NativeMethods.keybd_event((byte)key, 0x45, 1u, 0);
    NativeMethods.keybd_event((byte)key, 0x45, 3u, 0);
  }

  /// <summary>
  /// Converts bytes to kilobytes, rounding up
  /// </summary>
  public static string FormatFileSize(long size)
  {
    // Adding 1023 before the integer division rounds up: 0 bytes gives 0 KB, 1 byte gives 1 KB and
    // 1025 bytes gives 2 KB.
    string sizeString = string.Format("{0:0}", (size + 1023) / 1024).Trim();
    if (sizeString.Length == 0) sizeString = "<1";

    return sizeString + " KB";
  }

  /// <summary>
  /// Returns a list of items sepated by commas
  /// </summary>
  public static string JoinList<T>(List<T> items, bool addSpaceAfterComma)
  {
    string result = string.Empty;

    // The separator goes only between items. An empty list gives an empty string, and a null
    // element makes ToString throw.
    foreach (T nextItem in items)
    {
      if (result.Length != 0)
      {
        if (addSpaceAfterComma)
        {
          result += ", ";
        }
        else
        {
          result += ",";
        }
      }

      result += nextItem.ToString();
    }

    return result;
  }

  public static void DeleteFile(string fileName)
  {
    try
    {
      // A missing file is a no-op, and deletion errors are logged instead of thrown.
      if (System.IO.File.Exists(fileName))
      {
        System.IO.File.Delete(fileName);
      }
    }
    catch (Exception ex)
    {
      Logger.LogException(ex, true, null);
    }
  }

  public static void TrimProcessMemory()
  {
    NativeMethods.EmptyWorkingSet(Process.GetCurrentProcess().Handle);
  }

  /// <summary>
  /// Shows only the time for today's dates, otherwise the date and the time
  /// </summary>
  public static string FormatDateTime(DateTime date)
  {
    string result = string.Empty;
    // DateTime.MinValue counts as no date and gives an empty string; a date falling on today shows
    // only the short time.
    if (date != DateTime.MinValue)
    {
      if (date.Date.Equals(DateTime.Today))
      {
        result = date.ToShortTimeString();
      }
      else
      {
        result = FormatDateAndTime(date);
      }
    }
    return result;
  }

  public static string FormatDateAndTime(DateTime date)
  {
    string result = string.Empty;
    if (date != DateTime.MinValue)
    {
      result = date.ToShortDateString() + StringDecoder.Decode(-870390648) + date.ToShortTimeString();
    }
    return result;
  }

  public static string FormatFullDateTime(DateTime date)
  {
    string result = string.Empty;
    if (date != DateTime.MinValue)
    {
      // Uses the current culture's default date and time format.
      result = date.ToString();
    }
    return result;
  }

  public static string TruncateText(string text, int maxLength)
  {
    if (string.IsNullOrEmpty(text))
    {
      return string.Empty;
    }

    // Example: with maxLength 10 and the decoded marker found 4 characters into the remainder, the
    // first 14 characters are kept, a second decoded string is replaced by the marker and the
    // result is trimmed. The suffix is appended whenever the text was too long, even if no marker
    // was found and nothing was cut. A negative maxLength makes Substring throw.
    if (text.Length > maxLength)
    {
      int index = text.Substring(maxLength).IndexOf(StringDecoder.Decode(-870390648));
      if (index != -1)
      {
        text = text.Substring(0, maxLength + index).Replace(StringDecoder.Decode(-870388794), StringDecoder.Decode(-870390648)).Trim();
      }
      text += StringDecoder.Decode(-870438196);
    }

    return text;
  }

  /// <summary>
  /// Reads the installed .NET Framework versions from the registry
  /// </summary>
  public static ProtocolVersions GetInstalledDotNetVersions()
  {
    ProtocolVersions versions = ProtocolVersions.None;
    try
    {
      // If this key is missing, frameworkKey is null and the next line throws. The catch then logs
      // it and returns None, or whatever flags were already set if a later step fails.
      RegistryKey frameworkKey = Registry.LocalMachine.OpenSubKey(StringDecoder.Decode(-870438149), false);
      List<string> subKeys = new List<string>(frameworkKey.GetSubKeyNames());

      // Each prefix test is independent, so several version flags can be combined.
      if (subKeys.Find(name => name.StartsWith(StringDecoder.Decode(-870438056))) != null)
      {
        versions |= ProtocolVersions.Version20;
      }
      if (subKeys.Find(name => name.StartsWith(StringDecoder.Decode(-870438073))) != null)
      {
        versions |= ProtocolVersions.Version30;
      }
      if (subKeys.Find(name => name.StartsWith(StringDecoder.Decode(-870438030))) != null)
      {
        versions |= ProtocolVersions.Version35;
      }
      if (subKeys.Find(name => name.StartsWith(StringDecoder.Decode(-870438023))) != null)
      {
        versions |= ProtocolVersions.Version40;
      }

      RegistryKey fullKey = frameworkKey.OpenSubKey(StringDecoder.Decode(-870438136), false);
      if (fullKey != null)
      {
        string version = fullKey.GetValue(StringDecoder.Decode(-870438086)) as string;
        // Version45 and Version46 exclude each other: only the first matching prefix of the value
        // is applied.
        if (!string.IsNullOrEmpty(version) && version.StartsWith(StringDecoder.Decode(-870438108)))
        {
          versions |= ProtocolVersions.Version45;
        }
        else if (!string.IsNullOrEmpty(version) && version.StartsWith(StringDecoder.Decode(-870438062)))
        {
          versions |= ProtocolVersions.Version46;
        }
        fullKey.Close();
      }

      frameworkKey.Close();
    }
    catch (Exception ex)
    {
      Logger.LogException(ex, true, null);
    }
    return versions;
  }

  public static bool IsVistaOrLater()
  {
    // Major 6 needs minor 1 or more, so 6.0 gives false; any major of 7 or higher gives true.
    return Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 1 || Environment.OSVersion.Version.Major >= 7;
  }

  /// <summary>
  /// Builds a number from the digits of a text, returns the default value if there are none
  /// </summary>
  public static int ParseDigits(string text, int defaultValue)
  {
    int result = defaultValue;
    try
    {
      string digits = string.Empty;
      // Digits are collected from anywhere in the text, so "a1b2" gives 12. A null text, or a
      // digit string too large for Int32, ends in the catch and returns defaultValue.
      foreach (char c in text)
      {
        if (char.IsDigit(c))
        {
          digits += c;
        }
      }

      if (!string.IsNullOrEmpty(digits))
      {
        result = Convert.ToInt32(digits);
      }
    }
    catch
    {
    }
    return result;
  }

  public static DateTime FromUnixSeconds(long seconds)
  {
    DateTime result = DateTime.MinValue;
    try
    {
      // The epoch has Kind Unspecified, which ToLocalTime treats as UTC before converting to local
      // time. Out-of-range seconds throw and yield DateTime.MinValue.
      result = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(seconds).ToLocalTime();
    }
    catch (Exception)
    {
    }
    return result;
  }

  public static DateTime FromUnixMilliseconds(long milliseconds)
  {
    // Integer division truncates toward zero and drops the sub-second part: 1999 ms becomes 1
    // second and -1500 ms becomes -1.
    return FromUnixSeconds(milliseconds / 1000);
  }
}
