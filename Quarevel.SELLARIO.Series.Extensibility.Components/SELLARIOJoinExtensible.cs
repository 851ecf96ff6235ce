/*
 * Reads active extensibility artifacts for a principal from the extensible database and pairs each
 * with its placement records from the farm database. Most queries also pair it with assembly bytes
 * from the shared SELLARIOExtensibleInstance.ME.Binaries collection. Each static query opens both
 * contexts, filters each table into a list with ToList, and then joins the lists in memory, so the
 * rows are built from loaded data rather than from open queries. A row appears only when an
 * artifact has a matching reference, and also a matching binary where the query joins one. An
 * artifact with several matching references yields one row per reference, and all results are
 * sorted by Title. GetListTemplate supplies a XAML DataTemplate string whose bindings name
 * properties of these rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// One flattened result row that holds artifact fields, placement fields and, for most queries,
    /// the assembly bytes. GUID, Title and Description are assigned by the queries but are not
    /// declared in this class.
    /// </summary>
    public class SELLARIOJoinExtensible : SELLARIOBaseObject, IPrincipal
    {
        public string FullFileName
        {
            get { return _FullFileName; }
            set { _FullFileName = value; }
        }
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }
        /// <summary>
        /// Nullable, and copied as is from the artifact's DLLReference column. The queries that
        /// join binaries use that same column as the join key.
        /// </summary>
        public Guid? DllReferenceGUID
        {
            get { return _DllReferenceGUID; }
            set { _DllReferenceGUID = value; }
        }
        public string Namespace
        {
            get { return _Namespace; }
            set { _Namespace = value; }
        }
        public string Class
        {
            get { return _Class; }
            set { _Class = value; }
        }
        public string Method
        {
            get { return _Method; }
            set { _Method = value; }
        }
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public Guid ReferenceGUID
        {
            get { return _ReferenceGUID; }
            set { _ReferenceGUID = value; }
        }
        public Guid AppConfigGUID
        {
            get { return _AppConfigGUID; }
            set { _AppConfigGUID = value; }
        }
        public string ExtensibleControlTypeValue
        {
            get { return _ExtensibleControlTypeValue; }
            set { _ExtensibleControlTypeValue = value; }
        }
        /// <summary>
        /// The getter converts ExtensibleControlTypeValue through SeriesHelper.GetExtensibilityType
        /// on every read, so the value returned follows the string property.
        /// </summary>
        public SeriesExtensibleControl ExtensibleControlType
        {
            get { return SeriesHelper.GetExtensibilityType(ExtensibleControlTypeValue); }
            set { _ExtensibleControl = value; }
        }
        public string ExtensibleEventValue
        {
            get { return _ExtensibleEventValue; }
            set { _ExtensibleEventValue = value; }
        }
        /// <summary>
        /// The getter parses ExtensibleEventValue through
        /// SeriesHelper.GetExtensibilityFormEventType on every read, so the result follows that
        /// string.
        /// </summary>
        public SeriesExtensibleFormEvent ExtensibleEventType
        {
            get { return SeriesHelper.GetExtensibilityFormEventType(ExtensibleEventValue); }
            set { _ExtensibleEvent = value; }
        }
        /// <summary>
        /// Defaults to the moment the instance is created. None of the queries below assign it, so
        /// their rows carry roughly the time of the query.
        /// </summary>
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// Raw assembly bytes taken from the shared binaries collection. Left null by
        /// GetItemsByMatchcodeWithoutBinary.
        /// </summary>
        public byte[] Binary 
        {
            get { return _binary; }
            set { _binary = value; }
        }

        private string _FullFileName;
        private string _FileName;
        private Guid _MandantGUID;
        private Guid? _DllReferenceGUID;
        /// <summary>
        /// These string fields start empty rather than null, so an unset row reports an empty
        /// string. By contrast, _FullFileName, _FileName and _binary start null.
        /// </summary>
        private string _Namespace = string.Empty;
        private string _Class = string.Empty;
        private string _Method = string.Empty;
        private string _Category = string.Empty;
        private string _Type = string.Empty;
        private Guid _ReferenceGUID;
        private Guid _AppConfigGUID;
        private string _ExtensibleControlTypeValue = string.Empty;
        /// <summary>
        /// NULL is the enum member used as the starting value for both enum-backed fields.
        /// </summary>
        private SeriesExtensibleControl _ExtensibleControl = SeriesExtensibleControl.NULL;
        private string _ExtensibleEventValue = string.Empty;
        private SeriesExtensibleFormEvent _ExtensibleEvent = SeriesExtensibleFormEvent.NULL;
        private DateTime _Date = DateTime.Now;
        private string _Version = string.Empty;
        private byte[] _binary;

        /// <summary>
        /// Returns active artifacts of the principal that have a placement matching both the given
        /// app config and the reference GUID, and a loaded binary. ExtensibleControlTypeValue and
        /// ExtensibleEventValue both receive the reference's Title, so both derived enum properties
        /// are parsed from the same string.
        /// </summary>
        public static List<SELLARIOJoinExtensible> GetItemsByMatchcode(Guid principalGUID, string controlType, Guid appConfigGUID, Guid refGUID)
        {
            // Both contexts come from factory calls and are disposed when the using block ends.
            // Each table query is turned into a list with ToList, and the joined result is turned
            // into a list before the return.
            using (sellario6extensibleEntities ctx = SELLARIOExtensibleDataContext.GetContext())
            using (sellario6farmEntities ctxF = SELLARIOFarmContext.GetContext())
            {
                // If either factory returns null, the code skips to the final return, so callers
                // get an empty list rather than null.
                if ( ctx != null && ctxF != null )
                {
                    // The filter runs in the database, so only IsActive artifacts of this
                    // principal are loaded.
                    var _articles = ctx.tblExtensibleArtifacts.Where(_query_art => _query_art.PrincipalGUID == principalGUID && _query_art.IsActive == true).ToList();
                    // Placements must match principal, app config and reference GUID all at once.
                    var _referens = ctxF.tblExtensibleReference.Where(_query_ref => _query_ref.PrincipalGUID == principalGUID && _query_ref.AppConfigGUID == appConfigGUID && _query_ref.ReferenceGUID == refGUID).ToList();

                    // Inner joins in memory: an artifact is dropped if its DLLReference matches no
                    // GUID in the shared Binaries collection, or if no loaded reference points at
                    // it. Example: artifact A with references R1 and R2 and one binary yields two
                    // rows. Both rows carry A's Title and bytes, and they differ in ReferenceGUID
                    // and in the values taken from the reference.
                    var result = from art in _articles
                                 join bina in SELLARIOExtensibleInstance.ME.Binaries.AsEnumerable() on art.DLLReference equals bina.GUID
                                 join refs in _referens on art.GUID equals refs.ExtensibleObjectGUID
                                 select new SELLARIOJoinExtensible
                                 {
                                     // Artifact columns are copied first, then placement columns.
                                     // Each assignment replaces the field default, so a null
                                     // column value replaces the empty-string default.
                                     GUID = art.GUID,
                                     Title = art.Name,
                                     Description = art.Description,
                                     MandantGUID = art.PrincipalGUID,
                                     DllReferenceGUID = art.DLLReference,
                                     Namespace = art.Namespace,
                                     Class = art.Class,
                                     Method = art.Method,
                                     ReferenceGUID = refs.ReferenceGUID,
                                     AppConfigGUID = refs.AppConfigGUID,
                                     Binary = bina.ByteArr,
                                     Type = refs.ExtControlType,
                                     ExtensibleControlTypeValue = refs.Title,
                                     ExtensibleEventValue = refs.Title
                                 };

                    // Sorted by Title, which is the artifact's Name. OrderBy is stable, so rows
                    // with equal titles keep their join order.
                    return result.OrderBy(item => item.Title).ToList();
                }
            }

            // Reached only when a context could not be obtained.
            return new List<SELLARIOJoinExtensible>();
        }
        /// <summary>
        /// Works like GetItemsByMatchcode but is limited to artifacts and references typed "Custom
        /// App". ExtensibleControlTypeValue comes from the reference's ControlPlace, and
        /// ExtensibleEventValue keeps its empty default.
        /// </summary>
        public static List<SELLARIOJoinExtensible> GetCustomApps(Guid principalGUID, Guid appConfigGUID)
        {
            using (sellario6extensibleEntities ctx = SELLARIOExtensibleDataContext.GetContext())
            using (sellario6farmEntities ctxF = SELLARIOFarmContext.GetContext())
            {
                if (ctx != null && ctxF != null)
                {
                    // Both Type and IsActive are required, so an inactive Custom App never appears
                    // even if a reference to it exists.
                    var _articles = ctx.tblExtensibleArtifacts.Where(_query_art => _query_art.PrincipalGUID == principalGUID && (_query_art.Type == "Custom App" && _query_art.IsActive == true)).ToList();
                    // The same appConfigGUID is matched against both AppConfigGUID and
                    // ReferenceGUID. Only placements attached directly to the app configuration
                    // are returned.
                    var _referens = ctxF.tblExtensibleReference.Where(_query_ref => _query_ref.PrincipalGUID == principalGUID && _query_ref.AppConfigGUID == appConfigGUID && (_query_ref.ExtControlType == "Custom App" && _query_ref.ReferenceGUID == appConfigGUID)).ToList();

                    // References are joined before binaries here. Both are inner joins, so the
                    // same rows come out as with the other order, and only the order among equal
                    // titles can differ.
                    var result = from art in _articles
                                 join refs in _referens on art.GUID equals refs.ExtensibleObjectGUID
                                 join bina in SELLARIOExtensibleInstance.ME.Binaries.AsEnumerable() on art.DLLReference equals bina.GUID
                                 select new SELLARIOJoinExtensible
                                 {
                                     GUID = art.GUID,
                                     Title = art.Name,
                                     Description = art.Description,
                                     MandantGUID = art.PrincipalGUID,
                                     DllReferenceGUID = art.DLLReference,
                                     Namespace = art.Namespace,
                                     Class = art.Class,
                                     Method = art.Method,
                                     ReferenceGUID = refs.ReferenceGUID,
                                     AppConfigGUID = refs.AppConfigGUID,
                                     Binary = bina.ByteArr,
                                     Type = refs.ExtControlType,
                                     ExtensibleControlTypeValue = refs.ControlPlace
                                 };

                    return result.OrderBy(item => item.Title).ToList();
                }
            }

            return new List<SELLARIOJoinExtensible>();
        }
        /// <summary>
        /// Same shape as GetCustomApps, but for "Custom Control" entries. Type is read from the
        /// artifact rather than the reference, and both are filtered to "Custom Control", so the
        /// value is the same.
        /// </summary>
        public static List<SELLARIOJoinExtensible> GetCustomControls(Guid principalGUID, Guid appConfigGUID)
        {
            using (sellario6extensibleEntities ctx = SELLARIOExtensibleDataContext.GetContext())
            using (sellario6farmEntities ctxF = SELLARIOFarmContext.GetContext())
            {
                if (ctx != null && ctxF != null)
                {
                    var _articles = ctx.tblExtensibleArtifacts.Where(_query_art => _query_art.PrincipalGUID == principalGUID && (_query_art.Type == "Custom Control" && _query_art.IsActive == true)).ToList();
                    var _referens = ctxF.tblExtensibleReference.Where(_query_ref => _query_ref.PrincipalGUID == principalGUID && _query_ref.AppConfigGUID == appConfigGUID && (_query_ref.ExtControlType == "Custom Control" && _query_ref.ReferenceGUID == appConfigGUID)).ToList();

                    var result = from art in _articles
                                 join refs in _referens on art.GUID equals refs.ExtensibleObjectGUID
                                 join bina in SELLARIOExtensibleInstance.ME.Binaries.AsEnumerable() on art.DLLReference equals bina.GUID
                                 select new SELLARIOJoinExtensible
                                 {
                                     GUID = art.GUID,
                                     Title = art.Name,
                                     Description = art.Description,
                                     MandantGUID = art.PrincipalGUID,
                                     DllReferenceGUID = art.DLLReference,
                                     Namespace = art.Namespace,
                                     Class = art.Class,
                                     Method = art.Method,
                                     ReferenceGUID = refs.ReferenceGUID,
                                     AppConfigGUID = refs.AppConfigGUID,
                                     Binary = bina.ByteArr,
                                     Type = art.Type,
                                     ExtensibleControlTypeValue = refs.ControlPlace
                                 };

                    return result.OrderBy(item => item.Title).ToList();
                }
            }

            return new List<SELLARIOJoinExtensible>();
        }
        /// <summary>
        /// Returns "Custom Event" artifacts joined with references that point at the app
        /// configuration and with their binaries. Unlike the app and control queries, references
        /// are not filtered by ExtControlType, so the artifact's Type alone decides the kind of
        /// row. ExtensibleControlTypeValue repeats the reference's ExtControlType.
        /// </summary>
        public static List<SELLARIOJoinExtensible> GetCustomEvents(Guid principalGUID,Guid appConfigGUID)
        {
            using (sellario6extensibleEntities ctx = SELLARIOExtensibleDataContext.GetContext())
            using (sellario6farmEntities ctxF = SELLARIOFarmContext.GetContext())
            {
                if (ctx != null && ctxF != null)
                {
                    var _articles = ctx.tblExtensibleArtifacts.Where(_query_art => _query_art.PrincipalGUID == principalGUID && (_query_art.Type == "Custom Event" && _query_art.IsActive == true)).ToList();
                    var _referens = ctxF.tblExtensibleReference.Where(_query_ref => _query_ref.PrincipalGUID == principalGUID && _query_ref.AppConfigGUID == appConfigGUID && _query_ref.ReferenceGUID == appConfigGUID).ToList();

                    var result = from art in _articles
                                 join refs in _referens on art.GUID equals refs.ExtensibleObjectGUID
                                 join bina in SELLARIOExtensibleInstance.ME.Binaries.AsEnumerable() on art.DLLReference equals bina.GUID
                                 select new SELLARIOJoinExtensible
                                 {
                                     GUID = art.GUID,
                                     Title = art.Name,
                                     Description = art.Description,
                                     MandantGUID = art.PrincipalGUID,
                                     DllReferenceGUID = art.DLLReference,
                                     Namespace = art.Namespace,
                                     Class = art.Class,
                                     Method = art.Method,
                                     ReferenceGUID = refs.ReferenceGUID,
                                     AppConfigGUID = refs.AppConfigGUID,
                                     Binary = bina.ByteArr,
                                     Type = refs.ExtControlType,
                                     ExtensibleControlTypeValue = refs.ExtControlType
                                 };

                    return result.OrderBy(item => item.Title).ToList();
                }
            }

            return new List<SELLARIOJoinExtensible>();
        }
        /// <summary>
        /// Skips the shared Binaries collection, so Binary stays null and an artifact needs only an
        /// active record of the given type and a matching reference. The reference filter has no
        /// AppConfigGUID condition, so placements from every app config of the principal that carry
        /// this ReferenceGUID are joined. Each such placement yields its own row.
        /// </summary>
        public static List<SELLARIOJoinExtensible> GetItemsByMatchcodeWithoutBinary(Guid principalGUID, string controlType, Guid refGUID)
        {
            using (sellario6extensibleEntities ctx = SELLARIOExtensibleDataContext.GetContext())
            using (sellario6farmEntities ctxF = SELLARIOFarmContext.GetContext())
            {
                if (ctx != null && ctxF != null)
                {
                    // Here controlType is compared with the artifact's Type inside the database
                    // query.
                    var _articles = ctx.tblExtensibleArtifacts.Where(_query_art => _query_art.PrincipalGUID == principalGUID && _query_art.Type == controlType && _query_art.IsActive == true).ToList();
                    var _referens = ctxF.tblExtensibleReference.Where(_query_ref => _query_ref.PrincipalGUID == principalGUID && _query_ref.ReferenceGUID == refGUID).ToList();

                    // Without the binary join, an artifact whose DLLReference matches no loaded
                    // binary still produces rows.
                    var result = from art in _articles
                                 join refs in _referens on art.GUID equals refs.ExtensibleObjectGUID
                                 select new SELLARIOJoinExtensible
                                 {
                                     GUID = art.GUID,
                                     Title = art.Name,
                                     Description = art.Description,
                                     MandantGUID = art.PrincipalGUID,
                                     DllReferenceGUID = art.DLLReference,
                                     ReferenceGUID = refs.ReferenceGUID,
                                     AppConfigGUID = refs.AppConfigGUID,
                                     Namespace = art.Namespace,
                                     Class = art.Class,
                                     Method = art.Method,
                                     Type = refs.ExtControlType
                                 };

                    return result.OrderBy(item => item.Title).ToList();
                }
            }

            return new List<SELLARIOJoinExtensible>();
        }
        /// <summary>
        /// Returns XAML markup for one list item as a plain string, not as a template object.
        /// </summary>
        public static string GetListTemplate()
        {
            string usedTemplate = string.Empty;

            // Four auto-height rows and four columns that alternate label and value. Bindings
            // resolve against each item, so Title, Namespace, Class, Type, Version and Date must
            // stay readable properties of the bound rows. The queries never set Version, so it
            // shows empty for their rows, and Date shows each row's creation time.
            usedTemplate = "<DataTemplate>" +
                           "<Border BorderBrush='#fff' BorderThickness='0,0,0,1' >" +
                               "<Grid>" +
                                "<Grid.RowDefinitions>" +
                                    "<RowDefinition Height='Auto'/>" +
                                    "<RowDefinition Height='Auto'/>" +
                                    "<RowDefinition Height='Auto'/>" +
                                    "<RowDefinition Height='Auto'/>" +
                                "</Grid.RowDefinitions>" +
                                "<Grid.ColumnDefinitions>" +
                                    "<ColumnDefinition Width='Auto'/>" +
                                    "<ColumnDefinition Width='*'/>" +
                                    "<ColumnDefinition Width='Auto'/>" +
                                    "<ColumnDefinition Width='*'/>" +
                                "</Grid.ColumnDefinitions>" +

                                "<TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='2' Grid.Row='0' Grid.ColumnSpan='2' Text='' Margin='3' TextTrimming='CharacterEllipsis' />" +

                                "<TextBlock Grid.Column='0' Grid.Row='1' Text='Namespace' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Namespace}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='2' Grid.Row='1' Text='Class' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='3' Grid.Row='1' Text='{Binding Class}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                                "" +
                                "<TextBlock Grid.Column='0' Grid.Row='2' Text='Type' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding Type}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='2' Grid.Row='2' Text='Version' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='3' Grid.Row='2' Text='{Binding Version}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                                "" +
                                "<TextBlock Grid.Column='0' Grid.Row='3' Text='Date' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='1' Grid.Row='3' Text='{Binding Date}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='2' Grid.Row='3' Text='...' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='3' Grid.Row='3' Text='...' Margin='3' TextTrimming='CharacterEllipsis' />" +
                            "</Grid>" +
                            "</Border>" +
                           "</DataTemplate>";
            // A new string is assembled on every call, and no state is kept between calls.
            return usedTemplate;
        }
    }
}
