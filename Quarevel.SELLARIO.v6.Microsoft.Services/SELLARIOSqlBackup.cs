/*
 * Runs a single-file SMO backup of one database on a named SQL Server and returns the Backup
 * object that performed it.
 */
namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    using System;
    using global::Microsoft.SqlServer.Management.Common;
    using global::Microsoft.SqlServer.Management.Smo;
    using System.IO;
    using Quarevel.SELLARIO.General.Infrastructure;

    public static class SELLARIOSqlBackup
    {
        /// <summary>
        /// Create a SQL Backup to the assigned destination
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <param name="description"></param>
        /// <param name="fullfilename"></param>
        /// <param name="expirationDate"></param>
        /// <param name="isIncrementalBackup"></param>
        /// <returns></returns>
        public static Backup CreateBackup(string server, string db, string description, string fullfilename, DateTime expirationDate, bool isIncrementalBackup)
        {
            try
            {
                Backup bkp = new Backup();

                bkp.Action = BackupActionType.Database;
                // The file path serves as the backup set name and, below, as the only file device.
                bkp.BackupSetName = fullfilename;
                bkp.BackupSetDescription = description;
                bkp.Database = db;

                BackupDeviceItem bdi = new BackupDeviceItem(fullfilename, DeviceType.File);
                bkp.Devices.Add(bdi);

                // In SMO, Incremental set to true makes a differential backup; false makes a full
                // one.
                bkp.Incremental = isIncrementalBackup;
                bkp.ExpirationDate = expirationDate;
                bkp.LogTruncation = BackupTruncateLogType.Truncate;

                // Runs the backup synchronously against the server returned by
                // SELLARIOSqlServer.GetServer.
                bkp.SqlBackup(SELLARIOSqlServer.GetServer(server));

                return bkp;

            }
            catch (SELLARIOException e)
            {
                // Only SELLARIOException is caught: it is written to the file log and null is
                // returned. SMO and all other exceptions reach the caller.
                e.WriteFileErrorLog();
                return null;
            }
        }
    }
}
