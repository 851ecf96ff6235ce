/*
 * Lets the user drop files onto a templated border and turns each dropped path that names an
 * existing file into a SELLARIOFile in the DocumentItems list of a SELLARIODocumentAddFileContext.
 * OnLoaded builds that context from the application's page layout context and makes it the
 * DataContext. OnApplyTemplate hooks the Drop event of the "DropBorder" part and sets the item
 * template of the "lstItems" list. A drop changes nothing if it comes before the context exists,
 * or if no layout context was found. Dispose and the finalizer release the context and unhook
 * Drop.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using System.IO;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Controls.List;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SELLARIODocHubAddFileByDrop : SeriesControlBase
    {
        /// <summary>
        /// Passed to the context and also written into the MandantGUID of every dropped file.
        /// </summary>
        Guid PrincipalGUID;
        Guid UserGUID;
        /// <summary>
        /// Null until OnLoaded finds a page layout context; the same object then becomes the
        /// DataContext.
        /// </summary>
        SELLARIODocumentAddFileContext ctx;

        /// <summary>
        /// When true, the context is created with Guid.Empty instead of the selected item's GUID.
        /// </summary>
        bool _IsHubControl = false;
        /// <summary>
        /// Copied into the Filter of every dropped file; empty when not given.
        /// </summary>
        string _ContentType = string.Empty;
        
        /// <summary>
        /// Only stores the values; the context is created in OnLoaded and the drop handler is
        /// attached in OnApplyTemplate.
        /// </summary>
        public SELLARIODocHubAddFileByDrop(Guid principalGUID, Guid userGUID, bool IsHubControl = false, string contentType="")
        {
            // LOGIC ............................... 
            this.PrincipalGUID = principalGUID;
            this.UserGUID = userGUID;
            this._IsHubControl = IsHubControl;
            this._ContentType = contentType;
            
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }
        
        static SELLARIODocHubAddFileByDrop()
        {
            // RESOURCES ............................... 
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIODocHubAddFileByDrop), new FrameworkPropertyMetadata(typeof(SELLARIODocHubAddFileByDrop)));
        }

        ~SELLARIODocHubAddFileByDrop()
        {
            // Cleanup here is best effort: any exception is swallowed.
            try
            {
                this.Loaded -= OnLoaded;

                if (ctx != null)
                    ctx.Dispose();
            
                if (DropBorder != null)
                    DropBorder.Drop -= OnFileDrop;
            }
            catch { }
        }

        #region fields    
        public Border DropBorder
        {
            get { return (Border)GetValue(DropBorderProperty); }
            set { SetValue(DropBorderProperty, value); }
        }

        /// <summary>
        /// Filled from the template in OnApplyTemplate and kept so Dispose and the finalizer can
        /// unhook its Drop event.
        /// </summary>
        public static readonly DependencyProperty DropBorderProperty =
            DependencyProperty.Register("DropBorder", typeof(Border), typeof(SELLARIODocHubAddFileByDrop));

        #endregion        

        #region eyvents
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            ISeriesPageLayout pl = ((SeriesApplication)Application.Current).GetPageLayout() as ISeriesPageLayout;
            if (pl != null)
            {
                IContextMinimal context = pl.Context;
                if (context != null)
                {
                    // Outside hub mode context.SelectedItem is dereferenced, so a selected item
                    // must exist. Example: a selected item with GUID X gives a context for
                    // (PrincipalGUID, UserGUID, X).
                    if(!this._IsHubControl)
                        ctx = new SELLARIODocumentAddFileContext(PrincipalGUID, UserGUID, context.SelectedItem.GUID);                  
                    else
                        ctx = new SELLARIODocumentAddFileContext(PrincipalGUID, UserGUID, Guid.Empty);                  
                    
                    DataContext = ctx;
                }

            }
        }

        /// <summary>
        /// A drop area that left the screen (its page replaced, the center cleared after the
        /// upload) releases its context, so an older, emptied list cannot take the next
        /// "AddRelatedDocumentItems" from the drop area shown now.
        /// </summary>
        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (ctx != null)
                ctx.Dispose();
        }
               

        /// <summary>
        /// Each drop replaces the list rather than adding to it. A file that fails while being read
        /// is skipped silently; any other failure is rethrown as a new Exception whose message is
        /// the original stack trace.
        /// </summary>
        void OnFileDrop(object sender, DragEventArgs e)
        {
            try
            {
                // checken, ob wir drop-argumente haben                
                if (ctx != null && e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // alle dropped files holen
                    string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                    ctx.DocumentItems.Clear();
                    foreach (string filename in filenames)
                    {
                        // Directories and vanished paths fail this test and are skipped, so
                        // dropping two files and one folder yields two items.
                        if (File.Exists(filename))
                        {                            
                            try
                            {
                                FileInfo fi = new FileInfo( filename );
                                SELLARIOFile mf = new SELLARIOFile();

                                // A fresh GUID per drop, so the same file dropped twice becomes
                                // two distinct items.
                                mf.GUID = Guid.NewGuid();
                                mf.MandantGUID = this.PrincipalGUID;
                                // Title and FileName both get the bare name with extension, e.g.
                                // "report.pdf"; the full path stays in OriginalFullFileName.
                                mf.Title = fi.Name;
                                mf.Description = "";
                                mf.OriginalFullFileName = filename;
                                mf.FileName = new FileInfo(filename).Name;
                                mf.Filter = this._ContentType;
                                
                                ctx.DocumentItems.Add(mf);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception( ex.StackTrace );
            }
        }
        #endregion



        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Border holen ...  
            this.DropBorder = base.Template.FindName("DropBorder", this) as Border;
            
            if (this.DropBorder != null)
                this.DropBorder.Drop += this.OnFileDrop;

            // Dereferenced without a check, so the template must contain a SeriesListView named
            // "lstItems".
            SeriesListView listView = base.Template.FindName("lstItems", this) as SeriesListView;
            listView.ItemTemplate = SeriesHelper.GetDataTemplateByString(SELLARIOFile.GetListTemplate());            
        }
                

        public override void Dispose()
        {
            base.Dispose();
            
            this.Loaded -= OnLoaded;

            if (ctx != null)
            {
                ctx.Dispose();

                if (DataContext != null)
                {
                    try
                    {
                        // If DataContext holds another type, the cast gives null, the call throws,
                        // the catch swallows it and DataContext is left as it was.
                        SELLARIODocumentAddFileContext seriesCtx = DataContext as SELLARIODocumentAddFileContext;
                        seriesCtx.Dispose();
                        seriesCtx = null;
                        base.DataContext = null;
                    }
                    catch { }
                }
            }

            if (this.DropBorder != null)                
                this.DropBorder.Drop -= OnFileDrop;

        }
    }
}
