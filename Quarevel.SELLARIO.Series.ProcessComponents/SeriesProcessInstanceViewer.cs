/*
 * Shows one process instance as a row of activity items inside a panel taken from the control
 * template. LoadProcess runs when the control is loaded. It disposes and removes the old items and
 * refreshes the shared MBSv6ProcessInstance.ME step lists for Process and InstanceGUID. It then
 * resets the process context if one can be reached, and adds one read-only
 * SeriesBusinessActivityItem for each top-level step, in Position order. An item is marked done
 * when a matching instance step exists.
 */
namespace Quarevel.SELLARIO.Series.ProcessComponents
{
   using System;
   using System.Linq;
   using System.Windows;
   using System.Windows.Controls;
   using System.Diagnostics;

   using Quarevel.SELLARIO.v6.Process.Services;
   using Quarevel.SELLARIO.Series.Controls.Base;
   using Quarevel.SELLARIO.Series.Infrastructure;

   public class SeriesProcessInstanceViewer : SeriesControlBase
   {
      /// <summary>
      /// Host for the activity items, set from the template or through Panel; LoadProcess throws if
      /// it is still null.
      /// </summary>
      private Panel _panel;
      private Guid _InstanceGUID;
      private MBSv6BusinessProcess _Process;
      public Panel Panel { get { return this._panel; } set { this._panel = value; } }
      public Guid InstanceGUID { get { return this._InstanceGUID; } set { this._InstanceGUID = value; } }
      /// <summary>
      /// When null, LoadProcess only empties the panel and adds nothing.
      /// </summary>
      public MBSv6BusinessProcess Process { get { return this._Process; } set { this._Process = value; } }
      /// <summary>
      /// Initializes a new instance of the <see cref="SeriesProcessInstanceViewer"/> class.
      /// </summary>
      public SeriesProcessInstanceViewer()
      {
         // Loaded can fire again, for example when the control is re-added to the visual tree, so
         // the panel is rebuilt each time.
         this.Loaded += new RoutedEventHandler(OnLoaded);

      }


      static SeriesProcessInstanceViewer()
      {

         // Makes WPF use the default style keyed by this type instead of the base control's style.
         DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProcessInstanceViewer), new FrameworkPropertyMetadata(typeof(SeriesProcessInstanceViewer)));


      }


      private void OnLoaded(object sender, RoutedEventArgs e)
      {
         LoadProcess();
      }

      /// <summary>
      /// Loads the process.
      /// </summary>
      public void LoadProcess()
      {
         // Falls alte Balken zu löschen sind, muss
         // zuerst Dispose gerufen werden, da sonst
         // noch offene DragDrop-Ressourcen übrigbleiben

         foreach (Control control in this._panel.Children)
         {
            // Exact type match: items of a derived type are removed by Clear below without
            // Dispose.
            if (control.GetType() == typeof(SeriesBusinessActivityItem))
            {
               SeriesBusinessActivityItem activity = control as SeriesBusinessActivityItem;
               if (activity != null)
               {
                  activity.Dispose();
               }
            }
         }
         // Clearing happens even when Process is null, so a missing process leaves the panel
         // empty.
         this._panel.Children.Clear();

         int countItems;
         var process = this.Process;
         if ( process != null)
         {
            // Aktualisierte Schritte holen
            MBSv6ProcessInstance.ME.InstanceSteps = MBSv6BusinessProcessInstanceStep.GetAllItems(this.InstanceGUID).ToList();
            // Empties the old list object before the reference is replaced, so any other holder of
            // that old list also sees it empty.
            MBSv6ProcessInstance.ME.ProcessSteps.Clear();
            MBSv6ProcessInstance.ME.ProcessSteps = MBSv6ProcessItem.GetAllItems(
               process.MandantGUID, process.GUID,
               null, null).ToList();

            // Alle Prozessschritte
            var items = new
            {
               steps = MBSv6ProcessInstance.ME.ProcessSteps.OrderBy(item => item.Position).Where(item => item.ParentStepGUID == null).ToList<MBSv6ProcessItem>(),
            };

            // Only steps without ParentStepGUID count. For example, steps at Positions 2 and 1
            // plus a child step give countItems 2, ordered 1 then 2.
            countItems = items.steps.Count;

            // Each link may be null; the context is reset only if the master page, frame and a
            // SeriesProcessContext are all found.
            var masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            var frame = masterPage != null ? masterPage.GetFrame() : null;
            var context = frame != null ? frame.GetContext() as SeriesProcessContext : null;
            if (context != null)
            {
               context.SelectedStep = null;
               context.LoadForms();
               context.LoadSteps();
            }


            for (int i = 0; i < countItems; i++)
            {
               bool done = false;
               // This is a linear search for each step, and done only needs one instance step with
               // this instance and step GUID.
               var step = MBSv6ProcessInstance.ME.InstanceSteps.Where(fup => fup.InstanceGUID == this.InstanceGUID && fup.StepGUID == items.steps[i].GUID).FirstOrDefault();
               if(step != null)
               {
                  done = true;
               }

               // Each item copies InstanceGUID and Process, so both must be set before loading.
               SeriesBusinessActivityItem activity = new SeriesBusinessActivityItem(items.steps[i]);
               activity.InstanceGUID = this.InstanceGUID;
               activity.IsDone = done;
               activity.IsEditMode = false;
               activity.Process = this.Process;
               Debug.WriteLine("Activity: " + items.steps[i].Position);
               // Items are added in sorted order, so the panel's child order follows Position.
               this._panel.Children.Add(activity);
            }
         }
      }

      /// <summary>
      /// Called when [apply template].
      /// </summary>
      public override void OnApplyTemplate()
      {
         base.OnApplyTemplate();

         // The template must contain a Panel named designerPanel; otherwise _panel becomes null
         // and LoadProcess fails on its first loop.
         this._panel = this.Template.FindName("designerPanel", this) as Panel;
         if (this._panel != null)
         {

         }
      }
   }
}
