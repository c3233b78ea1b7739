/*
 * Checks for program updates, both in the background and on request. StartUpdateThread runs
 * UpdateLoop on a background thread, which polls the configuration every two seconds and calls
 * CheckForUpdates when the interval has run out or auto updates were just turned on.
 * CheckForUpdates downloads the release executable into the log folder, and the dev build too if
 * enabled. It keeps whichever is newer as gmnupdate.exe, compares it with the running version,
 * then shows or refreshes the upgrade dialog. DeleteStaleDownloads removes both downloaded files.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using GmailNotifierPro.Translations;
using System.Windows.Forms;

internal sealed class UpdateChecker {
    private readonly object syncLock = new object();

    public void StartUpdateThread(){
        // A background thread does not keep the process alive on exit; the loop itself only stops
        // when the application is restarting.
        var thread = new Thread(UpdateLoop)
                         {
                             IsBackground = true
                         };
        thread.Start();
    }

    /// <summary>
    /// Removes leftover update executables from the log folder; any IO error is logged and not
    /// rethrown.
    /// </summary>
    public static void DeleteStaleDownloads(){
        try{
            if (File.Exists(DataFolderManager.GetLogFolder() + "gmnupdate.exe")){
                Logger.LogMessage("Deleting old update file: " + DataFolderManager.GetLogFolder() + "gmnupdate.exe");
                File.Delete(DataFolderManager.GetLogFolder() + "gmnupdate.exe");
            }
            if (File.Exists(DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe")){
                Logger.LogMessage("Deleting old update file: " + DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe");
                File.Delete(DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe");
            }
        } catch (Exception ex){
            Logger.LogException(ex, true, null);
        }
    }

    private void UpdateLoop(){
        if (GNconfig.Data.AutoUpdates){
            CheckForUpdates(true);
        }

        // These values are taken after the startup check. If one is false and the setting later
        // reads true, the loop treats auto updates as newly enabled and checks at once. They are
        // refreshed only when a check actually runs.
        bool wasEnabled = GNconfig.Data.AutoUpdates;
        bool wasEnabledDev = GNconfig.Data.AutoUpdatesDev;

        DateTime lastCheck = DateTime.MinValue;

        while (true){
            if (GNconfig.Data.AutoUpdates){
                // Example: a last check at 10:00 with an interval of 3600 seconds gives 11:00, so
                // the first pass after 11:00 qualifies.
                var checkTime = GNconfig.Data.LastAutoUpdatesCheck.AddSeconds(GNconfig.Data.AutoUpdatesInterval);

                // Next time ran out
                if (checkTime.CompareTo(DateTime.Now) < 0 ||
                    // Was disabled, now enabled
                    (!wasEnabled) ||
                    // Dev was disabled, now enabled
                    (!wasEnabledDev && GNconfig.Data.AutoUpdatesDev)
                    ){
                    // Not dirty
                    if (@lastCheck.AddMinutes(30).CompareTo(DateTime.Now) < 0){
                        // Allows at most one loop-triggered check per 30 minutes, even when the
                        // interval is shorter or the settings toggle; lastCheck starts at
                        // MinValue, so the first qualifying pass is not held back.
                        lastCheck = DateTime.Now;
                        wasEnabled = GNconfig.Data.AutoUpdates;
                        wasEnabledDev = GNconfig.Data.AutoUpdatesDev;

                        CheckForUpdates(true);
                    }
                }
            }
            // A restart request ends the loop; otherwise the conditions are polled again every two
            // seconds.
            if (MainApplicationContext.IsRestarting()) break;
            Thread.Sleep(2000);
        }
    }

    // If silent = true -> No "No updates" window
    public static void CheckForUpdates(bool silent){
        try{
            // The timestamp is saved before downloading, so a failed download still pushes the
            // next automatic check back by the full interval.
            GNconfig.Data.LastAutoUpdatesCheck = DateTime.Now;
            GNconfig.Save();

            var downloader = new WebClient();

            // Download as normal gmnupdate.exe
            Logger.LogMessage("Downloading file: " + DataFolderManager.GetLogFolder() + "gmnupdate.exe");

            // Falls back to the WebClient's default proxy when the helper returns null.
            downloader.Proxy = ProxyHelper.CreateProxy() ?? downloader.Proxy;

            downloader.DownloadFile(StringDecoder.Decode(-870437555), DataFolderManager.GetLogFolder() + "gmnupdate.exe");

            var builtInReleaseManager = new ReleaseManager();
            // A null result means no release info could be read from the downloaded file; the
            // check stops there, and only a non-silent check reports it.
            var updateInfo = builtInReleaseManager.GetReleaseInfoFromFile(DataFolderManager.GetLogFolder() + "gmnupdate.exe");
            if (updateInfo == null){
                Logger.LogMessage("Couldn't get release info from normal version, aborting!");
                if (!silent){
                    MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorUpdateInfo, false), null);
                }
                return;
            }

            // For possible update later on
            bool updateFileIsDev = false;

            // Errors in the dev download are caught separately, so the normal release can still be
            // offered.
            if (GNconfig.Data.AutoUpdatesDev){
                // Download dev version to temp filename and compare
                Logger.LogMessage("Downloading file: " + DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe");

                try{
                    downloader.DownloadFile(StringDecoder.Decode(-870440419),
                                            DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe");

                    var devInfo = builtInReleaseManager.GetReleaseInfoFromFile(DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe");
                    if (devInfo != null){
                        // Older here means the first version is behind the second, i.e. the dev
                        // build is newer than the normal release.
                        var result = builtInReleaseManager.CompareVersion(updateInfo.Version, devInfo.Version);

                        // Dev version is newer! -> Rename to gmnupdate.exe
                        if (result == VersionState.Older){
                            Logger.LogMessage(StringDecoder.Decode(-870440381));

                            // Delete not needed update file
                            Logger.LogMessage("DELETING FILE " + DataFolderManager.GetLogFolder() + "gmnupdate.exe");
                            // The dev file takes over the gmnupdate.exe path so the rest of the
                            // check and the dialog use one fixed file; updateInfo then switches to
                            // the dev release info.
                            File.Delete(DataFolderManager.GetLogFolder() + "gmnupdate.exe");

                            Logger.LogMessage("RENAMING FILE " + DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe" + " TO " +
                                              DataFolderManager.GetLogFolder() +
                                              "gmnupdate.exe");
                            File.Move(DataFolderManager.GetLogFolder() + "gmnupdate_dev.exe", DataFolderManager.GetLogFolder() + "gmnupdate.exe");

                            updateInfo = devInfo;
                            updateFileIsDev = true;


                            Logger.LogMessage("UPDATE CHECK DEV: FILE RENAMED TO GMNUPDATE.EXE, CONTINUING NORMALLY");
                        } else{
                            Logger.LogMessage(
                                "Deleted. Normal version is newer or equal. Checking version from normal version");
                        }
                    }
                } catch (Exception ex){
                    Logger.LogException(ex, true, null);
                }
            }

            Logger.LogMessage("UPDATE CHECK: CURRENT PROG VERSION: " + AppHelpers.GetVersionString());
            Logger.LogMessage("UPDATE CHECK: AVAIL PROG VERSION:  " + updateInfo.Version);
            Logger.LogMessage("UPDATE CHECK: NEEDED PROG VERSION: " + updateInfo.RequiresVersion);

            // Example: running 1.2 with 1.3 available yields Older, so an update is offered; an
            // equal or newer running version ends the check here.
            var result2 = builtInReleaseManager.CompareVersion(AppHelpers.GetVersion(), updateInfo.Version);

            // No update
            if (result2 != VersionState.Older){
                if (!silent){
                    MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.NoUpdatesAvailable, false), null);
                }
                return;
            }

            // If no upgrade dialog exists, a modal one is shown over the active form. Otherwise,
            // when called from another thread, the existing dialog is repopulated, restored and
            // activated through Invoke.
            if (UpgradeDialog.GetInstance() == null){
                // Show dialog
                var upgradeDialog = new UpgradeDialog();
                upgradeDialog.Populate(updateFileIsDev, updateInfo);
                upgradeDialog.ShowDialog(MainApplicationContext.GetInstance().GetActiveForm());
            } else{
                if (UpgradeDialog.GetInstance().InvokeRequired){
                    UpgradeDialog.GetInstance().Invoke((MethodInvoker)delegate{
                                                          UpgradeDialog.GetInstance().Populate(updateFileIsDev, updateInfo);
                                                          UpgradeDialog.GetInstance().WindowState = FormWindowState.Normal;
                                                          UpgradeDialog.GetInstance().Activate();
                                                      });
                }
            }
        } catch (Exception ex){
            // Any failure, including the main download, is logged; the error dialog appears only
            // for non-silent checks.
            Logger.LogException(ex, true, null);

            if (!silent){
                MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorUpdateInfo, false), null);
            }
        }
    }
}
