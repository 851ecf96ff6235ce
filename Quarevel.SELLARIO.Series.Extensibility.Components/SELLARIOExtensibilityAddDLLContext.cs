/*
 * Stores a list of extensible entries as records when the global AddExtensibleItems button command
 * fires. For each distinct file path among the entries, it reads the file's bytes from disk and
 * stores them as one library record. It then creates one entry record per item, linked to its
 * library and tagged with this context's Type. Afterwards it reloads the principal's binaries,
 * asks the current page layout's data context to reload and clears the current action.
 * LoadExtensible refills the same collection from stored entries and restores the selection by
 * GUID. The constructor subscribes to the global event and Dispose unsubscribes, so each instance
 * must be disposed to stop receiving clicks.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Windows.Markup.Primitives;
using System.Collections.ObjectModel;

using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// Every read and write here is scoped by PrincipalGUID.Value from the base context, so library
    /// and entry records all belong to the principal given to the constructor.
    /// </summary>
    public class SELLARIOExtensibilityAddDLLContext : SeriesBaseContext
    {
        /// <summary>
        /// Holds the entry the view has selected; LoadExtensible reads it before refilling and
        /// writes it back afterwards.
        /// </summary>
        private SELLARIOExtensibleObject _SelectedExtensible;
        /// <summary>
        /// Type picks which branch of OnButtonClick runs and is also written onto every entry
        /// record created there; the setter raises no change notification.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// The empty default matches none of the five branches, but the constructor always
        /// overwrites it.
        /// </summary>
        private string _type = string.Empty;

        /// <summary>
        /// Initialised here so ExtensibleItems is never null unless the setter is given null.
        /// </summary>
        private ObservableCollection<SELLARIOExtensibleObject> _ExtensibleItems = new ObservableCollection<SELLARIOExtensibleObject>();

        public SELLARIOExtensibilityAddDLLContext(Guid principalGUID, Guid userGUID, string type) : base(principalGUID, userGUID)
        {
            Type = type;

            // The handler is attached to a global event, so every instance sees every button
            // click. The Command check below filters out clicks meant for other screens; Dispose
            // lets go when the drop panel leaves the screen.
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unsubscribing drops the global event's reference to this instance, so later button
            // clicks no longer reach OnButtonClick.
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
        }

        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Command == "AddExtensibleItems")
            {
                // If an earlier handler already took the command, this one skips everything,
                // including the reloads below.
                if (e.Handled) return;

                // The five branches differ only in the Type string they match; any other Type
                // creates no records but still runs the reloads after them.
                if (Type == "Custom Self Service")
                {
                    List<SELLARIOExtensibleDLL> lstDLLs = new List<SELLARIOExtensibleDLL>();
                    // files is a lazy query over the current collection, so every Distinct below
                    // re-reads ExtensibleItems. LINQ to Objects' Distinct keeps first-occurrence
                    // order, so lstDLLs lines up with files.Distinct(). For items a.dll, b.dll,
                    // a.dll, two libraries are stored, [a.dll, b.dll], and the third item finds
                    // index 0.
                    IEnumerable<string> files = ExtensibleItems.Select(file => file.FullFileName);
                    foreach (String targetfile1 in files.Distinct())
                    {
                        string targetfile = targetfile1;
                        // Each distinct file is read once and stored once, however many items name
                        // it. If a read throws, library records already stored for this batch
                        // remain, and no entry records are created.
                        Byte[] data = SELLARIOFileIO.LoadByteArray4HD(targetfile);
                        SELLARIOExtensibleDLL newDLL = SELLARIOExtensibleDLL.CreateItem(targetfile, PrincipalGUID.Value, data);
                        lstDLLs.Add(newDLL);
                    }
                    foreach (SELLARIOExtensibleObject extObje in ExtensibleItems)
                    {
                        // Each item is linked to the library in lstDLLs uploaded for the item's
                        // FullFileName, the same key the uploads were grouped by.
                        Guid dLLGuid = lstDLLs[files.Distinct().ToList().IndexOf(extObje.FullFileName)].GUID;
                        SELLARIOExtensibleObject.CreateItem(extObje.Title, extObje.Description, extObje.Date, extObje.Version, extObje.Category, this.Type, dLLGuid, PrincipalGUID.Value, extObje.Namespace, extObje.Class, extObje.Method, SeriesKeyHelper.GenerateInternalKey());
                        // Handled is only set once an item is stored, so with an empty collection
                        // the command stays unhandled, yet the reloads below still run.
                        e.Handled = true;
                    }
                }
                if (Type == "Custom Control")
                {
                    List<SELLARIOExtensibleDLL> lstDLLs = new List<SELLARIOExtensibleDLL>();
                    IEnumerable<string> files = ExtensibleItems.Select(file => file.FullFileName);
                    foreach (String targetfile1 in files.Distinct())
                    {
                        string targetfile = targetfile1;
                        Byte[] data = SELLARIOFileIO.LoadByteArray4HD(targetfile);
                        SELLARIOExtensibleDLL newDLL = SELLARIOExtensibleDLL.CreateItem(targetfile, PrincipalGUID.Value, data);
                        lstDLLs.Add(newDLL);
                    }
                    foreach (SELLARIOExtensibleObject extObje in ExtensibleItems)
                    {
                        Guid dLLGuid = lstDLLs[files.Distinct().ToList().IndexOf(extObje.FullFileName)].GUID;
                        SELLARIOExtensibleObject.CreateItem(extObje.Title, extObje.Description, extObje.Date, extObje.Version, extObje.Category, this.Type, dLLGuid, PrincipalGUID.Value, extObje.Namespace, extObje.Class, extObje.Method, SeriesKeyHelper.GenerateInternalKey());
                        e.Handled = true;
                    }
                }
                if (Type == "Custom Event")
                {
                    List<SELLARIOExtensibleDLL> lstDLLs = new List<SELLARIOExtensibleDLL>();
                    IEnumerable<string> files = ExtensibleItems.Select(file => file.FullFileName);
                    foreach (String targetfile1 in files.Distinct())
                    {
                        string targetfile = targetfile1;
                        Byte[] data = SELLARIOFileIO.LoadByteArray4HD(targetfile);
                        SELLARIOExtensibleDLL newDLL = SELLARIOExtensibleDLL.CreateItem(targetfile, PrincipalGUID.Value, data);
                        lstDLLs.Add(newDLL);
                    }
                    foreach (SELLARIOExtensibleObject extObje in ExtensibleItems)
                    {
                        Guid dLLGuid = lstDLLs[files.Distinct().ToList().IndexOf(extObje.FullFileName)].GUID;
                        SELLARIOExtensibleObject.CreateItem(extObje.Title, extObje.Description, extObje.Date, extObje.Version, extObje.Category, this.Type, dLLGuid, PrincipalGUID.Value, extObje.Namespace, extObje.Class, extObje.Method, SeriesKeyHelper.GenerateInternalKey());
                        e.Handled = true;
                    }
                }
                if (Type == "Custom Method")
                {
                    List<SELLARIOExtensibleDLL> lstDLLs = new List<SELLARIOExtensibleDLL>();
                    IEnumerable<string> files = ExtensibleItems.Select(file => file.FullFileName);
                    foreach (String targetfile1 in files.Distinct())
                    {
                        string targetfile = targetfile1;
                        Byte[] data = SELLARIOFileIO.LoadByteArray4HD(targetfile);
                        SELLARIOExtensibleDLL newDLL = SELLARIOExtensibleDLL.CreateItem(targetfile, PrincipalGUID.Value, data);
                        lstDLLs.Add(newDLL);
                    }
                    foreach (SELLARIOExtensibleObject extObje in ExtensibleItems)
                    {
                        Guid dLLGuid = lstDLLs[files.Distinct().ToList().IndexOf(extObje.FullFileName)].GUID;
                        SELLARIOExtensibleObject.CreateItem(extObje.Title, extObje.Description, extObje.Date, extObje.Version, extObje.Category, this.Type, dLLGuid, PrincipalGUID.Value, extObje.Namespace, extObje.Class, extObje.Method, SeriesKeyHelper.GenerateInternalKey());
                        e.Handled = true;
                    }
                }
                if (Type == "Custom App")
                {
                    List<SELLARIOExtensibleDLL> lstDLLs = new List<SELLARIOExtensibleDLL>();
                    IEnumerable<string> files = ExtensibleItems.Select(file => file.FullFileName);
                    foreach (String targetfile1 in files.Distinct())
                    {
                        string targetfile = targetfile1;
                        Byte[] data = SELLARIOFileIO.LoadByteArray4HD(targetfile);
                        SELLARIOExtensibleDLL newDLL = SELLARIOExtensibleDLL.CreateItem(targetfile, PrincipalGUID.Value, data);
                        lstDLLs.Add(newDLL);
                    }
                    foreach (SELLARIOExtensibleObject extObje in ExtensibleItems)
                    {
                        Guid dLLGuid = lstDLLs[files.Distinct().ToList().IndexOf(extObje.FullFileName)].GUID;
                        SELLARIOExtensibleObject.CreateItem(extObje.Title, extObje.Description, extObje.Date, extObje.Version, extObje.Category, this.Type, dLLGuid, PrincipalGUID.Value, extObje.Namespace, extObje.Class, extObje.Method, SeriesKeyHelper.GenerateInternalKey());
                        e.Handled = true;
                    }
                }
                // The runners (custom apps, controls, events, methods, self services) join the
                // entries with the binaries held in memory, so the new libraries are loaded there.
                SELLARIOExtensibleInstance.ME.LoadBinaries(PrincipalGUID.Value);

                // The explicit cast yields null when there is no current application and throws if
                // the application is not a SeriesApplication.
                SeriesApplication seriesApplication = (SeriesApplication)System.Windows.Application.Current;
                if (seriesApplication != null)
                {
                    DependencyObject dependencyObject = seriesApplication.GetPageLayout() as SeriesPageLayoutBase;
                    if (dependencyObject != null)
                    {
                        // Only a layout whose DataContext implements IContextMinimal is reloaded;
                        // otherwise the page keeps its current data.
                        IContextMinimal im = (dependencyObject as FrameworkElement).DataContext as IContextMinimal;
                        if (im != null)
                        {
                            im.Load();
                        }
                    }
                    // Called whenever an application is present, even when no page layout was
                    // found.
                    SeriesHelper.ClearAction();
                }
            }
        }
        /// <summary>
        /// Replacing the collection notifies bindings; OnButtonClick uses whichever collection is
        /// current at click time.
        /// </summary>
        public ObservableCollection<SELLARIOExtensibleObject> ExtensibleItems
        {
            get
            {
                return _ExtensibleItems;
            }

            set
            {
                _ExtensibleItems = value;
                NotifyPropertyChanged("ExtensibleItems");
            }
        }
        public SELLARIOExtensibleObject SelectedExtensible
        {
            get
            {
                return _SelectedExtensible;
            }

            set
            {
                _SelectedExtensible = value;
                NotifyPropertyChanged("SelectedExtensible");
            }
        }



        /// <summary>
        /// Replaces the collection's contents with the principal's stored entries and keeps the
        /// selection on the same entry if it still exists.
        /// </summary>
        public void LoadExtensible()
        {
            // A plain object placeholder makes the later cast yield null, so with nothing selected
            // the selection is left untouched.
            Object selected = new Object();
            if (SelectedExtensible != null)
            {
                selected = SelectedExtensible;
            }
            // Clearing and refilling the same instance, rather than assigning a new one, lets
            // views bound to it see the change through collection notifications.
            _ExtensibleItems.Clear();
            foreach (SELLARIOExtensibleObject item in SELLARIOExtensibleObject.GetItemsByMatchcode(PrincipalGUID.Value, null))
            {
                _ExtensibleItems.Add(item);
            }
            SELLARIOExtensibleObject previous = selected as SELLARIOExtensibleObject;
            // The match is by GUID because the refilled items are new objects. If the previous
            // entry is gone, FirstOrDefault returns null and the selection is cleared.
            if (previous != null)
                SelectedExtensible = ExtensibleItems.Where(item => item.GUID == previous.GUID).FirstOrDefault();
        }
    }
}
