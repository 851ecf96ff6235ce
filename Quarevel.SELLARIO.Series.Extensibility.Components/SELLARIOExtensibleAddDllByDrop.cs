/*
 * A WPF control lists the extension points found in .dll files that a user drops onto it. The
 * constructor creates a SELLARIOExtensibilityAddDLLContext. OnApplyTemplate makes that context the
 * DataContext, attaches the drop handler to the template's DropBorder and sets the list's item
 * template. On each drop, OnFileDrop clears the context's ExtensibleItems and loads each dropped
 * file that exists by reflection. For the single extension kind named by ExtensibilityType, it
 * adds one SELLARIOExtensibleObject per ExtensibilityExtension attribute found. When the control
 * unloads, it disposes the context.
 */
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
    /// The theme template supplies the whole look. It must provide a Border named DropBorder and a
    /// SeriesListView named lstItems, which OnApplyTemplate looks up by name.
    /// </summary>
    public class SELLARIOExtensibleAddDllByDrop : SeriesControlBase
    {
        /// <summary>
        /// Set once in the constructor and copied into MandantGUID on every item built from a
        /// dropped DLL.
        /// </summary>
        private Guid PrincipalGUID;



        /// <summary>
        /// Chooses which of the five reflection branches in OnFileDrop adds items. The recognised
        /// values are "Custom Control", "Custom Event", "Custom App", "Custom Self Service" and
        /// "Custom Method". A change after construction alters later drops but not the type the
        /// context was created with.
        /// </summary>
        public string ExtensibilityType
        {
            get { return _ExtensibilityType; }
            set { _ExtensibilityType = value; }
        }
        /// <summary>
        /// The empty default matches none of the recognised kind strings, so a drop handled with it
        /// adds nothing to the list.
        /// </summary>
        private string _ExtensibilityType = string.Empty;
        SELLARIOExtensibilityAddDLLContext ctx;



      
        /// <summary>
        /// The principal GUID goes both into the context and into PrincipalGUID, which stamps the
        /// found items. The handlers are attached per instance, so each control disposes its own
        /// context when it is unloaded.
        /// </summary>
        public SELLARIOExtensibleAddDllByDrop(Guid principalGUID, Guid userGUID, string extensibilityType)
        {
            ExtensibilityType = extensibilityType;
            ctx = new SELLARIOExtensibilityAddDLLContext(principalGUID, userGUID, extensibilityType);
            PrincipalGUID = principalGUID;
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Registered without metadata, so the default is null until OnApplyTemplate assigns the
        /// Border found in the template.
        /// </summary>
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

        /// <summary>
        /// The panel closed (after the Add, or replaced by the next New) releases its context, so
        /// an older list cannot take the "AddExtensibleItems" of the panel shown now.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ctx.Dispose();
        }

        private void OnFileDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Drags that carry no file list, such as dragged text, are ignored without
                // changing the current items.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    IEnumerable<Type> cls;
                    // The FileDrop format holds one path per dropped item, so a multi-file drop is
                    // handled in one pass.
                    var drops = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Clearing first makes each drop replace the earlier list instead of adding to
                    // it. A drop with no usable DLL therefore leaves the list empty.
                    ctx.ExtensibleItems.Clear();

                    foreach (var drop in drops)
                    {
                        // Dropped folders fail this check and are skipped, not searched for DLLs.
                        if(File.Exists(drop))
                        {
                            if(drop.Contains(".dll"))
                            {
                                try
                                {
                                    // A failure to load this file or to enumerate its types goes
                                    // to the empty catch at the end of this block. The file is
                                    // then skipped silently, and the remaining dropped paths are
                                    // still handled.
                                    Assembly assembly = Assembly.LoadFile(drop);
                                    // Only direct subclasses match because just BaseType is
                                    // compared. With class A : SeriesCustomControl and class B :
                                    // A, A is found and B is not.
                                    cls = assembly.GetTypes().Where(cl => cl.BaseType == typeof(SeriesCustomControl));
                                    // The comparison is exact and case-sensitive, so "custom
                                    // control" selects no branch.
                                    if (ExtensibilityType == "Custom Control")
                                    {
                                        foreach (Type cl in cls)
                                        {
                                            // Control kinds read the attribute from the class
                                            // itself. With inherit set to true, attributes
                                            // inherited from base types also count where the
                                            // attribute allows it. A class carrying two such
                                            // attributes yields two list items.
                                            foreach (ExtensibilityExtension attribute in cl.GetCustomAttributes(typeof(ExtensibilityExtension), true))
                                            {
                                                // A failure while filling one item skips only that
                                                // item. The other attributes and classes are still
                                                // processed.
                                                try
                                                {
                                                    SELLARIOExtensibleObject obj = new SELLARIOExtensibleObject();
                                                    // Each item gets a fresh GUID, so dropping the same
                                                    // DLL twice gives items with different GUIDs.
                                                    obj.GUID = Guid.NewGuid();
                                                    obj.MandantGUID = PrincipalGUID;
                                                    obj.Title = attribute.Title;
                                                    obj.Description = attribute.Description;
                                                    obj.Category = attribute.Category;
                                                    obj.Type = attribute.Type;
                                                    obj.Date = attribute.Date;
                                                    obj.Version = attribute.Version;
                                                    obj.Namespace = cl.Namespace;
                                                    obj.Class = cl.Name;
                                                    // FileInfo.Name keeps only the last path segment, so
                                                    // a drop of C:\ext\Foo.dll gives Foo.dll here, with
                                                    // the full path kept in FullFileName.
                                                    obj.FileName = new FileInfo(drop).Name;
                                                    obj.FullFileName = drop;

                                                    ctx.ExtensibleItems.Add(obj);
                                                }
                                                catch
                                                {

                                                }

                                            }
                                        }
                                    }
                                    // Event kinds match direct subclasses of SeriesCustomEvent.
                                    // Here the attribute is looked for on methods, not on the
                                    // class.
                                    cls = assembly.GetTypes().Where(cl => cl.BaseType == typeof(SeriesCustomEvent));
                                    if (ExtensibilityType == "Custom Event")
                                    {
                                        foreach (Type cl in cls)
                                        {
                                            // GetMethods without flags returns the public instance
                                            // and static methods, inherited ones included. One
                                            // class can thus produce several items, one per
                                            // attributed method.
                                            foreach(MethodInfo method in cl.GetMethods())
                                            foreach (ExtensibilityExtension attribute in method.GetCustomAttributes(typeof(ExtensibilityExtension), true))
                                            {
                                                try
                                                {
                                                    SELLARIOExtensibleObject obj = new SELLARIOExtensibleObject();
                                                    obj.GUID = Guid.NewGuid();
                                                    obj.MandantGUID = PrincipalGUID;
                                                    obj.Title = attribute.Title;
                                                    obj.Description = attribute.Description;
                                                    obj.Category = attribute.Category;
                                                    obj.Type = attribute.Type;
                                                    obj.Date = attribute.Date;
                                                    obj.Version = attribute.Version;
                                                    obj.Namespace = cl.Namespace;
                                                    obj.Class = cl.Name;
                                                    // Method is filled only by the method-based kinds
                                                    // (event, app and method). The class-based kinds
                                                    // (control and self service) leave it unset.
                                                    obj.Method = method.Name;
                                                    obj.FileName = new FileInfo(drop).Name;
                                                    obj.FullFileName = drop;

                                                    ctx.ExtensibleItems.Add(obj);
                                                }
                                                catch
                                                {

                                                }

                                            }
                                        }
                                    }
                                    // App kinds work like event kinds: the class must derive
                                    // directly from SeriesCustomApp, and each attributed public
                                    // method becomes an item.
                                    cls = assembly.GetTypes().Where(cl => cl.BaseType == typeof(SeriesCustomApp));
                                    if (ExtensibilityType == "Custom App")
                                    {
                                        foreach (Type cl in cls)
                                        {
                                            foreach (MethodInfo method in cl.GetMethods())
                                            foreach (ExtensibilityExtension attribute in method.GetCustomAttributes(typeof(ExtensibilityExtension), true))
                                            {
                                                try
                                                {
                                                    SELLARIOExtensibleObject obj = new SELLARIOExtensibleObject();
                                                    obj.GUID = Guid.NewGuid();
                                                    obj.MandantGUID = PrincipalGUID;
                                                    obj.Title = attribute.Title;
                                                    obj.Description = attribute.Description;
                                                    obj.Category = attribute.Category;
                                                    obj.Type = attribute.Type;
                                                    obj.Date = attribute.Date;
                                                    obj.Version = attribute.Version;
                                                    obj.Namespace = cl.Namespace;
                                                    obj.Class = cl.Name;
                                                    
                                                    obj.Method = method.Name;
                                                    obj.FileName = new FileInfo(drop).Name;
                                                    obj.FullFileName = drop;

                                                    ctx.ExtensibleItems.Add(obj);
                                                }
                                                catch
                                                {

                                                }

                                            }
                                        }
                                    }
                                    // Self-service kinds work like control kinds: the attribute is
                                    // read from the class, and no Method is recorded.
                                    cls = assembly.GetTypes().Where(cl => cl.BaseType == typeof(SeriesCustomSelfService));
                                    if (ExtensibilityType == "Custom Self Service")
                                    {
                                        foreach (Type cl in cls)
                                        {
                                            foreach (ExtensibilityExtension attribute in cl.GetCustomAttributes(typeof(ExtensibilityExtension), true))
                                            {
                                                try
                                                {
                                                    SELLARIOExtensibleObject obj = new SELLARIOExtensibleObject();
                                                    obj.GUID = Guid.NewGuid();
                                                    obj.MandantGUID = PrincipalGUID;
                                                    obj.Title = attribute.Title;
                                                    obj.Description = attribute.Description;
                                                    obj.Category = attribute.Category;
                                                    obj.Type = attribute.Type;
                                                    obj.Date = attribute.Date;
                                                    obj.Version = attribute.Version;
                                                    obj.Namespace = cl.Namespace;
                                                    obj.Class = cl.Name;
                                                    obj.FileName = new FileInfo(drop).Name;
                                                    obj.FullFileName = drop;

                                                    ctx.ExtensibleItems.Add(obj);
                                                }
                                                catch
                                                {

                                                }

                                            }
                                        }
                                    }
                                    // Method kinds take direct subclasses of SeriesCustomMethod
                                    // and list each public method that carries the attribute.
                                    cls = assembly.GetTypes().Where(cl => cl.BaseType == typeof(SeriesCustomMethod));
                                    if (ExtensibilityType == "Custom Method")
                                    {
                                        foreach (Type cl in cls)
                                        {
                                            foreach (MethodInfo method in cl.GetMethods())
                                            foreach (ExtensibilityExtension attribute in method.GetCustomAttributes(typeof(ExtensibilityExtension), true))
                                            {
                                                try
                                                {
                                                    SELLARIOExtensibleObject obj = new SELLARIOExtensibleObject();
                                                    obj.GUID = Guid.NewGuid();
                                                    obj.MandantGUID = PrincipalGUID;
                                                    obj.Title = attribute.Title;
                                                    obj.Description = attribute.Description;
                                                    obj.Category = attribute.Category;
                                                    obj.Type = attribute.Type;
                                                    obj.Date = attribute.Date;
                                                    obj.Version = attribute.Version;
                                                    obj.Namespace = cl.Namespace;
                                                    obj.Class = cl.Name;
                                                     obj.Method = method.Name;
                                                    obj.FileName = new FileInfo(drop).Name;
                                                    obj.FullFileName = drop;

                                                    ctx.ExtensibleItems.Add(obj);
                                                }
                                                catch
                                                {

                                                }

                                            }
                                        }
                                        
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
                // Anything that escapes the per-file catches is rethrown as a plain Exception
                // whose message is the original stack trace. The original exception type and
                // message are not carried into it.
                throw new Exception(ex.StackTrace);
            }

        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Setting the DataContext here, once the template exists, lets the template's bindings
            // reach the context and its ExtensibleItems.
            this.DataContext = ctx;
            DropBorder = this.Template.FindName("DropBorder", this) as Border;
            // Without a Border named DropBorder in the template, the control still shows but never
            // handles drops. WPF also raises Drop only where AllowDrop is in effect, so the
            // template has to enable it.
            if (DropBorder != null) { DropBorder.Drop += OnFileDrop; }

            // The template must contain a SeriesListView named lstItems, because the next line
            // uses the result without checking for null.
            SeriesListView viewList = this.Template.FindName("lstItems", this) as SeriesListView;
            // Every extension kind uses this one item template, built from the string that
            // GetListTemplateCustomControl returns.
            viewList.ItemTemplate = SeriesHelper.GetDataTemplateByString(SELLARIOExtensibleObject.GetListTemplateCustomControl());
            
        }
    }
}
