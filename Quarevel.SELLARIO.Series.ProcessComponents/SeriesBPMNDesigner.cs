/*
 * Hosts the process designer canvas for one business process. When the template is applied, it
 * passes the selected process's GUID to the template part named "SeriesDesignerCanvas". It throws
 * if the template has no such canvas. Dispose, which the finalizer also calls, clears the selected
 * process.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesBPMNDesigner : SeriesControlBase
    {
        private MBSv6BusinessProcess _SelectedProcess = null;
        public MBSv6BusinessProcess SelectedProcess { get => _SelectedProcess; set => _SelectedProcess = value; }       
        public SeriesBPMNDesigner(MBSv6BusinessProcess selectedProcess)
        {
            SelectedProcess = selectedProcess;
        }

        static SeriesBPMNDesigner()
        {       
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBPMNDesigner), new FrameworkPropertyMetadata(typeof(SeriesBPMNDesigner)));                                 
        }

        ~SeriesBPMNDesigner()
        {
            Dispose();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // With no selected process, the canvas is left without a ProcessGUID, but its presence
            // is still required.
            DesignerCanvas canvas = this.Template.FindName("SeriesDesignerCanvas", this) as DesignerCanvas;

            if (canvas != null)
            {
                if (SelectedProcess != null)
                {
                    canvas.ProcessGUID = SelectedProcess.GUID;
                }
            }
            else
            {
                // A template without the canvas part fails here at apply time instead of leaving
                // an empty designer.
                throw new NullReferenceException("Series Designer Canvas is null");
            }                       
        }

        /// <summary>
        /// Clearing SelectedProcess means a later template application would not assign a process
        /// to the canvas.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SelectedProcess = null;
        }     
    }
}
