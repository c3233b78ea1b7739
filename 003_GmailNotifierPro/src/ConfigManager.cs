/*
 * Saves, imports and resets the application settings, and keeps three static flags recording
 * whether settings were configured, imported or reset during this run. Import copies a chosen file
 * over the stored settings file without loading it into memory, while reset replaces the in-memory
 * GNconfig.Data with defaults and saves them at once. Each operation catches and logs any
 * exception and returns false instead of throwing. No shown code clears the flags once they are
 * set.
 */
using System;
using GmailNotifierPro;
using BelroRia;

sealed class ConfigManager
{
    static bool configured;
    static bool imported;
    static bool reset;

    public static bool IsConfigured()
    {
        return configured;
    }

    static void SetConfigured(bool value)
    {
        configured = value;
    }

    public static bool IsImported()
    {
        return imported;
    }

    static void SetImported(bool value)
    {
        imported = value;
    }

    public static bool IsReset()
    {
        return reset;
    }

    static void SetReset(bool value)
    {
        reset = value;
    }

    public static bool SaveConfigToFile(string fileName)
    {
        bool success = false;
        try
        {
            // The serialized ConfigData is written to this adjusted path with ".xml" appended, so
            // the caller passes a name without an extension.
            fileName = PathHelper.EnsureTrailingSeparator(fileName);
            success = XmlHelper.SerializeToFile(typeof(ConfigData), GNconfig.Data, fileName + ".xml");
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
        return success;
    }

    public static bool ImportConfigFile(string fileName)
    {
        bool success = false;
        try
        {
            string configFileName = System.IO.Path.Combine(DataFolderManager.GetStoragePath(), ".xml");

            Logger.LogMessage("LoadPref: Setting " + fileName + " to be used as settings file. " + configFileName + StringDecoder.Decode(-870388161));
            // Overwrite is true, so an existing stored file is replaced. If the copy throws, the
            // flags below stay unchanged.
            System.IO.File.Copy(fileName, configFileName, true);

            SetConfigured(true);
            SetImported(true);
            success = true;
            Logger.LogMessage("LoadPref: Settings file successfully set, restart needed");
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
        return success;
    }

    public static bool ResetConfig()
    {
        bool success = false;
        try
        {
            Logger.LogMessage("Reset: Setting default settings");
            GNconfig.Data = new ConfigData();
            // The flags are set only after Save returns, so a failed save leaves them untouched.
            GNconfig.Save();
            SetConfigured(true);
            SetReset(true);
            success = true;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
        return success;
    }
}
