/*
 * Maps rows of the process instance table to plain objects and offers static operations to read,
 * create, update, delete and finish instances, plus a WPF data template for showing one. Each
 * static method opens its own context from MBSv6ProcessContext, queries tblProcessInstances with
 * LINQ to Entities and copies the row fields into a new MBSv6BusinessProcessInstance, so callers
 * never hold entity objects. Create, update and finish save the row and then reload it through
 * GetItem, so they return what was stored. Delete reloads the row to confirm it is gone. Create
 * and delete catch exceptions, log them and report failure as null or false, while update and
 * finish log only the not-found case.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;

using Quarevel.SELLARIO.General.Infrastructure;
using System.Data.Objects;

namespace Quarevel.SELLARIO.v6.Process.Services
{
    /// <summary>
    /// this dataobject class is connected to the tblProcessInstance table.
    /// </summary>
    public class MBSv6BusinessProcessInstance : SELLARIOBaseObject, IPrincipal
    {


        #region propertys

        /// <summary>
        /// Filled from the PrincipalGUID column. UpdateItem uses it as the principal filter, so an
        /// item whose MandantGUID differs from the stored row is treated as not found.
        /// </summary>
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        private Guid _UserGUID;
        public Guid UserGUID
        {
            get { return _UserGUID; }
            set { _UserGUID = value; }
        }

        private Guid _ProcessGUID;
        public Guid ProcessGUID
        {
            get { return _ProcessGUID; }
            set { _ProcessGUID = value; }
        }

        /// <summary>
        /// Set to DateTime.Now, the local time, when CreateItem inserts the row, and never written
        /// by UpdateItem.
        /// </summary>
        private DateTime _Start;
        public DateTime Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        /// <summary>
        /// Stays null until FininshInstance stamps it or UpdateItem copies a value from the item.
        /// </summary>
        private DateTime? _End;
        public DateTime? End
        {
            get { return _End; }
            set { _End = value; }
        }

        /// <summary>
        /// Name of the linked business process. Only GetAllItems fills it through its join; GetItem
        /// leaves it null, so results from CreateItem, UpdateItem and FininshInstance carry no
        /// process name.
        /// </summary>
        private String _Process;
        public String Process
        {
            get { return _Process; }
            set { _Process = value; }
        }

        private Boolean? _IsDone;
        public Boolean? IsDone
        {
            get { return _IsDone; }
            set { _IsDone = value; }
        }

        #endregion
        #region crud methods

        /// <summary>
        /// Methode holt alle Items und gibt diese als Liste zurück.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<MBSv6BusinessProcessInstance> GetAllItems(Guid principalGUID, Guid userGUID)
        {

            // GetContext may return null. The check below then falls through to an empty list
            // instead of throwing.
            using (sellario6processEntities hContext = MBSv6ProcessContext.GetContext())
            {
                if (hContext != null)
                {

                    // The inner join drops any instance whose ProcessGUID matches no business
                    // process row, so GetAllItems can return fewer rows than the table holds for
                    // this principal and user.
                    var vQuery = from query in hContext.tblProcessInstances
                                 join cProcess in hContext.tblBusinessProcesses
                                 on query.ProcessGUID equals cProcess.GUID
                                 where query.PrincipalGUID == principalGUID && query.UserGUID == userGUID
                                 select new MBSv6BusinessProcessInstance
                                 {
                                     GUID = query.GUID,
                                     Title = query.Name,
                                     Description = query.Description,
                                     MandantGUID = query.PrincipalGUID,
                                     UserGUID = query.UserGUID,
                                     ProcessGUID = query.ProcessGUID,
                                     Start = query.StartPoint,
                                     End = query.EndPoint,
                                     Process = cProcess.Name,
                                     IsDone = query.IsDone
                                 };

                    // ToList runs the query while the context is still open. A deferred enumerable
                    // would only be read after the using block had disposed the context. Sorting
                    // by Title sorts by the Name column.
                    IEnumerable<MBSv6BusinessProcessInstance> vAnswer =
                        (from item in vQuery
                         orderby item.Title
                         select item).ToList();
                    return vAnswer;
                }
                return new List<MBSv6BusinessProcessInstance>();
            }
        }

        /// <summary>
        /// Methode holt ein einzelnes Item aufgrund der GUID und gibt diesen zurück.
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static MBSv6BusinessProcessInstance GetItem(Guid guid)
        {
            // Filters on GUID alone, with no principal check. It returns null both when no context
            // is available and when FirstOrDefault finds no row.
            using (sellario6processEntities hContext = MBSv6ProcessContext.GetContext())
            {
                if (hContext != null)
                {

                    MBSv6BusinessProcessInstance vAnswer = (from query in hContext.tblProcessInstances
                                                            where query.GUID == guid
                                                            select new MBSv6BusinessProcessInstance
                                                            {
                                                                GUID = query.GUID,
                                                                Title = query.Name,
                                                                Description = query.Description,
                                                                MandantGUID = query.PrincipalGUID,
                                                                UserGUID = query.UserGUID,
                                                                ProcessGUID = query.ProcessGUID,
                                                                Start = query.StartPoint,
                                                                End = query.EndPoint,
                                                                IsDone = query.IsDone
                                                            }).FirstOrDefault();
                    return vAnswer;
                }
                return null;
            }
        }

        /// <summary>
        /// Methode erstellt ein neues Item und ruft danach die GetItem Methode auf.
        /// </summary>
        /// <returns></returns>
        public static MBSv6BusinessProcessInstance CreateItem(String name, String description, Guid processGUID, Guid principalGUID, Guid userGUID)
        {

            try
            {
                using (sellario6processEntities hContext = MBSv6ProcessContext.GetContext())
                {
                    // Duplicates are detected by Name within one principal, whatever the user or
                    // process. For example, a second "Order 1" for the same principal is rejected
                    // even with a different processGUID.
                    var query = hContext.tblProcessInstances.Where(p => p.Name == name && p.PrincipalGUID == principalGUID).FirstOrDefault();

                    //check if item already exist
                    if (query == null)
                    {
                        //create new instance record
                        tblProcessInstance vPreNewItem = new tblProcessInstance();
                        // The GUID is generated here rather than by the database, so it is known
                        // after SaveChanges and can be used for the reload.
                        vPreNewItem.GUID = Guid.NewGuid();
                        vPreNewItem.Name = name;
                        vPreNewItem.Description = description;
                        vPreNewItem.PrincipalGUID = principalGUID;
                        vPreNewItem.UserGUID = userGUID;
                        vPreNewItem.ProcessGUID = processGUID;
                        vPreNewItem.StartPoint = DateTime.Now;



                        //Add new record to database
                        hContext.tblProcessInstances.AddObject(vPreNewItem);
                        // After saving, GetItem reads the row back through a separate context, so
                        // the returned object has no Process name.
                        hContext.SaveChanges();

                        return GetItem(vPreNewItem.GUID);
                    }
                    else
                    {
                        // A duplicate name returns null just as an exception does. Callers can
                        // tell the two apart only through the log text.
                        SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                        return null;
                    }
                }
            }
            catch (Exception exept)
            {
                // Catches any exception, including one raised by GetContext or SaveChanges, and
                // logs only the stack trace, not the message.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", exept.StackTrace.ToString());
                return null;
            }
        }


        /// <summary>
        /// Methode löscht ein Item anhand der GUID.
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static Boolean DeleteItem(Guid guid, Guid principalGUID)
        {
            try
            {
                using (sellario6processEntities hContext = MBSv6ProcessContext.GetContext())
                {

                    // Both the guid and the principal must match, so a guid that belongs to
                    // another principal counts as not found and leads to false.
                    tblProcessInstance query = (from p in hContext.tblProcessInstances
                                                where p.GUID == guid && p.PrincipalGUID == principalGUID
                                                select p).FirstOrDefault();

                    if (query != null)
                    {

                        hContext.DeleteObject(query);
                        hContext.SaveChanges();

                        // Confirms through GetItem, which opens a fresh context, and returns true
                        // only when the row can no longer be read.
                        if (GetItem(guid) == null)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }


            }
            catch (Exception exept)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", exept.StackTrace.ToString());
                return false;
            }

            // This is reached when no row of the given principal has the given guid, so deleting
            // an unknown instance returns false.
            return false;
        }

        /// <summary>
        /// Methode update item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static MBSv6BusinessProcessInstance UpdateItem(MBSv6BusinessProcessInstance item)
        {
            using (sellario6processEntities hContext = MBSv6ProcessContext.GetContext())
            {
                // No try block here, so database exceptions propagate to the caller. The item's
                // MandantGUID acts as the principal filter.
                tblProcessInstance query = (from p in hContext.tblProcessInstances
                                            where p.GUID == item.GUID && p.PrincipalGUID == item.MandantGUID
                                            select p).FirstOrDefault();

                if (query != null)
                {
                    // Only Name, Description, EndPoint and IsDone are written. Start, user,
                    // process and principal values on the item are ignored. End is copied as is,
                    // so an item with a null End clears a stored end point.
                    query.Name = item.Title;
                    query.Description = item.Description;
                    query.EndPoint = item.End;
                    query.IsDone = item.IsDone;

                    hContext.SaveChanges();
                    // GetItem below opens its own context for the reload, so nothing more is read
                    // through this one.
                    hContext.Dispose();

                    // Returns a fresh copy from the database rather than the passed item, so any
                    // unsaved fields on the item are not reflected.
                    return GetItem(item.GUID);
                }
            }
            // This is reached only when no row of the item's tenant matches the guid.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;

        }

        /// <summary>
        /// Methode zeigt an, das Process durchgelaufen ist.
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static MBSv6BusinessProcessInstance FininshInstance(Guid guid)
        {
            using (sellario6processEntities hContext = MBSv6ProcessContext.GetContext())
            {
                // Looks up by guid alone, with no principal check.
                tblProcessInstance query = (from p in hContext.tblProcessInstances
                                            where p.GUID == guid
                                            select p).FirstOrDefault();

                if (query != null)
                {
                    // Uses local time. Calling this twice overwrites the end point with the later
                    // time and leaves IsDone true.
                    query.EndPoint = DateTime.Now;
                    query.IsDone = true;

                    hContext.SaveChanges();
                    hContext.Dispose();

                    return GetItem(guid);
                }
            }
            // Reached only when no row has the given guid.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;
        }

        #endregion
        #region visual experience
        // Funk. Methode die uns ein standerd Datatemplate liefert...
        public static DataTemplate GetDataTemplate()
        {
            // Two rows by five columns. Column 0 (7*) holds the bold Title over the dimmed
            // Description. Columns 1 and 2 (Auto) pair the Start and End labels with their values.
            // Columns 3 and 4 show the process name, trimmed with an ellipsis in the remaining
            // star width. The bindings use the property names of this class, so renaming Title,
            // Description, Start, End or Process silently breaks the display.
            string stringresult = @"<DataTemplate 
    xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
    xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
    xmlns:process=""clr-namespace:Quarevel.SELLARIO.v6.Process.Services;assembly=Quarevel.SELLARIO.v6.Process.Services""
    xmlns:infra=""clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure"">
    <Grid>
        <Grid.RowDefinitions>
            <RowDefinition Height=""Auto""/>
            <RowDefinition Height=""Auto""/>
        </Grid.RowDefinitions>
        <Grid.ColumnDefinitions>
            <ColumnDefinition Width=""7*""/>
            <ColumnDefinition Width=""Auto""/>
            <ColumnDefinition Width=""Auto""/>
            <ColumnDefinition Width=""Auto""/>
            <ColumnDefinition Width=""*""/>
        </Grid.ColumnDefinitions>
        <TextBlock Text=""{Binding Path=Title, Mode=TwoWay}"" FontWeight=""Bold"" Grid.Row=""0"" Margin=""5,2,5,3""/>
        <TextBlock Text=""{Binding Path=Description, Mode=TwoWay}"" Opacity=""0.7"" Grid.Row=""1"" Margin=""5,2,5,3""/>
        <TextBlock Text=""Start"" FontWeight=""Bold""  Grid.Row=""0"" Grid.Column=""1"" Margin=""5,2,5,3""/>
        <TextBlock Text=""{Binding Path=Start, Mode=TwoWay}"" Grid.Row=""0"" Grid.Column=""2"" Margin=""5,2,5,3""/>
        <TextBlock Text=""End"" FontWeight=""Bold"" Grid.Row=""1"" Grid.Column=""1"" Margin=""5,2,5,3""/>
        <TextBlock Text=""{Binding Path=End, Mode=TwoWay}""  Grid.Row=""1"" Grid.Column=""2"" Margin=""5,2,5,3""/>
        <TextBlock Text=""based on Process:"" FontWeight=""Bold""  Grid.Row=""0"" Grid.Column=""3"" Margin=""5,2,5,3""/>
        <TextBlock Text=""{Binding Path=Process, Mode=TwoWay}"" TextTrimming=""CharacterEllipsis"" Grid.Row=""0"" Grid.Column=""4"" Margin=""5,2,5,3""/>
    </Grid>
</DataTemplate>";



            try
            {
                // Parses the markup again on each call, returning a new template every time. A
                // parse error, or a root element that is not a DataTemplate, yields null, so
                // callers must handle null.
                return System.Windows.Markup.XamlReader.Parse(stringresult) as DataTemplate;
            }
            catch
            {
                return null;
            }
        }
        #endregion



    }

}
