/*
 * Keeps backup records in the farm database's tblBackup table, each tied to a principal GUID, and
 * runs SQL Server BACKUP and RESTORE statements for a named database. Every static method opens
 * its own context through SELLARIOFarmContext.GetContext, disposes it when the method ends, and
 * treats a null context as no result. CreateItem gives each record a short BackupID. CreateBackup
 * and RestoreBackup both build the .bak file name as database plus "-" plus an ID, so a restore
 * finds the file only if CreateBackup was given that record's BackupID. GetListTemplate returns a
 * XAML DataTemplate string that binds to this class's Title, Description, BackupDate and BackupID.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows;


namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// GUID, Title and Description are not declared in this class but are set in every projection
    /// below, together with the three properties here.
    /// </summary>
    public class MBSv6Backup
        : SELLARIOBaseObject, IMBSv6Backup
    {
        #region Properties
        /// <summary>
        /// Holds the row's PrincipalGUID; UpdateItem uses it, not a separate argument, to find the
        /// row to change.
        /// </summary>
        Guid _MandantGUID;
        public Guid MandantGUID
        {
            set { _MandantGUID = value; }
            get { return _MandantGUID; }
        }

        /// <summary>
        /// Starts as the construction time and is overwritten with the stored Date whenever an
        /// instance is built from a row.
        /// </summary>
        DateTime _BackupDate = DateTime.Now;
        public DateTime BackupDate
        {
            set { _BackupDate = value; }
            get { return _BackupDate; }
        }

        /// <summary>
        /// Short ID made by CreateItem; RestoreBackup inserts it into the backup file name.
        /// </summary>
        String _BackupID = String.Empty;
        public String BackupID
        {
            set { _BackupID = value; }
            get { return _BackupID; }
        }
        #endregion

        #region Static Methodes
        /// <summary>
        /// A null or empty matchcode returns all of the principal's rows. Otherwise it keeps only
        /// names containing matchcode, ignoring case, because both sides are lowercased. For
        /// example, "Back" matches "Daily backup". A null context gives an empty list, not null.
        /// </summary>
        public static List<MBSv6Backup> GetAllItems(Guid principalGUID, string matchcode = null)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                if (db != null)
                {
                    if (string.IsNullOrEmpty(matchcode))
                    {
                        var result = db.tblBackup
                            .Where(query => query.PrincipalGUID == principalGUID)
                            .Select(query => new MBSv6Backup()
                            {
                                GUID = query.GUID,
                                Title = query.Name,
                                Description = query.Description,
                                MandantGUID = query.PrincipalGUID,
                                BackupDate = query.Date,
                                BackupID = query.BackupID
                            });
                        // ToList runs the query while the context is still open; returning the
                        // deferred query would make it run after the using block has disposed the
                        // context.
                        return result.OrderBy(item => item.Title).ToList();
                    }
                    else
                    {
                        var result = db.tblBackup
                            .Where(query => (query.PrincipalGUID == principalGUID && query.Name.ToLower().Contains(matchcode.ToLower())))
                            .Select(query => new MBSv6Backup()
                            {
                                GUID = query.GUID,
                                Title = query.Name,
                                Description = query.Description,
                                MandantGUID = query.PrincipalGUID,
                                BackupDate = query.Date,
                                BackupID = query.BackupID
                            });
                        return result.OrderBy(item => item.Title).ToList();
                    }
                }
                else
                {
                    return new List<MBSv6Backup>();
                }
            }
        }

        /// <summary>
        /// Both the record GUID and the principal GUID must match, so a GUID belonging to another
        /// principal yields null, as does a null context.
        /// </summary>
        public static MBSv6Backup GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                if (db != null)
                {
                    var result = db.tblBackup
                        .Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID)
                        .Select(query => new MBSv6Backup()
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            BackupDate = query.Date,
                            BackupID = query.BackupID
                        });
                    return result.FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
        }

        public static MBSv6Backup CreateItem(string name, string description, Guid principalGUID)
        {
            try
            {
                // The default Guid string format has no braces, so the split on "-" leaves the
                // first group of eight hex digits. That short ID comes from only part of a random
                // GUID, and no check for an existing equal ID is made.
                String newBackupId = Guid.NewGuid().ToString().Split(new string[] { "{", "}", "-" }, StringSplitOptions.RemoveEmptyEntries)[0];
                using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
                {
                    if (db != null)
                    {
                        tblBackup item = new tblBackup();
                        item.GUID = Guid.NewGuid();
                        item.Name = name;
                        item.Description = description;
                        item.PrincipalGUID = principalGUID;
                        item.BackupID = newBackupId;
                        item.Date = DateTime.Now;
                        // SaveChanges writes the row before it is read back; GetItem opens a
                        // second context, so the returned object reflects what was stored.
                        db.tblBackup.AddObject(item);
                        db.SaveChanges();
                        return GetItem(item.GUID, principalGUID);
                    }
                }
                // Reached only when GetContext returned null, because the successful path returns
                // inside the using block.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                return null;
            }
            catch (Exception ex)
            {
                // Any exception, including one from SaveChanges, is logged by its stack trace, and
                // null is returned instead of the exception being rethrown.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }

        /// <summary>
        /// The record is found by GUID and principalGUID, and principalGUID is also used in the re-read after
        /// deleting. The method returns true only when that re-read finds nothing. Any exception,
        /// and a GUID that is not found, both yield false.
        /// </summary>
        public static Boolean DeleteItem(Guid guid, Guid principalGUID)
        {
            try
            {
                using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
                {
                    if (db != null)
                    {
                        var data = db.tblBackup.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                        if (data != null)
                        {
                            db.DeleteObject(data);
                            db.SaveChanges();
                            // GetItem uses a fresh context, so this check reads the database after
                            // the delete rather than this context's tracked objects.
                            if (MBSv6Backup.GetItem(guid, principalGUID) == null)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Only Name and Description are written, and the date and BackupID stay unchanged. The
        /// row is found by GUID and item.MandantGUID, so a row of another tenant is left unchanged
        /// and null is returned.
        /// </summary>
        public static MBSv6Backup UpdateItem(MBSv6Backup item)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                if (db != null)
                {
                    // The caller's item must carry the MandantGUID of the row; a matching GUID
                    // alone is not enough.
                    var data = db.tblBackup.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                    if (data != null)
                    {
                        data.Name = item.Title;
                        data.Description = item.Description;
                        db.SaveChanges();
                        return MBSv6Backup.GetItem(item.GUID, item.MandantGUID);
                    }
                }
                // Reached when the context is null or no row matches GUID and MandantGUID.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
                return null;
            }
        }


        /// <summary>
        /// The three values are passed to ExecuteStoreCommand as parameters for the {0}, {1} and
        /// {2} placeholders. For example, database "Shop" and id "a1b2c3d4" write
        /// "Shop-a1b2c3d4.bak", with media and backup-set name "Shop-a1b2c3d4". The file name has
        /// no directory, so SQL Server resolves it on the server side. WITH FORMAT overwrites any
        /// existing media in that file.
        /// </summary>
        public static Boolean CreateBackup(string database, string id)
        {
            string backupName = database + "-" + id;
            string sqlBackupCommand =
                " BACKUP DATABASE {0}  " +
                " TO  DISK = {1} " +
                " WITH FORMAT, " +
                "  MEDIANAME = {2}, " +
                "  NAME = {2}; ";
            using (sellario6farmEntities entities = SELLARIOFarmContext.GetContext())
            {
                if (entities != null)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(sqlBackupCommand))
                        {
                            entities.ExecuteStoreCommand(sqlBackupCommand, database, backupName + ".bak", backupName);
                            // True means only that the statement returned without an exception.
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        SELLARIOLogging.WriteError("Error while creating database backup: " + ex.Message, "Database-Backup");
                        // The message box blocks until the user closes it, and only then does the
                        // method return false.
                        MessageBox.Show(ex.Message, "Error while creating database backup");
                        return false;
                    }
                }
            }
            // Reached when GetContext returned null.
            return false;
        }

        /// <summary>
        /// The file name is rebuilt as database-BackupID.bak, the same scheme CreateBackup uses.
        /// USE master moves the connection off the target database before the restore. REPLACE
        /// overwrites the existing database, and FILE = 1 takes the first backup set, which is the
        /// only one after a FORMAT backup. STATS = 10 reports progress in 10 percent steps. A null
        /// backup returns false without opening a context.
        /// </summary>
        public static Boolean RestoreBackup(MBSv6Backup backup, string database)
        {
            if (backup != null)
            {
                string sqlBackupCommand =
                " USE master " +
                " RESTORE DATABASE {0}  " +
                "	FROM  DISK = {1}   WITH " +
                "	FILE = 1, " +
                "	NOUNLOAD, " +
                "	REPLACE, STATS = 10; ";
                using (sellario6farmEntities entities = SELLARIOFarmContext.GetContext())
                {
                    if (entities != null)
                    {
                        try
                        {
                            // Only the database name and file name are parameters here; the
                            // statement has no third placeholder.
                            entities.ExecuteStoreCommand(sqlBackupCommand, database, database + "-" + backup.BackupID + ".bak");
                            return true;
                        }
                        catch (Exception ex)
                        {
                            SELLARIOLogging.WriteError("Error while restoring database backup: " + ex.Message, "Database-Restore");
                            MessageBox.Show(ex.Message, "Error while restoring database backup");
                            return false;
                        }
                    }
                }
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Lays the title across both columns in the first row and the description in the second.
        /// Date and BackupID share the third row, one per column. Attributes use single quotes, so
        /// the XAML sits inside a C# string without escaping.
        /// </summary>
        public static string GetListTemplate()
        {
            string template = string.Empty;

            template =
            "<DataTemplate>" +
            "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >" +
            "<Grid>" +
                "<Grid.RowDefinitions>" +
                    "<RowDefinition Height='Auto'/>" +
                    "<RowDefinition Height='Auto'/>" +
                    "<RowDefinition Height='Auto'/>" +
                "</Grid.RowDefinitions>" +
                "<Grid.ColumnDefinitions>" +
                    "<ColumnDefinition Width='*'/>" +
                    "<ColumnDefinition Width='*'/>" +
                "</Grid.ColumnDefinitions>" +
                "<TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "<TextBlock Grid.Column='0' Grid.Row='1' Grid.ColumnSpan='2' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "<TextBlock Grid.Column='0' Grid.Row='2' Text='{Binding BackupDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "<TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding BackupID}' Margin='3' TextTrimming='CharacterEllipsis' />" +
            "</Grid>" +
            "</Border>" +
            "</DataTemplate>";
            return template;
        }
        #endregion
    }
}
