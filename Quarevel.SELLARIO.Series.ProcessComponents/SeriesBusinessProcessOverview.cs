/*
 * Shows a read-only list of a business process's top-level steps inside a templated panel.
 * OnApplyTemplate collapses the edit and delete buttons unless the user holds the matching direct
 * permission (values 150 and 180). It then takes the process selected in the frame's
 * SeriesProcessContext, if there is one, and calls LoadProcess. LoadProcess refreshes the shared
 * MBSv6ProcessInstance.ME.ProcessSteps list from storage, asks the context to reload its steps,
 * and adds one SeriesBusinessActivityItem per root step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesBusinessProcessOverview : SeriesControlBase
    {
        private Panel _panel = null;

        private MBSv6BusinessProcess _Process;
        public MBSv6BusinessProcess Process
        {
            get { return _Process; }
            set { _Process = value; }
        }

        public SeriesBusinessProcessOverview() { }

        static SeriesBusinessProcessOverview()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessProcessOverview), new FrameworkPropertyMetadata(typeof(SeriesBusinessProcessOverview)));
        }

        /// <summary>
        /// Does nothing without the template panel; otherwise the panel is disabled at the end even
        /// when Process is null, so its items are display-only.
        /// </summary>
        private void LoadProcess()
        {
            if (_panel != null)
            {
                _panel.Children.Clear();

                if (Process != null)
                {
                    // The shared ME.ProcessSteps list is overwritten with this process's items,
                    // which affects every reader of that list.
                    MBSv6ProcessInstance.ME.ProcessSteps.Clear();
                    MBSv6ProcessInstance.ME.ProcessSteps = MBSv6ProcessItem.GetAllItems(Process.MandantGUID, Process.GUID, null, null).ToList();

                    // Keeps only root steps (ParentStepGUID null), sorted ascending by Position.
                    List<MBSv6ProcessItem> _Steps = (from MBSv6ProcessItem item in MBSv6ProcessInstance.ME.ProcessSteps
                                                             orderby item.Position
                                                             where (item.ParentStepGUID == null)
                                                             select item).ToList();

                    int cnt = _Steps.Count;

                    // Looks up the context again when OnApplyTemplate found none.
                    if (ctx == null)
                    {
                        ctx = SeriesHelper.GetFrameContext() as SeriesProcessContext;
                    }
                    if (ctx != null)
                    {
                        ctx.LoadSteps();
                    }

                    for (int i = 0; i < cnt; i++)
                    {
                        SeriesBusinessActivityItem item = new SeriesBusinessActivityItem(_Steps[i]);
                        item.Process = Process;
                        _panel.Children.Add(item);
                    }
                }
                _panel.IsEnabled = false;
            }
        }

        SeriesProcessContext ctx = null;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            SeriesButtonBase but = Template.FindName("btnEditProcess", this) as SeriesButtonBase;
            if (but != null)
            {
                // FirstOrDefault yields null when the user lacks the permission, which collapses
                // the button.
                var p = GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == 150).FirstOrDefault();
                if (p == null)
                {
                    but.Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            SeriesButtonBase bud = Template.FindName("btnDeleteProcess", this) as SeriesButtonBase;
            if (bud != null)
            {
                var p = GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == 180).FirstOrDefault();
                if (p == null)
                {
                    bud.Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            _panel = Template.FindName("stpProcess", this) as Panel;
            if (_panel != null)
            {
                // Without a master page or frame ctx stays null.
                ctx = SeriesHelper.GetFrameContext() as SeriesProcessContext;
                if (ctx != null)
                {
                    if (ctx.SelectedProcess != null)
                    {
                        Process = ctx.SelectedProcess;
                    }
                }
                LoadProcess();
            }
        }
    }
}
