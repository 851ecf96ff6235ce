/*
 * Stores and reads firmware update records in tblFirmwareUpdate through the context from
 * SELLARIOExtensibleDataContext.GetContext(). GetLastFirmwareUpdate returns only the metadata of
 * the newest record, and GetFirmware then fetches the binary for a chosen GUID. InsertFirmware
 * adds a new record under a fresh GUID. GetListTemplate supplies a fixed XAML list template that
 * shows Title and Description.
 */
using System;
using System.Linq;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    /// <summary>
    /// GUID and Title, assigned in the queries below, are not declared here and come from
    /// SELLARIOBaseObject.
    /// </summary>
    public class SELLARIOFirmWareUpdate : Quarevel.SELLARIO.General.Infrastructure.SELLARIOBaseObject
    {
        private string _Version = string.Empty;
        private DateTime _Date;
        /// <summary>
        /// Binary stays null unless a query fills it; GetLastFirmwareUpdate leaves it out.
        /// </summary>
        private byte[] _Binary;
        private string _UpdateType = string.Empty;

        public string Version
        {
            get { return _Version; }
            set { this._Version = value; }
        }

        public DateTime Date
        {
            get { return _Date; }
            set { this._Date = value; }
        }
        public byte[] Binary
        {
            get { return _Binary; }
            set { this._Binary = value; }
        }

        public string UpdateType
        {
            get { return _UpdateType; }
            set { this._UpdateType = value; }
        }

        /// <summary>
        /// Title is filled from Version, and Binary is not projected. The result is sorted by Date,
        /// newest first. If the table is empty or the context is null, it returns null.
        /// </summary>
        public static SELLARIOFirmWareUpdate GetLastFirmwareUpdate()
        {
            Quarevel.SELLARIO.v6.Extensible.Services.sellario6extensibleEntities entity = Quarevel.SELLARIO.v6.Extensible.Services.SELLARIOExtensibleDataContext.GetContext();

            if (entity != null)
                return entity.tblFirmwareUpdate.Select((query) => new SELLARIOFirmWareUpdate
                                                                        {
                                                                            GUID = query.GUID,
                                                                            Title = query.Version,
                                                                            Version = query.Version,
                                                                            Date = query.Date,
                                                                            UpdateType = query.UpdateType
                                                                        }).OrderByDescending(item => item.Date).FirstOrDefault();
            else
                return null;
        }

        /// <summary>
        /// The context is used without a null check. If no row matches the GUID, FirstOrDefault
        /// yields null and reading .Binary throws a NullReferenceException.
        /// </summary>
        public static byte[] GetFirmware(Guid guid)
        {
            Quarevel.SELLARIO.v6.Extensible.Services.sellario6extensibleEntities entity = Quarevel.SELLARIO.v6.Extensible.Services.SELLARIOExtensibleDataContext.GetContext();

            return entity.tblFirmwareUpdate.Where(query => query.GUID == guid).Select((query) => new SELLARIOFirmWareUpdate
                                                                                                    {
                                                                                                        GUID = query.GUID,
                                                                                                        Title = query.Version,
                                                                                                        Version = query.Version,
                                                                                                        Date = query.Date,
                                                                                                        UpdateType = query.UpdateType,
                                                                                                        Binary = query.Binary
                                                                                                    }).FirstOrDefault().Binary;
        }

        /// <summary>
        /// The object initializers in the queries above create instances through this parameterless
        /// constructor.
        /// </summary>
        public SELLARIOFirmWareUpdate() { }

        /// <summary>
        /// Each call generates a new GUID, so inserting the same version twice creates two rows.
        /// Any exception is caught and logged here, not rethrown, so callers can't tell a failed
        /// insert from a successful one.
        /// </summary>
        public static void InsertFirmware(string version, DateTime date, string updatetype, byte[] arr)
        {
            try
            {
                Quarevel.SELLARIO.v6.Extensible.Services.sellario6extensibleEntities entity = Quarevel.SELLARIO.v6.Extensible.Services.SELLARIOExtensibleDataContext.GetContext();
                Quarevel.SELLARIO.v6.Extensible.Services.tblFirmwareUpdate sh = new tblFirmwareUpdate();
                sh.GUID = Guid.NewGuid();
                sh.Version = version;
                sh.Date = date;
                sh.UpdateType = updatetype;
                sh.Binary = arr;

             
                entity.tblFirmwareUpdate.AddObject(sh);
             
                entity.SaveChanges();
                // The context is disposed only when SaveChanges succeeds; an exception earlier
                // skips this line.
                entity.Dispose();
            }
            catch (Exception ex)
            {
                // Only the stack trace goes to the "errors.txt" log, not the exception message or
                // type.
                Quarevel.SELLARIO.General.Infrastructure.SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }
        }
        /// <summary>
        /// Returns the same XAML DataTemplate on every call. It has two rows: a bold 14-point Title
        /// and a Description below it, both trimmed with an ellipsis. For firmware records, Title
        /// holds the version text.
        /// </summary>
        public static string GetListTemplate()
        {
            string result = string.Empty;

            result = "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";
            return result;
        }
    }
}
