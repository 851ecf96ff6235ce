/*
 * Holds one tenant's extensible artifact record, with its namespace, class, method, type, version,
 * flags and a reference GUID, and offers static data-access methods over the
 * tblExtensibleArtifacts table. Each data-access method opens its own entity context through
 * SELLARIOExtensibleDataContext.GetContext, and no static state is kept between calls. The read
 * methods turn table rows into new SELLARIOExtensibleObject instances filtered by the tenant GUID.
 * CreateItem either inserts a row or, when the tenant already has the same namespace, class and
 * method, hands the change to UpdateItem; both then re-read the stored row through GetItem, as
 * DeleteItem does to confirm removal. The remaining methods return XAML DataTemplate strings whose
 * bindings name this class's properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    /// <summary>
    /// Instances are data carriers filled by the static methods below. GUID, Title and Description,
    /// which those projections assign, are not declared here and come from SELLARIOBaseObject.
    /// </summary>
    public class SELLARIOExtensibleObject : SELLARIOBaseObject, IPrincipal
    {
        #region IPrincipal Members

        /// <summary>
        /// Each string property in this region starts as an empty string rather than null, so a
        /// newly constructed object can be bound or compared without null checks until a caller
        /// assigns null.
        /// </summary>
        string _Namespace = string.Empty;
        public string Namespace
        {
            get
            {
                return _Namespace;
            }
            set
            {
                _Namespace = value;
            }
        }

        /// <summary>
        /// Together with Namespace, Method and the tenant, Class forms the key CreateItem uses to
        /// choose between insert and update.
        /// </summary>
        string _Class = string.Empty;
        public string Class
        {
            get
            {
                return _Class;
            }
            set
            {
                _Class = value;
            }
        }


        string _Method = string.Empty;
        public string Method
        {
            get
            {
                return _Method;
            }
            set
            {
                _Method = value;
            }
        }

        string _Category = string.Empty;
        public string Category
        {
            get
            {
                return _Category;
            }
            set
            {
                _Category = value;
            }
        }

        /// <summary>
        /// Type holds the artifact type as free text. ExtensibleControlType derives its value from
        /// it, and UpdateItem compares it with "Custom Self Service" to decide whether Method is
        /// written.
        /// </summary>
        string _Type = string.Empty;
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        SeriesExtensibleControl _ExtensibleControl = SeriesExtensibleControl.CustomControl;
        public SeriesExtensibleControl ExtensibleControlType
        {
            get
            {
                // Each enum member's name is compared with Type by exact, case-sensitive string
                // equality; for example, Type "CustomControl" yields
                // SeriesExtensibleControl.CustomControl. When no name matches, FirstOrDefault
                // returns the enum's default zero value and the catch branch is not used.
                try
                {
                    // In C# muss die enum vorher in eine Liste konvertiert werden
                    return Enum.GetValues(typeof(SeriesExtensibleControl)).Cast<SeriesExtensibleControl>()
                        .Where(item => item.ToString() == this.Type).FirstOrDefault<SeriesExtensibleControl>();
                }
                catch
                {
                    // Reached only if enumerating or comparing throws; a Type that matches no
                    // member, including null, does not end up here.
                    return SeriesExtensibleControl.CustomControl;
                }
            }
            set
            {
                _ExtensibleControl = value;
            }
        }

        /// <summary>
        /// Set to the construction time. None of the queries in this class assign Date, so objects
        /// returned by the read methods carry the moment they were created, and the list templates
        /// display that value.
        /// </summary>
        DateTime _Date = DateTime.Now;
        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
            }
        }

        string _Version = string.Empty;
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }

        /// <summary>
        /// Defaults to true for new objects. GetActiveItemsByMatchcode filters on the stored
        /// IsActive column, not on this field.
        /// </summary>
        bool _IsActive = true;
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }

        /// <summary>
        /// CreateItem stores this flag as false for new rows, and only UpdateItem writes it back to
        /// the table.
        /// </summary>
        bool _IsMarketplaceAllowed = false;
        public bool IsMarketplaceAllowed
        {
            get
            {
                return _IsMarketplaceAllowed;
            }
            set
            {
                _IsMarketplaceAllowed = value;
            }
        }


        /// <summary>
        /// Read from the MPKey column. CreateItem fills that column from its ExtKey argument, and
        /// only when it inserts a row.
        /// </summary>
        string _MPKey = string.Empty;
        public string MPKey
        {
            get
            {
                return _MPKey;
            }
            set
            {
                _MPKey = value;
            }
        }

        #endregion

        #region Extensible Artifact
        /// <summary>
        /// Neither file name property is set by the methods in this class, so both stay null unless
        /// a caller assigns them.
        /// </summary>
        string _FullFileName;
        public string FullFileName
        {
            get { return _FullFileName; }
            set { _FullFileName = value; }
        }

        string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        #endregion

        #region IElntityBase

        /// <summary>
        /// Carries the tenant key. The projections copy PrincipalGUID into it, and UpdateItem uses
        /// it together with GUID to find the row.
        /// </summary>
        Guid _MandantGUID;
        public Guid MandantGUID
        {
            get
            {
                return _MandantGUID;
            }
            set
            {
                _MandantGUID = value;
            }
        }

        #endregion

        #region Specific


        /// <summary>
        /// Nullable to match the DLLReference column. CreateItem always stores a value, while
        /// UpdateItem writes back whatever this property holds, null included.
        /// </summary>
        Guid? _DllReferenceGUID;
        public Guid? DllReferenceGUID
        {
            get { return _DllReferenceGUID; }
            set { _DllReferenceGUID = value; }
        }

        /// <summary>
        /// Backs HelperFormGUID. Neither this nor HelperAppConfigGUID is filled by the queries
        /// here, so read results hold Guid.Empty in both.
        /// </summary>
        Guid _FormGUID;
        public Guid HelperFormGUID
        {
            get { return _FormGUID; }
            set { _FormGUID = value; }
        }

        Guid _HelperAppConfigGUID;
        public Guid HelperAppConfigGUID
        {
            get { return _HelperAppConfigGUID; }
            set { _HelperAppConfigGUID = value; }
        } 
        #endregion

        #region Standard Methodes

        #region ExtensibleArtifact

        /// <summary>
        /// Returns the tenant's artifacts ordered by Title, or an empty list when no context is
        /// available. A null or empty Matchcode skips the text filter; otherwise a row is kept when
        /// its lowercased Name or lowercased Description contains Matchcode.
        /// </summary>
        public static List<SELLARIOExtensibleObject> GetItemsByMatchcode(Guid principalGUID, string Matchcode = null)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    // The two branches differ only in their where clause. The projection is
                    // repeated in both, so a new column has to be added to each of them and to the
                    // other read methods.
                    if (string.IsNullOrEmpty(Matchcode))
                    {
                        var query = from item in context.tblExtensibleArtifacts
                                    where item.PrincipalGUID == principalGUID
                                    select new SELLARIOExtensibleObject()
                                    {
                                        // Column-to-property mapping shared by all read methods:
                                        // Name becomes Title, PrincipalGUID becomes MandantGUID,
                                        // DLLReference becomes DllReferenceGUID and IsMarketplace
                                        // becomes IsMarketplaceAllowed. FileDate is not read.
                                        GUID = item.GUID,
                                        Title = item.Name,
                                        Description = item.Description,
                                        MandantGUID = item.PrincipalGUID,
                                        DllReferenceGUID = item.DLLReference,
                                        Namespace = item.Namespace,
                                        Class = item.Class,
                                        Method = item.Method,
                                        Type = item.Type,
                                        Category = item.Category,
                                        Version = item.Version,
                                        IsActive = item.IsActive,
                                        IsMarketplaceAllowed = item.IsMarketplace,
                                        MPKey = item.MPKey
                                    };

                        // ToList runs the query while the context is still open inside the using
                        // block; returning the deferred query instead would enumerate it after the
                        // context is disposed.
                        return query.OrderBy(item => item.Title).ToList();
                    }
                    else
                    {
                        // Matchcode itself is not lowercased here, so it is compared exactly as
                        // given against the lowercased column values.
                        var query = from item in context.tblExtensibleArtifacts
                                    where item.PrincipalGUID == principalGUID
                                    && (item.Name.ToLower().Contains(Matchcode) || item.Description.ToLower().Contains(Matchcode))
                                    select new SELLARIOExtensibleObject()
                                    {
                                        GUID = item.GUID,
                                        Title = item.Name,
                                        Description = item.Description,
                                        MandantGUID = item.PrincipalGUID,
                                        DllReferenceGUID = item.DLLReference,
                                        Namespace = item.Namespace,
                                        Class = item.Class,
                                        Method = item.Method,
                                        Type = item.Type,
                                        Category = item.Category,
                                        Version = item.Version,
                                        IsActive = item.IsActive,
                                        IsMarketplaceAllowed = item.IsMarketplace,
                                        MPKey = item.MPKey
                                    };

                        return query.OrderBy(item => item.Title).ToList();
                    }
                }
                else
                {
                    // A null context from GetContext yields an empty list instead of an exception,
                    // so callers cannot tell a missing context from a tenant that has no
                    // artifacts.
                    return new List<SELLARIOExtensibleObject>();
                }
            }
        }

        /// <summary>
        /// Returns the same projection as GetItemsByMatchcode, limited to rows whose IsActive
        /// column is true. This method has no unfiltered branch, so Matchcode goes into the
        /// Contains test even when it is the default empty string.
        /// </summary>
        public static List<SELLARIOExtensibleObject> GetActiveItemsByMatchcode(Guid principalGUID, string Matchcode = "")
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    // The tenant filter, the text filter and IsActive are all part of the query
                    // sent to the store, so inactive rows are never materialised.
                    var query = from item in context.tblExtensibleArtifacts
                                where item.PrincipalGUID == principalGUID
                                && (item.Name.ToLower().Contains(Matchcode) || item.Description.ToLower().Contains(Matchcode))
                                && item.IsActive == true
                                select new SELLARIOExtensibleObject()
                                {
                                    GUID = item.GUID,
                                    Title = item.Name,
                                    Description = item.Description,
                                    MandantGUID = item.PrincipalGUID,
                                    DllReferenceGUID = item.DLLReference,
                                    Namespace = item.Namespace,
                                    Class = item.Class,
                                    Method = item.Method,
                                    Type = item.Type,
                                    Category = item.Category,
                                    Version = item.Version,
                                    IsActive = item.IsActive,
                                    IsMarketplaceAllowed = item.IsMarketplace,
                                    MPKey = item.MPKey
                                };

                    return query.OrderBy(item => item.Title).ToList();
                }
                else
                {
                    return new List<SELLARIOExtensibleObject>();
                }
            }
        }


        /// <summary>
        /// Returns the artifact with this GUID for this tenant, or null when there is none or the
        /// GUID belongs to another tenant. CreateItem, UpdateItem and DeleteItem all call it to
        /// re-read after saving.
        /// </summary>
        public static SELLARIOExtensibleObject GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                var query = from item in context.tblExtensibleArtifacts
                            where item.GUID == guid
                            && item.PrincipalGUID == principalGUID
                            select new SELLARIOExtensibleObject()
                            {
                                GUID = item.GUID,
                                Title = item.Name,
                                Description = item.Description,
                                MandantGUID = item.PrincipalGUID,
                                DllReferenceGUID = item.DLLReference,
                                Namespace = item.Namespace,
                                Class = item.Class,
                                Method = item.Method,
                                Type = item.Type,
                                Category = item.Category,
                                Version = item.Version,
                                IsActive = item.IsActive,
                                IsMarketplaceAllowed = item.IsMarketplace,
                                MPKey = item.MPKey
                            };

                // When nothing matches, FirstOrDefault returns null rather than throwing.
                return query.FirstOrDefault<SELLARIOExtensibleObject>();
            }
        }

        #endregion

        #region General

        /// <summary>
        /// Gibt ein byte Array von einem Objekt der tblDLLBinary zurück.
        /// Diese Objekt enthält eine Assembly
        /// </summary>
        /// <param name="dllGUID">Guid wo das Array zurückgegeben werden soll</param>
        public static byte[] GetObjectArray(Guid dllGUID)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                try
                {
                    var query = from item in context.tblDllBinary
                                where item.GUID == dllGUID
                                select item.ByteArr;

                    // Returns the ByteArr column of the first tblDllBinary row with this GUID, or
                    // null when no row has it.
                    return query.FirstOrDefault<byte[]>();
                }
                catch
                {
                    // Any exception while querying also yields null, so a null result does not
                    // tell the caller whether the row is missing or the read failed. Exceptions
                    // from GetContext itself happen before this try and are not caught here.
                    return null;
                }
            }
        }

        /// <summary>
        /// Inserts or updates a row keyed on Namespace, Class and Method within one tenant; name
        /// and description are not part of the key. dt and ExtKey are used only on insert, while an
        /// update changes only title, version, category, type, reference and description. Returns
        /// the re-read object, or null after logging when anything throws.
        /// </summary>
        public static SELLARIOExtensibleObject CreateItem(string name, string description, DateTime dt, string version, 
            string category, string type, Guid referenceGUID, Guid principalGUID, string NameSpace = "", 
            string Class = "", string Method = "", string ExtKey = "")
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                try
                {
                    // Check ob alle kombinierten Namensangaben schon vorhanden sind !
                    var obj = context.tblExtensibleArtifacts.Where(query => 
                        query.Class == Class 
                        && query.Namespace == NameSpace 
                        && query.Method == Method 
                        && query.PrincipalGUID == principalGUID).FirstOrDefault();

                    if (obj == null)
                    {
                        tblExtensibleArtifacts extensibleObject = new tblExtensibleArtifacts();
                        extensibleObject.GUID = Guid.NewGuid();
                        extensibleObject.Name = name;
                        extensibleObject.Version = version;
                        // FileDate is written only here; no method in this class reads it back.
                        extensibleObject.FileDate = dt;
                        extensibleObject.Category = category;
                        extensibleObject.Type = type;
                        extensibleObject.Description = description;
                        extensibleObject.PrincipalGUID = principalGUID;
                        // referenceGUID is a non-nullable Guid, so a new row always gets a
                        // reference value, which is Guid.Empty if the caller passes the default.
                        extensibleObject.DLLReference = referenceGUID;
                        extensibleObject.Namespace = NameSpace;
                        extensibleObject.Class = Class;
                        extensibleObject.Method = Method;
                        // A new artifact always starts active and not allowed on the marketplace.
                        // UpdateItem is the only path in this class that changes either flag
                        // afterwards.
                        extensibleObject.IsActive = true;
                        extensibleObject.IsMarketplace = false;
                        extensibleObject.MPKey = ExtKey;

                        context.tblExtensibleArtifacts.AddObject(extensibleObject);
                        // SaveChanges has to run before GetItem, because GetItem opens a separate
                        // context and sees only rows that have already been saved.
                        context.SaveChanges();
                        // Ends this context before the re-read; the enclosing using block disposes
                        // it again on exit.
                        context.Dispose();
                        return GetItem(extensibleObject.GUID, principalGUID);
                    }
                    else
                    {
                        // Update IS HERE !

                        SELLARIOExtensibleObject item = GetItem(obj.GUID, obj.PrincipalGUID);

                        // The matched row was re-read into an object, so UpdateItem receives its
                        // stored IsActive, IsMarketplaceAllowed and Method values. Only the fields
                        // set here are overwritten, and the row keeps its namespace, class, file
                        // date and MPKey.
                        item.Title = name;
                        item.Version = version;
                        item.Category = category;
                        item.Type = type;
                        item.DllReferenceGUID = referenceGUID;
                        item.Description = description;

                        // UpdateItem opens its own context while this one is still open. Its
                        // result, or null when the row is gone, is returned unchanged.
                        return SELLARIOExtensibleObject.UpdateItem(item);
                    }
                }
                catch (Exception ex)
                {
                    // Only the stack trace is written, to the "errors" text file through
                    // SELLARIOErrorLogging, and the caller gets null. For example, if GetItem
                    // returns null in the update branch, the property assignments throw and
                    // execution ends here.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// The row is looked up by GUID and MandantGUID, so an entry of another tenant is left
        /// unchanged and null is returned.
        /// </summary>
        public static SELLARIOExtensibleObject UpdateItem(SELLARIOExtensibleObject item)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                // There is no try block here, unlike in CreateItem, so exceptions from the context
                // or from SaveChanges reach the caller.
                var obj = context.tblExtensibleArtifacts.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault<tblExtensibleArtifacts>();

                if (obj != null)
                {
                    // Copies name, description, version, category, type, reference and both flags.
                    // This method never changes the stored Namespace, Class, FileDate or MPKey.
                    obj.Name = item.Title;
                    obj.Description = item.Description;
                    obj.Version = item.Version;
                    obj.Category = item.Category;
                    obj.Type = item.Type;
                    obj.DLLReference = item.DllReferenceGUID;

                    obj.IsActive = item.IsActive;
                    obj.IsMarketplace = item.IsMarketplaceAllowed;

                    // Method is written only for this exact Type text, compared case-sensitively.
                    // For any other type the stored Method is kept even if item.Method differs,
                    // and because Namespace and Class are never written, the whole CreateItem key
                    // stays fixed.
                    if (item.Type == "Custom Self Service")
                    {
                        obj.Method = item.Method;
                    }

                    context.SaveChanges();
                    context.Dispose();
                    // The re-read uses a new context, so the returned object reflects what was
                    // saved rather than the item passed in; its Date is again the construction
                    // time.
                    return GetItem(item.GUID, item.MandantGUID);
                }
                else
                {
                    // The entry may be missing, belong to another tenant or have been deleted
                    // between the read and this update; the caller receives null.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
                    return null;
                }
            }
        }


        /// <summary>
        /// The row is found by GUID and principalGUID, so an entry of another tenant is not
        /// deleted and false is returned.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            try
            {
                using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
                {
                    // The lookup requires both the GUID and the tenant. With no match, the using
                    // block ends and execution falls through to the final return.
                    var i = context.tblExtensibleArtifacts.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault<tblExtensibleArtifacts>();

                    if (i != null)
                    {
                        // DeleteObject only marks the row for deletion; the row is removed from
                        // the table when SaveChanges runs.
                        context.DeleteObject(i);
                        context.SaveChanges();
                        context.Dispose();
                        
                        // The re-read opens a new context, so true means the row is really gone
                        // for this tenant.
                        if (GetItem(guid, principalGUID) == null)
                            return true;
                        else
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Uses the same logging as CreateItem. A failure to obtain the context, to delete
                // or to re-read all result in false.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return false;
            }
            // This is reached only when no row of this tenant has the GUID.
            return false;
        }

        /// <summary>
        /// Die Listtemplate erstellen, definiert das aussehen der Datanzeige im Quarevel Center UI
        /// Custom Control
        /// </summary>
        public static string GetListTemplateCustomControl()
        {
            // Returns the XAML for a DataTemplate as a verbatim string with single-quoted
            // attributes, so the C# literal needs no escaping. The four-column grid puts Title
            // across the first row, Namespace and Class as label/value pairs on the left, and
            // Type, Version and Date on the right; the bindings resolve against this class's
            // property names.
            string template = string.Empty;

            template = @"<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='0' Grid.ColumnSpan='2' Text='' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='Namespace' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Namespace}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='2' Text='Class' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding Class}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='1' Text='Type' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='1' Text='{Binding Type}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='2' Text='Version' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='2' Text='{Binding Version}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='3' Text='Date' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='3' Text='{Binding Date}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";

            return template;
        }


        /// <summary>
        /// Die Listtemplate erstellen, definiert das aussehen der Datanzeige im Quarevel Center UI
        /// </summary>
        public static string GetListTemplateCustomEvent()
        {
            // The markup is the same as the string GetListTemplateCustomControl returns, so a
            // layout change has to be made in both.
            string template = string.Empty;

            template = @"<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='0' Grid.ColumnSpan='2' Text='' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='Namespace' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Namespace}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='2' Text='Class' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding Class}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='1' Text='Type' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='1' Text='{Binding Type}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='2' Text='Version' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='2' Text='{Binding Version}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='3' Text='Date' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='3' Text='{Binding Date}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";

            return template;
        }


        /// <summary>
        /// Die RelatedListtemplate erstellen, definiert das aussehen der Datenanzeige im Quarevel Center UI, im Reiter Events
        /// Custom Control
        /// </summary>
        public static string GetRelatedListTemplateCustomControl()
        {
            // Unlike the list templates, this one shows only Title, Namespace, Class and Type,
            // with the labels and values in the two left columns on rows one to three; Version and
            // Date are not bound.
            string template = string.Empty;

            template = @"<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='0' Grid.ColumnSpan='2' Text='' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='Namespace' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Namespace}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='2' Text='Class' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding Class}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='3' Text='Type' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='3' Text='{Binding Type}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";

            return template;
        }

        /// <summary>
        /// Die RelatedListtemplate erstellen, definiert das aussehen der Datanzeige im Quarevel Center UI, im Reiter Events
        /// Custom Self Service
        /// </summary>
        public static string GetRelatedListTemplateCustomEvent()
        {
            // The string equals the one returned by GetRelatedListTemplateCustomControl, so both
            // have to be edited together to keep the two related lists alike.
            string template = string.Empty;

            template = @"<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='0' Grid.ColumnSpan='2' Text='' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='Namespace' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Namespace}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='2' Text='Class' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding Class}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='3' Text='Type' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='3' Text='{Binding Type}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";

            return template;
        }
        #endregion

        #endregion
    }
}
