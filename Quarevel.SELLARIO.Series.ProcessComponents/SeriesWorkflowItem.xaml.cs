/*
 * Shows one process step as a templated box in the process designer and changes the process store
 * through it. OnApplyTemplate does the wiring: it maps the step's stored type to ItemType, hooks
 * the arrow for dragging and the box for drops and clicks, finds the designer's
 * SeriesProcessContext and tags the close button with the step. Dragging from one box's arrow and
 * dropping it on another box creates a connection. A click sets the context's SelectedStep, and
 * the change notice then updates IsSelected in every hooked box. Closing deletes the step and its
 * connections, then writes SelectedProcess back to the context.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.Localization;
using Quarevel.SELLARIO.Series.Infrastructure.Themes;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Elementary.Graphics;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows.Markup;
using System.ComponentModel;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesWorkflowItem : SeriesControlBase
    {
        /// <summary>
        /// Filled from Step.Title in OnLoaded; it stays "" while Step is null.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title"
            , typeof(string)
            , typeof(SeriesWorkflowItem)
            , new UIPropertyMetadata(""));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Set by context SelectedStep changes: true exactly when the selected step has this box's
        /// Step GUID.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected"
            , typeof(bool)
            , typeof(SeriesWorkflowItem)
            , new UIPropertyMetadata(false));
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Starts as Activity and is set again from Step.ItemTypeValue each time the template is
        /// applied.
        /// </summary>
        public static readonly DependencyProperty ItemTypeProperty =
            DependencyProperty.Register("ItemType"
            , typeof(SeriesWorkflowItemType)
            , typeof(SeriesWorkflowItem)
            , new UIPropertyMetadata(SeriesWorkflowItemType.Activity));
        public SeriesWorkflowItemType ItemType
        {
            get { return (SeriesWorkflowItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }

        /// <summary>
        /// The process item this box stands for; its GUID is the key used to match close clicks,
        /// drops and selection.
        /// </summary>
        public static readonly DependencyProperty StepProperty =
            DependencyProperty.Register("Step"
            , typeof(MBSv6ProcessItem)
            , typeof(SeriesWorkflowItem)
            , new UIPropertyMetadata(null));
        public MBSv6ProcessItem Step
        {
            get { return (MBSv6ProcessItem)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        /// <summary>
        /// The handler is added to the shared SeriesGlobalContext.ME until the box unloads (its
        /// page is replaced or the designer redraws).
        /// </summary>
        public SeriesWorkflowItem()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
        }

        /// <summary>
        /// A box that is no longer shown lets the button event and its context go, so only the
        /// boxes of the designer shown answer "CloseWorkflowItem".
        /// </summary>
        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
            if (ctx != null) ctx.PropertyChanged -= new PropertyChangedEventHandler(OnContextPropertyChagned);
        }

        SeriesProcessContext ctx;
        SeriesProcessDesigner designer;
        /// <summary>
        /// Every box receives every global button click, so the first box whose Step matches sets
        /// e.Handled and the others return here.
        /// </summary>
        void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;
            if (e.Command == "CloseWorkflowItem")
            {
                SeriesFunctionButton button = sender as SeriesFunctionButton;
                if (button != null)
                {
                    // An exact type check, so a Tag of a derived type is passed over.
                    if (button.Tag.GetType() == typeof(MBSv6ProcessItem))
                    {
                        MBSv6ProcessItem workflowitem = button.Tag as MBSv6ProcessItem;
                        if (workflowitem.GUID == this.Step.GUID)
                        {
                            e.Handled = true;
                            // Every connection that has this step at either end, left or right, is
                            // deleted before the step itself.
                            var relations = ctx.ConnectionItems.Cast<MBSv6Connection>().Where(item => item.LeftGUID == this.Step.GUID || item.RightGUID == this.Step.GUID);
                            foreach (MBSv6Connection conn in relations)
                            {
                                MBSv6Connection.DeleteItem(conn.GUID, conn.MandantGUID);
                            }
                            MBSv6ProcessItem.DeleteItem(this.Step.GUID, this.Step.MandantGUID);
                            // Writes the current process back through its setter, so whatever runs
                            // on assignment runs again after the deletes.
                            ctx.SelectedProcess = ctx.SelectedProcess;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the default style key to this type so WPF applies the style keyed by
        /// SeriesWorkflowItem.
        /// </summary>
        static SeriesWorkflowItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesWorkflowItem), new FrameworkPropertyMetadata(typeof(SeriesWorkflowItem)));
        }



        /// <summary>
        /// Title is copied once per load, so a later change to Step.Title shows only after the box
        /// loads again.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.Step != null)
            {
                this.Title = this.Step.Title;
            }
        }

        /// <summary>
        /// Pressing the arrow starts a drag that carries this Step under the "buildConnection"
        /// format; DoDragDrop blocks until the drop ends.
        /// </summary>
        void OnCreateConnection(object sender, MouseButtonEventArgs e)
        {
            DataObject userinfo = new DataObject("buildConnection", this.Step);
            DragDrop.DoDragDrop(this, userinfo, DragDropEffects.Move);
        }

        /// <summary>
        /// Runs on the target box. The dragged step's GUID is passed before this Step's GUID, and
        /// mandant, process and role come from the dragged step.
        /// </summary>
        void OnConnectionDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("buildConnection"))
            {
                MBSv6ProcessItem dragItem = e.Data.GetData("buildConnection") as MBSv6ProcessItem;
                // Both control points start at (0,0), so their order in the call makes no
                // difference; both anchors are "Bottom".
                Point leftControl = new Point(0, 0);
                Point rightControl = new Point(0, 0);
                MBSv6Connection.CreateItem("", "", dragItem.MandantGUID, dragItem.ProcessGUID, dragItem.RoleGUID, dragItem.GUID, this.Step.GUID, rightControl, leftControl, "Bottom", "Bottom");
                if (ctx != null)
                {
                    ctx.SelectedProcess = ctx.SelectedProcess;
                }
            }
        }

        /// <summary>
        /// Only sets the context's step; IsSelected changes on this box and every other hooked box
        /// through OnContextPropertyChagned.
        /// </summary>
        void OnClick(object sender, MouseButtonEventArgs e)
        {
            ctx.SelectedStep = this.Step;
        }

        /// <summary>
        /// Only SelectedStep notices count. Example: if the selected step has GUID A, a box whose
        /// Step has GUID A gets true and a box with GUID B gets false; a null SelectedStep clears
        /// every box.
        /// </summary>
        void OnContextPropertyChagned(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedStep")
            {
                if (ctx.SelectedStep != null)
                {
                    if (ctx.SelectedStep.GUID == this.Step.GUID)
                    {
                        IsSelected = true;
                    }
                    else
                    {
                        IsSelected = false;
                    }
                }
                else
                {
                    IsSelected = false;
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();


            try
            {
                // Maps the stored ItemTypeValue string to the enum by name. With no match,
                // FirstOrDefault gives the enum's zero value. A null Step throws and falls back to
                // Activity.
                this.ItemType = Enum.GetValues(typeof(SeriesWorkflowItemType))
                    .Cast<SeriesWorkflowItemType>()
                    .Where(item => item.ToString() == this.Step.ItemTypeValue)
                    .FirstOrDefault();
            }
            catch { this.ItemType = SeriesWorkflowItemType.Activity; }

            // The arrow part is optional: a template without a Path named "Arrow" just gives no
            // way to start a connection.
            Path arrow = Template.FindName("Arrow", this) as Path;
            if (arrow != null)
            {
                arrow.MouseLeftButtonDown += new MouseButtonEventHandler(OnCreateConnection);
            }

            this.Drop += new DragEventHandler(OnConnectionDrop);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(OnClick);

            // ctx comes from the enclosing designer's DataContext; if that is not a
            // SeriesProcessContext, ctx stays null and selection changes are not followed.
            designer = this.TryFindParent<SeriesProcessDesigner>();
            ctx = designer.DataContext as SeriesProcessContext;
            if( ctx!=null )
            {
                ctx.PropertyChanged += new PropertyChangedEventHandler(OnContextPropertyChagned);
            }
            // The close button carries Step in its Tag so OnButtonClick can match the global click
            // to this box by GUID; with a null Step the Tag is left unchanged.
            SeriesFunctionButton btn = Template.FindName("btnClose" , this) as SeriesFunctionButton;
            if (btn != null)
            {
                if (this.Step != null)
                {
                    btn.Tag = Step;
                }
            }    
        }
    }
}
