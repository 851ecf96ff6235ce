using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// WPF control that lists the extension entries found in library files dropped on its
    /// "DropBorder" template part. The list holds only entries of the kind given by
    /// ExtensibilityType, and each entry is stamped with the principal passed to the constructor.
    /// </summary>
    public class SELLARIOExtensibleAddDllByDrop : SeriesControlBase
    {
        private Guid PrincipalGUID;



        public string ExtensibilityType
        {
            get { return _ExtensibilityType; }
            set { _ExtensibilityType = value; }
        }
        private string _ExtensibilityType = string.Empty;
        SELLARIOExtensibilityAddDLLContext ctx;



      
        public SELLARIOExtensibleAddDllByDrop(Guid principalGUID, Guid userGUID, string extensibilityType)
        {
            ExtensibilityType = extensibilityType;
            // The context gets the same kind string, but later changes to ExtensibilityType are
            // not passed on to it. Scanning reads the property, while the context keeps the value
            // given here.
            ctx = new SELLARIOExtensibilityAddDLLContext(principalGUID, userGUID, extensibilityType);
            PrincipalGUID = principalGUID;
            this.Loaded += OnLoaded;
        }

        public static readonly DependencyProperty DropBorderProperty = DependencyProperty.Register("DropBorder", typeof(Border), typeof(SELLARIOExtensibleAddDllByDrop));
        public Border DropBorder
        {
            get
            {
                return (Border)GetValue(DropBorderProperty);
            }
            set
            {
                SetValue(DropBorderProperty, value);
            }
        }
        static SELLARIOExtensibleAddDllByDrop()
        {
            // This points the default style lookup at this type, so the control takes its template
            // from the theme style keyed by SELLARIOExtensibleAddDllByDrop.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOExtensibleAddDllByDrop), new FrameworkPropertyMetadata(typeof(SELLARIOExtensibleAddDllByDrop)));
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
           
        }

        private void OnFileDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var drops = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // The list is cleared before any path is checked, so it shows only the latest
                    // drop. A drop with no usable library leaves it empty.
                    ctx.ExtensibleItems.Clear();

                    foreach (var drop in drops)
                    {
                        if(File.Exists(drop))
                        {
                            // This is a substring test on the whole path, not an extension check.
                            // "tools.dll.bak" passes, and so does any file inside a folder whose
                            // name holds ".dll". "TOOLS.DLL" fails, because Contains is
                            // case-sensitive.
                            if(drop.Contains(".dll"))
                            {
                                try
                                {
                                    // GetTypes below throws if any type in the file fails to load.
                                    // The catch around this block then skips the whole file, and
                                    // scanning carries on with the next dropped path.
                                    Assembly assembly = Assembly.LoadFile(drop);
                                    // Only the block whose kind string matches adds entries.
                                    // The kind strings are matched exactly and case-sensitively. A
                                    // value that matches none of the five kinds lists nothing, but
                                    // each file is still loaded.
                                    // Controls and self-service pages are read from class
                                    // attributes; events, apps and methods per public method.
                                    if (ExtensibilityType == "Custom Control")
                                    {
                                        AddItems(SELLARIOExtensibilityAddDLLContext.ReadExtensibleItems(assembly, typeof(SeriesCustomControl), false, drop, PrincipalGUID));
                                    }
                                    if (ExtensibilityType == "Custom Event")
                                    {
                                        AddItems(SELLARIOExtensibilityAddDLLContext.ReadExtensibleItems(assembly, typeof(SeriesCustomEvent), true, drop, PrincipalGUID));
                                    }
                                    if (ExtensibilityType == "Custom App")
                                    {
                                        AddItems(SELLARIOExtensibilityAddDLLContext.ReadExtensibleItems(assembly, typeof(SeriesCustomApp), true, drop, PrincipalGUID));
                                    }
                                    if (ExtensibilityType == "Custom Self Service")
                                    {
                                        AddItems(SELLARIOExtensibilityAddDLLContext.ReadExtensibleItems(assembly, typeof(SeriesCustomSelfService), false, drop, PrincipalGUID));
                                    }
                                    if (ExtensibilityType == "Custom Method")
                                    {
                                        AddItems(SELLARIOExtensibilityAddDLLContext.ReadExtensibleItems(assembly, typeof(SeriesCustomMethod), true, drop, PrincipalGUID));
                                    }
                                    assembly = null;



                                }
                                catch
                                {

                                }
                            }
                        }                        
                    }

                }
            }
            catch(Exception ex)
            {
                // Callers receive a plain Exception whose message is the original stack trace. The
                // original exception type and message are not carried over.
                throw new Exception(ex.StackTrace);
            }

        }
        private void AddItems(IEnumerable<SELLARIOExtensibleObject> items)
        {
            foreach (SELLARIOExtensibleObject item in items)
            {
                ctx.ExtensibleItems.Add(item);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The context is attached here rather than in the constructor. Template bindings
            // resolve against it only once the template has been applied.
            this.DataContext = ctx;
            DropBorder = this.Template.FindName("DropBorder", this) as Border;
            // Without a "DropBorder" element in the template, no drop handler is attached and
            // dropped files are ignored.
            if (DropBorder != null) { DropBorder.Drop += OnFileDrop; }

            // The template must contain a SeriesListView named "lstItems". Otherwise viewList is
            // null and the next line throws.
            SeriesListView viewList = this.Template.FindName("lstItems", this) as SeriesListView;
            // The custom-control list template is used whatever ExtensibilityType is set, so the
            // method-based kinds are shown with that same layout.
            viewList.ItemTemplate = SeriesHelper.GetDataTemplateByString(SELLARIOExtensibleObject.GetListTemplateCustomControl());
            
        }
    }
}
