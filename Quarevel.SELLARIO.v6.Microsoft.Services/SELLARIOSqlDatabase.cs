namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    using System;
    using System.Linq;
    using global::Microsoft.SqlServer.Management.Common;
    using global::Microsoft.SqlServer.Management.Smo;
    using System.IO;
    using Quarevel.SELLARIO.General.Infrastructure;

    /// <summary>
    /// SMO helpers for database operations. Most methods catch only SELLARIOException, so SMO exceptions
    /// reach the caller.
    /// </summary>
    public static class SELLARIOSqlDatabase
    {
        /// <summary>
        /// This method creates a database on a server
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static Database CreateDataBase(string server, string db)
        {
            try
            {
                // The Databases indexer returns null when no database has the name, which is what
                // decides whether to create one.
                Database database = SELLARIOSqlServer.GetServer(server).Databases[db];
                if (database == null)
                {
                    Database dataBase = new Database(SELLARIOSqlServer.GetServer(server), db);
                    dataBase.Create();
                    return dataBase;
                }
                else
                {
                    SELLARIOLogging.WriteError("Datenbank konnte nicht erstellt werden.", "SQL Database Services");
                    // Thrown to be caught just below: a duplicate name is logged, shown in a
                    // message box, and reported to the caller as null.
                    throw new SELLARIOException("Server contains an db with the same name.");
                }
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                System.Windows.MessageBox.Show(e.StackTrace);
                return null;
            }

        }



        /// <summary>
        /// Attach a existing SQL-DB to a server
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <param name="files"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static Database AtachDataBase(string server, string db, System.Collections.Specialized.StringCollection files, AttachOptions options)
        {
            try
            {
                // The database name and the attached files must not clash with an existing
                // database, or SMO raises an error that propagates.
                SELLARIOSqlServer.GetServer(server).AttachDatabase(db, files, options);
                return SELLARIOSqlServer.GetServer(server).Databases[db];
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                return null;
            }

        }

        /// <summary>
        /// Get a database from a certain server
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static Database GetDataBase(string server, string db)
        {
            try
            {
                return SELLARIOSqlServer.GetServer(server).Databases[db];
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                return null;
            }
        }

        /// <summary>
        /// Delete the database from a server
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static bool DeleteDataBase(string server, string db)
        {
            try
            {
                Server s = SELLARIOSqlServer.GetServer(server);
                foreach (Database d in s.Databases)
                {
                    // The comparison is case-sensitive, while the master guard below ignores case.
                    if ((d.Name == db))
                    {
                        if ((db.ToLower() != "master"))
                        {
                            try
                            {
                                //Drop connections
                                if ((d.ActiveConnections > 0))
                                {
                                    s.KillAllProcesses(db);
                                }
                                d.Drop();
                            }
                            catch (Exception)
                            {
                                SELLARIOLogging.WriteError("Datenbank konnte nicht gelöscht werden.", "SQL Database Services");
                                return false;
                            }

                            // Reached only when Drop succeeded; a failed Drop is logged and
                            // returns false.
                            return true;
                        }
                    }

                }
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
            }
            return false;
        }

        /// <summary>
        /// Detach a database from a server
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static bool DetachDataBase(string server, string db)
        {
            try
            {
                // A missing database is not an error: the method still returns true.
                if ((SELLARIOSqlDatabase.GetDataBase(server, db) != null))
                {
                    // The true argument updates statistics before the detach.
                    SELLARIOSqlServer.GetServer(server).DetachDatabase(db, true);
                }
                return true;
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                return false;
            }
        }

        /// <summary>
        /// Execute SQL method to shrink a database (attention: use with caution!)
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <param name="percent"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static bool ShrinkDataBase(string server, string db, int percent, ShrinkMethod method)
        {
            try
            {
                // percent is the free space to leave after shrinking; a missing database gives a
                // NullReferenceException that the SELLARIOException catch does not handle.
                SELLARIOSqlDatabase.GetDataBase(server, db).Shrink(percent, method);
                return true;
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                return false;
            }
        }

        /// <summary>
        /// Shrinks a database with the default shrink method
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <param name="percent"></param>
        /// <returns></returns>
        public static bool ShrinkDataBase(string server, string db, int percent)
        {
            try
            {
                SELLARIOSqlDatabase.GetDataBase(server, db).Shrink(percent,ShrinkMethod.Default);
                return true;
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                return false;
            }
        }

        /// <summary>
        /// Activate the Auto-Shrink option in SQL
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static bool ActivateAutoShrink(string server, string db)
        {
            try
            {
                Database database = GetDataBase(server, db);
                database.AutoShrink = true;
                // Alter writes the changed option to the server.
                database.Alter();
                return true;
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                return false;
            }
        }

        /// <summary>
        /// Deactivate the Auto-Shrink option in SQL
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static bool DeactivateAutoShrink(string server, string db)
        {
            try
            {
                Database database = GetDataBase(server, db);
                database.AutoShrink = false;
                database.Alter();
                return true;                
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                return false;
            } 
        }
        /// <summary>
        /// Get autoshrink information
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static bool GetAutoShineState(string server, string db)
        {
            try
            {
                // A missing database throws NullReferenceException, which is not caught here.
                return GetDataBase(server, db).AutoShrink;
            }
            catch (SELLARIOException e)
            {
                e.WriteFileErrorLog();
                throw new SELLARIOException("An error occured while the system tried to get the autoshink information.");
            }
        }

        public static void CreateDatabaseByScript(string server, string path)
        {

            // The script path is relative to the process working directory, not the assembly
            // location; if the file is missing the method silently does nothing.
            if (File.Exists("InstallSqlScript.sql"))
            {
                string contents;
                string myTempFile;

                contents = File.ReadAllText("InstallSqlScript.sql");

                // For example, path "D:\Data" replaces "###Path###" with "D:\Data\". The path must
                // not already end with a backslash.
                myTempFile = contents.Replace("###Path###", path + "\\");

                // The script runs against master because it creates databases; its result is
                // ignored.
                var result = SELLARIOSqlScript.RunSqlScript(server, "master", myTempFile);
                
            }
        }

        public static void CreateDatabaseByIndividualScript(string server, string path)
        {

            if (File.Exists(path))
            {
                string contents;

                contents = File.ReadAllText(path);

                var result = SELLARIOSqlScript.RunSqlScript(server, "master", contents);

            }
        }


        /// <summary>
        /// Get the size of a databae
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public static double GetDatabaseSize(string server, string db)
        {
            try
            {
                // Reports 0 both for a missing database and for any error, so 0 does not mean an
                // empty database.
                var database = GetDataBase(server, db);
                if (database != null)
                {
                    // SMO reports Size in megabytes, data plus log.
                    return database.Size;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Backup a SQL-DB to a path under the name of DATABASE-ID.bak
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <param name="path"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool BackupDatabase(string server, string db, string id, string path)
        {
            try
            {
                // The path is concatenated as is, so it needs a trailing separator: "C:\Bak\" with
                // db "Sales" and id "7" gives "C:\Bak\Sales-7.bak".
                path = path + db + "-" + id + ".bak";

                Server s = SELLARIOSqlServer.GetServer(server);
                Database d = GetDataBase(server, db);
                if ((d != null))
                {
                    // The earlier backup goes only once the database is found.
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }

                    Backup b = new Backup();
                    b.Action = BackupActionType.Database;
                    b.Database = db;
                    b.Devices.Add(new BackupDeviceItem(path, DeviceType.File));
                    // Initialize overwrites any existing backup sets on the device, on top of the
                    // file deletion above.
                    b.Initialize = true;
                    b.Checksum = true;
                    // ContinueAfterError, together with Checksum, lets the backup finish even when
                    // checksum errors occur.
                    b.ContinueAfterError = true;
                    //Set truncation so log does not get totally backed up				
                    b.Incremental = false;
                    b.LogTruncation = BackupTruncateLogType.Truncate;
                    b.SqlBackup(s);
                    return true;
                }

            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while starting backup database: " + ex.Message, "Backup");
                return false;
            }
            return false;
        }

        /// <summary>
        /// Restore the assigned backup over the existing SQL-DB
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <param name="path"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool RestoreDatabase(string server, string db, string id, string path)
        {
            try
            {
                // The path is built the same way as in BackupDatabase, so the same db and id
                // locate the file that backup wrote.
                path = path + db + "-" + id + ".bak";

                Server s = SELLARIOSqlServer.GetServer(server);
                Restore r = new Restore();
                r.Database = db;
                r.Action = RestoreActionType.Database;

                r.Devices.AddDevice(path, DeviceType.File);
                r.PercentCompleteNotification = 10;
                // ReplaceDatabase overwrites an existing database of the same name; open
                // connections to it make the restore fail.
                r.ReplaceDatabase = true;
                r.SqlRestore(s);
                return true;
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while restoring backup: " + ex.Message, "Restore");
                return false;
            }
        }
    }
}
