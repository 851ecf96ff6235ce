/*
 * Reads, creates and deletes rows of the tblExtensibleReference table through the entity context
 * from SELLARIOFarmContext.GetContext(), and exposes each row as an MBSv6Extension object. The two
 * read methods filter by principal and reference GUIDs, optionally also by app config GUID. They
 * project each matching row into a new MBSv6Extension and return the results sorted by Title, or
 * an empty list when no context is available. Create and delete first look up a row by a
 * combination of key columns, so creation skips rows that already exist and deletion does nothing
 * when nothing matches. Exceptions are caught and their stack traces written through
 * SELLARIOErrorLogging instead of being rethrown. It also supplies a XAML DataTemplate string for
 * showing items in a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quarevel.SELLARIO.General.Infrastructure;
using System.Data.Objects.DataClasses;
using System.Data.Objects;
using System.Windows.Data;
using System.Windows.Documents;
namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public class MBSv6Extension : SELLARIOBaseObject, IPrincipal
    {



        /// <summary>
        /// Filled from the PrincipalGUID column by the read methods and used as the principal key.
        /// </summary>
        private Guid _MandantGUID;
        private string _ControlTypeValue = "NULL";
        /// <summary>
        /// Only the ControlType setter writes this field, and the getter reads ControlTypeValue
        /// instead, so assigning ControlType does not change what ControlType returns; set
        /// ControlTypeValue to change it.
        /// </summary>
        private SeriesExtensibleControl _ControlType = SeriesExtensibleControl.NULL;
        private Guid _ReferenceGUID;
        private Guid _ExtensibleObjectGUID;
        private Guid _AppConfigGUID;
        /// <summary>
        /// Filled from the ControlPlace column; it stays empty only for objects built in code,
        /// because a null ControlPlace is copied in as null.
        /// </summary>
        private string _ControlPosition = string.Empty;












        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }
        public string ControlTypeValue
        {
            get { return _ControlTypeValue; }
            set { _ControlTypeValue = value; }
        }

        public SeriesExtensibleControl ControlType
        {
            get
            {
                try
                {

                    // The getter always parses ControlTypeValue case-insensitively, so the enum is
                    // derived from the stored text rather than kept in a field; any name the enum
                    // does not define, or a null or empty value, makes Enum.Parse throw and the
                    // catch returns NULL. For example, "NULL" and "null" both parse to NULL.
                    return (SeriesExtensibleControl)Enum.Parse(typeof(SeriesExtensibleControl), ControlTypeValue, true);
                }
                catch { return SeriesExtensibleControl.NULL; }
            }
            set
            {
                _ControlType = value;
            }
        }

        public Guid ReferenceGUID
        {
            get { return _ReferenceGUID; }
            set { _ReferenceGUID = value; }
        }
        public Guid ExtensibleObjectGUID
        {
            get { return _ExtensibleObjectGUID; }
            set { _ExtensibleObjectGUID = value; }
        }

        public Guid AppConfigGUID
        {
            get { return _AppConfigGUID; }
            set { _AppConfigGUID = value; }
        }

        public string ControlPosition
        {
            get { return _ControlPosition; }
            set { _ControlPosition = value; }
        }


        /// <summary>
        /// The returned value is a LINQ to Entities query that has not run yet, so the database is
        /// read only when the caller enumerates it, and the context must still be usable at that
        /// point.
        /// </summary>
        public static IEnumerable<MBSv6Extension> GetItemsByReference(Guid principalGUID, Guid referenceGUID)
        {

            sellario6farmEntities context;
            IQueryable<MBSv6Extension> Query;
            context = SELLARIOFarmContext.GetContext();
            if (context != null)
            {
                // Each row becomes a new MBSv6Extension, with ExtControlType copied into
                // ControlTypeValue so that the ControlType getter parses it, and ControlPlace
                // copied into ControlPosition.
                Query = context.tblExtensibleReference.Where(query => ((query.PrincipalGUID == principalGUID) && (query.ReferenceGUID == referenceGUID)))
                    .Select(query => new MBSv6Extension
                    {
                        GUID = query.GUID,
                        MandantGUID = query.PrincipalGUID,
                        Title = query.Title,
                        ReferenceGUID = query.ReferenceGUID,
                        ExtensibleObjectGUID = query.ExtensibleObjectGUID,
                        ControlTypeValue = query.ExtControlType,
                        AppConfigGUID = query.AppConfigGUID,
                        ControlPosition = query.ControlPlace
                    });

                return Query.OrderBy(item => item.Title);

            }
            // An empty list instead of null lets callers enumerate the result without checking for
            // a missing context.
            return new List<MBSv6Extension>();


        }

        /// <summary>
        /// Same query and projection as the two-argument overload, but a row must also match
        /// appConfigGUID, which narrows the result to one app configuration.
        /// </summary>
        public static IEnumerable<MBSv6Extension> GetItemsByReference(Guid principalGUID, Guid referenceGUID, Guid appConfigGUID)
        {

            sellario6farmEntities context;
            IQueryable<MBSv6Extension> Query;
            context = SELLARIOFarmContext.GetContext();
            if (context != null)
            {
                Query = context.tblExtensibleReference.Where(query => ((query.PrincipalGUID == principalGUID) && (query.ReferenceGUID == referenceGUID) && (query.AppConfigGUID == appConfigGUID)))
      .Select(query => new MBSv6Extension
      {
          GUID = query.GUID,
          MandantGUID = query.PrincipalGUID,
          Title = query.Title,
          ReferenceGUID = query.ReferenceGUID,
          ExtensibleObjectGUID = query.ExtensibleObjectGUID,
          ControlTypeValue = query.ExtControlType,
          AppConfigGUID = query.AppConfigGUID,
          ControlPosition = query.ControlPlace
      });

                return Query.OrderBy(item => item.Title);

            }
            return new List<MBSv6Extension>();


        }

        /// <summary>
        /// Returns true only after a new row has been saved. A row counts as a duplicate when its
        /// extensible object, principal, control type, reference and app config values all match,
        /// while title and controlPosition are not compared. For example, a second call with the
        /// same five values but a different title returns false and adds nothing.
        /// </summary>
        public static bool CreateItem(string title, string controltype, Guid principalGUID, Guid referenceGUID, Guid extensibleObjectGUID, Guid appConfigGUID, string controlPosition = null)
        {

            sellario6farmEntities context;
            tblExtensibleReference existing;

            try
            {
                // If GetContext returns null, the query on the next line throws
                // NullReferenceException, which the catch turns into a logged stack trace and a
                // false result.
                context = SELLARIOFarmContext.GetContext();
                existing = context.tblExtensibleReference.Where(query => ((query.ExtensibleObjectGUID == extensibleObjectGUID) && (query.PrincipalGUID == principalGUID) && (query.ExtControlType == controltype) && (query.ReferenceGUID == referenceGUID) && (query.AppConfigGUID == appConfigGUID)))
                .FirstOrDefault();

                if (existing == null)
                {
                    tblExtensibleReference item = new tblExtensibleReference();
                    // Each row gets a fresh GUID here, so the primary key never comes from the
                    // caller.
                    item.GUID = Guid.NewGuid();
                    item.Title = title;
                    item.ExtControlType = controltype;
                    item.PrincipalGUID = principalGUID;
                    item.ReferenceGUID = referenceGUID;
                    item.ExtensibleObjectGUID = extensibleObjectGUID;
                    item.AppConfigGUID = appConfigGUID;
                    // controlPosition defaults to null and is stored unchanged, so rows created
                    // without it have a null ControlPlace.
                    item.ControlPlace = controlPosition;

                    context.tblExtensibleReference.AddObject(item);
                    context.SaveChanges();
                    context.Dispose();
                    return true;
                }
                // The duplicate case is logged with a fixed message and reported only through the
                // false return value.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                return false;




            }
            catch (Exception ex)
            {
                // Only the stack trace is written, not the exception message, and the caller sees
                // just false.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return false;
            }



        }

        /// <summary>
        /// Matches on the four GUIDs only. If several rows share them and differ in control type,
        /// FirstOrDefault picks one and each call deletes at most one row. Failures are logged and
        /// swallowed, so the caller cannot tell whether a row was removed.
        /// </summary>
        public static void DeleteItem(Guid principalGUID, Guid referenceGUID, Guid extensibleObjectGUID, Guid appConfigGUID)
        {


            sellario6farmEntities context;
            tblExtensibleReference existing;

            try
            {
                context = SELLARIOFarmContext.GetContext();
                existing = context.tblExtensibleReference.Where(query => ((query.ExtensibleObjectGUID == extensibleObjectGUID) && (query.PrincipalGUID == principalGUID) && (query.ReferenceGUID == referenceGUID) && (query.AppConfigGUID == appConfigGUID)))
                .FirstOrDefault();

                if (existing != null)
                {

                    context.DeleteObject(existing);
                    context.SaveChanges();
                    context.Dispose();

                }
            }

            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }
        }







        /// <summary>
        /// The extra argument is compared with the ExtControlType column, not ControlPlace, so pass
        /// the control type text here to select one row among those that share the four GUIDs.
        /// </summary>
        public static void DeleteItem(Guid principalGUID, Guid referenceGUID, Guid extensibleObjectGUID, Guid appConfigGUID, string controlPosition)
        {


            sellario6farmEntities context;
            tblExtensibleReference existing;

            try
            {
                context = SELLARIOFarmContext.GetContext();
                existing = context.tblExtensibleReference.Where(query => ((query.ExtensibleObjectGUID == extensibleObjectGUID) && (query.PrincipalGUID == principalGUID) && (query.ReferenceGUID == referenceGUID) && (query.AppConfigGUID == appConfigGUID) && (query.ExtControlType == controlPosition)))
                .FirstOrDefault();

                if (existing != null)
                {

                    context.DeleteObject(existing);
                    context.SaveChanges();
                    context.Dispose();

                }
            }

            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }
        }


        /// <summary>
        /// Returns the item template as raw XAML text. It is a four-by-four grid inside a bordered
        /// box: the bold Title fills the left half of the first row, and the rows below hold label
        /// and value pairs in alternating columns.
        /// </summary>
        public static string GetListTemplate()
        {
            string template = string.Empty;

            // The {Binding ...} paths are resolved against each list item's data context when the
            // template is applied. A name that the bound item does not expose shows up as an empty
            // text block rather than an error.
            template = "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,1' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='0' Grid.ColumnSpan='2' Text='' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='Namespace' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Namespace}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='1' Text='Class' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='1' Text='{Binding Class}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='2' Text='Type' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding Type}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='2' Text='Version' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='2' Text='{Binding Version}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='3' Text='Date' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='3' Text='{Binding Date}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='3' Text='...' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='3' Grid.Row='3' Text='...' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";


            return template;

        }
    }
}
