/*
 * A templated items control whose item list is filled with the full paths of files dropped onto a
 * canvas in its template. OnApplyTemplate finds that canvas and subscribes to its Drop event. Each
 * file drop clears Items, adds the paths that exist as files, then raises PropertyChanged.
 * ReferenceGUID is a plain nullable value kept beside this, and the RefreshBinding override does
 * nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.IO;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOFileDropPanel : SELLARIOItemsControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty InternalCanvasProperty;
        static SELLARIOFileDropPanel()
        {
            // The property is registered under the name "InternalDropPanel", the same as its CLR
            // wrapper, so styles and bindings use that name rather than the field's name.
            InternalCanvasProperty = DependencyProperty.Register("InternalDropPanel", typeof(Canvas),
             typeof(SELLARIOFileDropPanel));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOFileDropPanel), new FrameworkPropertyMetadata(typeof(SELLARIOFileDropPanel)));
        }
        public Canvas InternalDropPanel
        {
            get { return (Canvas)GetValue(InternalCanvasProperty); }
            set { SetValue(InternalCanvasProperty, value); }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Null when the template has no Canvas named "InternalCanvas". In that case no Drop
            // handler is attached and drops never change Items.
            InternalDropPanel = this.Template.FindName("InternalCanvas", this) as Canvas;
            if (InternalDropPanel != null)
            {
                InternalDropPanel.Drop += OnFileDrop;
            }
        }
        public override void RefreshBinding()
        {           
        }       
        private void OnFileDrop(object sender, DragEventArgs e) 
        {
            try
            {
                // Only file-list drops are handled. Drops in other formats, such as plain text,
                // leave Items as they were.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Each drop replaces the previous list instead of adding to it. File.Exists
                    // filters out directories and missing paths, so dropping one folder together
                    // with one file leaves a single item.
                    this.Items.Clear();
                    foreach (string file in Files)
                        if (System.IO.File.Exists(file))
                        {
                            FileInfo infos = new FileInfo(file);
                            this.Items.Add(infos.FullName);
                        }
                    // Raised once per file drop, even when no path passed the check. Listeners
                    // receive "Files added" as the property name.
                    NotifyPropertyChanged("Files added");
                }
            }
            catch (Exception ex) 
            {
                throw new Exception(ex.StackTrace);
            }		
        }

        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private void NotifyPropertyChanged(String info)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        private Guid? _referenceGUID;

        /// <summary>
        /// A plain field-backed property: it is not a dependency property and raises no change
        /// notification.
        /// </summary>
        public Guid? ReferenceGUID
        {
            get { return _referenceGUID; }
            set { _referenceGUID = value; }
        }
    }
}
