using System;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v5.Infrastructure;
using System.IO;
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Reflection;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// Provides helper functions for the update process of the Quarevel Series OS
    /// </summary>
    public static class SeriesUpdateHelper
    {
        /// <summary>
        /// Checks automatically if an  update is available
        /// </summary>
        public static void CheckUpdate()
        {
            // LoadLocalFirmwareUpdate returns true only after it has extracted a stored package
            // and passed it to InstallFiles. It returns false when there is no stored record, when
            // the stored version equals the running one, or when no bytes come back for its GUID.
            bool localUpdate = LoadLocalFirmwareUpdate();
            if (localUpdate == false)
            {
                LoadOnlineFirmwareUpdate();
            }
        }

        #region (private) Methods

        private static bool LoadLocalFirmwareUpdate()
        {
            SELLARIOFirmWareUpdate lastUpdate = SELLARIOFirmWareUpdate.GetLastFirmwareUpdate();
            // A stored firmware of the running version is installed already; then the online check runs.
            if (lastUpdate != null && lastUpdate.Version != Assembly.LoadFile(SELLARIOFileIO.GetExecutionPath() + "\\Series.Management.exe").GetName().Version.ToString())
            {
                // The package bytes are looked up by the stored record's GUID.
                byte[] firmware = SELLARIOFirmWareUpdate.GetFirmware(lastUpdate.GUID);
                if (firmware != null)
                {
                    string pathZip = "C:\\Windows\\Temp\\Meilosv6Client\\firmware.zip";
                    string pathCopy = "C:\\Windows\\Temp\\Meilosv6Client\\INSTALL\\";

                    if (!Directory.Exists("C:\\Windows\\Temp\\Meilosv6Client\\")) Directory.CreateDirectory("C:\\Windows\\Temp\\Meilosv6Client\\");
                    // WriteAllBytes overwrites any firmware.zip left over from an earlier run.
                    File.WriteAllBytes(pathZip, firmware);
                    SELLARIO5Zipper.ExtractZipFile(pathZip, pathCopy);

                    InstallFiles();
                    return true;
                }
            }
            return false;
        }

        private static void LoadOnlineFirmwareUpdate()
        {
            string pathZip = "C:\\Windows\\Temp\\Meilosv6Client\\firmware.zip";
            string pathCopy = "C:\\Windows\\Temp\\Meilosv6Client\\INSTALL\\";

            Infrastructure.OnlineServices.MBSv6OnlineFirmware update =  SeriesOnlineHelper.WebProxy().GetLastFirmwareUpdate();
            // A null reply ends the check with nothing logged.
            if (update != null)
            {
                string currentVersion = Assembly.LoadFile(SELLARIOFileIO.GetExecutionPath() + "\\Series.Management.exe").GetName().Version.ToString();
                // Equal version strings mean nothing is downloaded, stored or installed; only a
                // log entry is written.
                if (currentVersion == update.Version)
                {
                    SELLARIOLogging.WriteLog("Updated Version is the current version.", "Firmware Update");
                }
                else
                {
                    byte[] firmware = SELLARIOFileIO.DownloadFile(update.Url);
                    if (firmware != null)
                    {
                        // The package is stored before installing. While the running version still
                        // differs from it, a later CheckUpdate installs it from the stored copy
                        // through the local path instead of downloading it again.
                        SELLARIOFirmWareUpdate.InsertFirmware(update.Version, update.Date, update.UpdateType, firmware);

                        if (!Directory.Exists("C:\\Windows\\Temp\\Meilosv6Client\\")) Directory.CreateDirectory("C:\\Windows\\Temp\\Meilosv6Client\\");
                        File.WriteAllBytes(pathZip, firmware);

                        if (!Directory.Exists(pathCopy)) Directory.CreateDirectory(pathCopy);
                        SELLARIO5Zipper.ExtractZipFile(pathZip, pathCopy);

                        InstallFiles();
                    }
                }

            }
        }

        private static void InstallFiles()
        {
            try
            {
                string pathInstall = "C:\\Windows\\Temp\\Meilosv6Client\\INSTALL\\";
                string pathExec = SELLARIOFileIO.GetExecutionPath();

                DirectoryInfo dirInstall = new DirectoryInfo(pathInstall);
                if (dirInstall != null)
                {
                    //Copy CurrentFiles into Backup path
                    string pathBackup = pathExec + "\\Backup\\";
                    if (!Directory.Exists(pathBackup)) Directory.CreateDirectory(pathBackup);

                    // Only files directly inside INSTALL are taken; subfolders are not walked.
                    FileInfo[] files = dirInstall.GetFiles();
                    foreach (FileInfo installFile in files)
                    {
                        string currentFile = pathExec + "\\" + installFile.Name;
                        string backupFile = pathBackup + installFile.Name + ".BAK";

                        try
                        {
                            // File.Replace moves the extracted file over the current one and keeps
                            // the old file as name.BAK in Backup, replacing any earlier .BAK of
                            // the same name.
                            File.Replace(installFile.FullName, currentFile, backupFile);
                        }
                        catch (System.IO.FileNotFoundException)
                        {
                            // File.Replace throws FileNotFoundException when the destination is
                            // missing, so files new in this version are copied instead.
                            File.Copy(installFile.FullName, currentFile);
                        }
                        catch (Exception exc)
                        {
                            SELLARIOLogging.WriteError("Error while copying new files. " + exc.Message, "Copy updated files");
                            MessageBox.Show(exc.Message);
                            // Rethrowing stops the loop, so files after the failing one stay
                            // unchanged and Finish is skipped. The outer catch logs the error
                            // again and swallows it, so CheckUpdate never sees it.
                            throw;
                        }
                    }

                    Finish();
                }
            }
            catch (Exception exc)
            {
                SELLARIOLogging.WriteError("Error while installing new files. " + exc.Message, "Install updated files");
            }
        }

        private static void Finish()
        {
            try
            {
                // This reads the version of the assembly holding this class, not of
                // Series.Management.exe. Any exception here is swallowed silently.
                string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                if (!String.IsNullOrEmpty(version))
                {
                    SELLARIOLogging.WriteLog("Updated Version was successfull.", "Firmware Update Sucessfull");
                    MessageBox.Show("The Series Platform Update was successful!" + Environment.NewLine +
                        "The current version is: " + version, "Series Platform Update");
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
