/*
 * Maps rows of the process-instance-step table to plain objects recording whether and when one
 * step of a process instance was completed, and offers static reads, completion, deletion and
 * update on that table. Each static method opens its own context through
 * MBSv6ProcessContext.GetContext and disposes it in a finally block, so no context is shared
 * between calls. The writing methods re-read the affected row through GetItem, which opens a fresh
 * context, and return or test that result. Problems are written through SELLARIOErrorLogging to an
 * "errors" text file. GetDataTemplate separately builds a WPF DataTemplate from a XAML string at
 * runtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Process.Services
{
    public class MBSv6BusinessProcessInstanceStep : SELLARIOBaseObject
    {
        private Guid _InstanceGUID;
        public Guid InstanceGUID
        {
            get { return _InstanceGUID; }
            set { _InstanceGUID = value; }
        }

        private Guid _StepGUID;
        public Guid StepGUID
        {
            get { return _StepGUID; }
            set { _StepGUID = value; }
        }

        private DateTime? _DoneDate;
        public DateTime? DoneDate
        {
            get { return _DoneDate; }
            set { _DoneDate = value; }
        }

        private Boolean? _IsDone;
        public Boolean? IsDone
        {
            get { return _IsDone; }
            set { _IsDone = value; }
        }

        /// <summary>
        /// Returns every step row of one process instance, projected into new objects and sorted by
        /// DoneDate ascending; when GetContext yields null the result is an empty list, so callers
        /// never receive null.
        /// </summary>
        public static IList<MBSv6BusinessProcessInstanceStep> GetAllItems(Guid instanceGUID)
        {
            var context = MBSv6ProcessContext.GetContext();
            try
            {
                if (context != null)
                {
                    var sql = context.tblProcessInstanceSteps.
                        Where(query => query.InstanceGUID == instanceGUID).
                        Select(query => new MBSv6BusinessProcessInstanceStep()
                        {
                            GUID = query.GUID,
                            InstanceGUID = query.InstanceGUID,
                            StepGUID = query.StepGUID,
                            DoneDate = query.DoneDate,
                            IsDone = query.IsDone
                        });
                    // ToList runs the query here, before the finally block disposes the context;
                    // returning the deferred query instead would leave it to execute later against
                    // a disposed context.
                    return sql.OrderBy(item => item.DoneDate).ToList();
                }
            }
            finally
            {
                if (context != null) context.Dispose();
            }
            return new List<MBSv6BusinessProcessInstanceStep>();
        }

        /// <summary>
        /// Returns the first row whose GUID matches as a new projected object, or null when no row
        /// matches or no context could be obtained.
        /// </summary>
        public static MBSv6BusinessProcessInstanceStep GetItem(Guid guid)
        {
            var context = MBSv6ProcessContext.GetContext();
            try
            {
                if (context != null)
                {
                    var sql = context.tblProcessInstanceSteps.
                        Where(query => query.GUID == guid).
                        Select(query => new MBSv6BusinessProcessInstanceStep()
                        {
                            GUID = query.GUID,
                            InstanceGUID = query.InstanceGUID,
                            StepGUID = query.StepGUID,
                            DoneDate = query.DoneDate,
                            IsDone = query.IsDone
                        });
                    return sql.FirstOrDefault();
                }
            }
            finally
            {
                if (context != null) context.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Records completion of a step for an instance only if no row exists yet for that
        /// instance/step pair; the new row gets a fresh GUID, IsDone true and the local time from
        /// DateTime.Now. An existing pair only logs a message, and any exception is logged with its
        /// stack trace; both cases return null.
        /// </summary>
        public static MBSv6BusinessProcessInstanceStep FinishStep(Guid instanceGUID, Guid stepGUID)
        {
            try
            {
                var context = MBSv6ProcessContext.GetContext();
                try
                {
                    var sql = context.tblProcessInstanceSteps.Where(query =>
                        query.InstanceGUID == instanceGUID && query.StepGUID == stepGUID);
                    var result = sql.FirstOrDefault();
                    if (result == null)
                    {
                        var item = new tblProcessInstanceStep();
                        item.GUID = Guid.NewGuid();
                        item.InstanceGUID = instanceGUID;
                        item.StepGUID = stepGUID;
                        item.DoneDate = DateTime.Now;
                        item.IsDone = true;
                        context.tblProcessInstanceSteps.AddObject(item);
                        context.SaveChanges();
                        // The row is read back through GetItem in a separate context, so the
                        // caller gets a fresh projected object rather than the tracked table
                        // entity.
                        return GetItem(item.GUID);
                    }
                    else SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                }
                finally
                {
                    if (context != null) context.Dispose();
                }
            }
            catch (Exception e)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", e.StackTrace.ToString());
            }
            return null;
        }

        public static bool DeleteItem(Guid guid)
        {
            try
            {
                var context = MBSv6ProcessContext.GetContext();
                try
                {
                    var sql = context.tblProcessInstanceSteps.Where(query => query.GUID == guid);
                    var item = sql.FirstOrDefault();
                    if (item != null)
                    {
                        // DeleteObject only marks the entity; the row is removed from the table
                        // when SaveChanges runs on the next line.
                        context.DeleteObject(item);
                        context.SaveChanges();
                        // Success is confirmed by looking the GUID up again in a new context: true
                        // only if the row is gone afterwards.
                        return GetItem(guid) == null ? true : false;
                    }
                }
                finally
                {
                    if (context != null) context.Dispose();
                }
            }
            catch (Exception e)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", e.StackTrace.ToString());
            }
            // Reached when no row has the GUID or an exception was caught and logged, so false
            // does not tell these cases apart.
            return false;
        }

        /// <summary>
        /// Copies only DoneDate and IsDone from the given object onto the stored row found by its
        /// GUID; InstanceGUID and StepGUID are not written. Returns the re-read row, or logs
        /// "Fehler beim Update." and returns null when no row matches; unlike FinishStep and
        /// DeleteItem, exceptions are not caught here.
        /// </summary>
        public static MBSv6BusinessProcessInstanceStep UpdateItem(MBSv6BusinessProcessInstanceStep item)
        {
            var context = MBSv6ProcessContext.GetContext();
            try
            {
                var sql = context.tblProcessInstanceSteps.Where(query => query.GUID == item.GUID);
                var tblItem = sql.FirstOrDefault();

                if (tblItem != null)
                {
                    tblItem.DoneDate = item.DoneDate;
                    tblItem.IsDone = item.IsDone;
                    context.SaveChanges();
                    context.Dispose();
                    return GetItem(item.GUID);
                }
            }
            finally
            {
                if (context != null) context.Dispose();
            }
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;
        }

        /// <summary>
        /// Builds a display template at runtime: a grid of two auto-height rows and five columns,
        /// where the star-width first column shows Title over Description and the auto-width
        /// columns hold label/value pairs for Start, End and Process. Returns null when parsing
        /// fails, so callers must handle a missing template.
        /// </summary>
        public static DataTemplate GetDataTemplate()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("<DataTemplate " +
                    " xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' " +
                    " xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' " +
                    " xmlns:process='clr-namespace:Quarevel.SELLARIO.v6.Process.Services;assembly=Quarevel.SELLARIO.v6.Process.Services' " +
                    " xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure' " +
                    ">" +
                    "<Grid>" +
                        "<Grid.RowDefinitions>" +
                            "<RowDefinition Height='Auto'/>" +
                            "<RowDefinition Height='Auto'/>" +
                        "</Grid.RowDefinitions>" +
                        "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                        "</Grid.ColumnDefinitions>" +
                        "<TextBlock Text='{Binding Path=Title, Mode=TwoWay}' FontWeight='Bold' Grid.Row='0' Margin='5,2,5,3'/>" +
                        "<TextBlock Text='{Binding Path=Description, Mode=TwoWay}' Opacity='0.7' Grid.Row='1' Margin='5,2,5,3'/>" +

                        "<TextBlock Text='Start' FontWeight='Bold'  Grid.Row='0' Grid.Column='1' Margin='5,2,5,3'/>" +
                        "<TextBlock Text='{Binding Path=Start, Mode=TwoWay}' Grid.Row='0' Grid.Column='2' Margin='5,2,5,3'/>" +

                        "<TextBlock Text='End' FontWeight='Bold' Grid.Row='1' Grid.Column='1' Margin='5,2,5,3'/>" +
                        "<TextBlock Text='{Binding Path=End, Mode=TwoWay}'  Grid.Row='1' Grid.Column='2' Margin='5,2,5,3'/>" +

                        "<TextBlock Text='based on Process:' FontWeight='Bold'  Grid.Row='0' Grid.Column='3' Margin='5,2,5,3'/>" +
                        "<TextBlock Text='{Binding Path=Process, Mode=TwoWay}' Grid.Row='0' Grid.Column='4' Margin='5,2,5,3'/>" +
                    "</Grid></DataTemplate>");
            var dataTemplateString = stringBuilder.ToString();
            try
            {
                // The string declares the presentation and XAML namespaces itself, which
                // XamlReader.Parse needs because no parser context is passed; the "as" cast also
                // yields null if the parsed root is not a DataTemplate.
                return XamlReader.Parse(dataTemplateString) as DataTemplate;
            }
            catch (Exception)
            {
                return null;
            }

        }
    }
}
