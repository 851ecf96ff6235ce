using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using System.Reflection;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Static helpers for the series UI layer. The public arrays are name whitelists, and the
    /// cached list properties further down join them with enum names to build picker entries on
    /// first read. The extension methods climb the WPF element tree to the nearest ancestor of a
    /// given kind. The remaining methods clean user-entered names, parse XAML strings into
    /// templates, map strings to enum values, and reach the master page, frame, page layout and
    /// organizer footer through the running WPF Application.
    /// </summary>
    public static class SeriesHelper
    {
        /// <summary>
        /// Whitelist read by the ControlTypes getter: a TextControlTypeENUM name becomes a picker
        /// entry only if it appears here with the same spelling and case. The array is a public,
        /// writable field. Changing it affects the list only if done before ControlTypes is first
        /// read, because the getter builds its cache once, while the cache is empty.
        /// </summary>
        public static string[] AllowedControlTypes = new string[]{
                "TextBox"
                , "MultiLineTextBox"
                , "DateBox"
                , "TimeBox"
                , "IntegerBox"
                , "DecimalBox"
                , "CheckBox"
                , "ItemsComboBox"
                , "PeopleBox"
                , "RatingBox"
                , "PriorityBox"
                , "DocumentFile"
                , "Category"
                , "HyperlinkBox"
                , "HyperlinkBlock"
                };

        /// <summary>
        /// Defines the SELLARIO series types.
        /// "light" (lighter series design) or "dark" (darker series design)
        /// </summary>
        public static string[] AllowedSeriesTypes = new string[] { "light", "dark" };

        /// <summary>
        /// Defines the SELLARIO List types to show.
        /// "ListView" (List is shown as classical Designer) or "WrappingList" (List is Wrappinglist)
        /// </summary>
        public static string[] AllowedListTypes = new string[] { "ListView", "WrappingList" };

        /// <summary>
        /// Supportet MasterPages in a dynamic Project
        /// </summary>
        public static string[] AllowedMasterPages = new string[] { "Series" };
        

        /// <summary>
        /// Supportet PageLayouts in a dynamic Project
        /// </summary>
        public static string[] AllowedPageLayouts = new string[] { "Lines", "Parts",  "Columns", "Zones", "Fields" };
             

        /// <summary>
        /// Creation Types
        /// </summary>
        public static string[] AllowedCustomizationTypes = new string[] { "Form Definition", "Custom Control", "Custom Event", "Custom App", "Custom Self Service" };

        /// <summary>
        /// Supported Types for Multiple KDS-XML On-the-fly Creation
        /// </summary>
        public static string[] AllowedFormTypes = new string[] { "Form", "List", "Page" };

        /// <summary>
        /// Supported Types for Multiple Removement of referenced files
        /// </summary>
        public static string[] AllowedRelatedAssignRemovements = new string[] { "Documents","Pictures","Music","Videos" };

        /// <summary>
        /// Defines the colum's ADD/EDIT Types
        /// "ReadOnly" (Column is not editable and shown after the GUID)
        /// "Edit" (Column is editable but shown after the primary content columns)
        /// "InVisible" (Column is invisible)
        /// "Add" (Column is editable and shown after the GUID)
        /// "OnlyAdd" (while addition mode the column is editable and shown after the GUID)
        /// </summary>
        public static string[] AllowedColumnAddEditTypes = new string[] { "ReadOnly", "Edit", "InVisible", "Add", "OnlyAdd"  };

        /// <summary>
        /// Document Types supported under the Documents menu items and reading their properties and direct content.
        /// </summary>
        public static string[] AllowedDocumentTypes = new string[] {
                        "doc",
                        "docx",
                        "dot",
                        "ppt",
                        "pps",
                        "pptx",
                        "xls",
                        "xlsx",
                        "pdf",
                        "txt",
                        "rtf",
                        "html",
                        "htm",
                        "xml",
                        "xslt",
                        "csv",
                        "asp",
                        "aspx",
                        "mpp",
                        "dot",
                        "zip",
                        "wsp",
                        "rar",
                        "ace",
                        "bat",
                        "cab",
                        "eml",
                        "exe",
                        "dll",
                        "gz",
                        "hlp",
                        "inf",
                        "ini",
                        "iso",
                        "msi",
                        "otg",
                        "oth",
                        "otp",
                        "ots",
                        "ott",
                        "ovr",
                        "reg"
                        };

        /// <summary>
        /// Image Types supported under the Documents menu items and reading their properties and direct content.
        /// </summary>
        public static string[] AllowedImageTypes = new string[] {
                        "bmp",
                        "jpg",
                        "jpeg",
                        "jpe",
                        "gif",
                        "png",
                        "tif",
                        "tiff",
                        "wpg",
                        "psp",
                        "psd",
                        "ico",
                        "pcx",
                        "pdp",
                        "" };

        /// <summary>
        /// Video Types supported under the Documents menu items and reading their properties and direct content.
        /// </summary>
        public static string[] AllowedVideoTypes = new string[] {
                        "mpeg",
                        "avi",
                        "mpg",
                        "wmv",
                        "swf",
                        "mp2",
                        "mov",
                        "mp4",
                        "flv",
                        "mpe" };

        /// <summary>
        /// Audio Types supported under the Documents menu items and reading their properties and direct content.
        /// </summary>
        public static string[] AllowedAudioTypes = new string[] {
                        "mp3",
                        "wav",
                        "wmf",
                        "wma",
                        "midi" };

        /// <summary>
        /// Favorites Types supported.
        /// </summary>
        public static string[] AllowedFavoritesTypes = new string[] {
                        "List",
                        "Form",
                        "Page"
                        };
                
        /// <summary>
        /// Custom Event Types supported.
        /// </summary>
        public static string[] AllowedCustomEventTypes = new string[] { "FormLoadedSync" };
        
             
        /// <summary>
        /// Cache behind FavoriteTypes. An empty list means not built yet: the getter fills it on
        /// the first read and returns the same instance afterwards, so items a caller adds or
        /// removes through that reference are seen by every later reader. Assigning null through
        /// the setter makes the next read throw NullReferenceException, because the getter reads
        /// Count without a null test.
        /// </summary>
        private static List<SELLARIOBaseObject> _FavoriteTypes = new List<SELLARIOBaseObject>();
        /// <summary>
        /// Cache behind EditTypes, filled from UIPropertyTypeENUM names on the first read while
        /// empty; the same rules as for _FavoriteTypes apply.
        /// </summary>
        private static List<SELLARIOBaseObject> _EditTypes = new List<SELLARIOBaseObject>();
        /// <summary>
        /// Cache behind ControlTypes, built from the TextControlTypeENUM names that
        /// AllowedControlTypes also lists.
        /// </summary>
        private static List<SELLARIOBaseObject> _ControlTypes = new List<SELLARIOBaseObject>();
        /// <summary>
        /// Cache behind ListTypes, built from the SeriesListType names that AllowedListTypes also
        /// lists.
        /// </summary>
        private static List<SELLARIOBaseObject> _ListTypes = new List<SELLARIOBaseObject>();
        /// <summary>
        /// Cache behind PageLayouts, built from the SeriesPageLayoutType names that
        /// AllowedPageLayouts also lists. If every name is filtered out, any of these caches stays
        /// empty, and its getter scans the enum again on each read.
        /// </summary>
        private static List<SELLARIOBaseObject> _PageLayouts = new List<SELLARIOBaseObject>();                 


        /// <summary>
        /// Gets the type of the UI from.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="prop">The prop.</param>
        /// <returns></returns>
        public static UIPropertyTypeENUM GetUIType(Type type, string prop)
        {
            // Returns the UIPropertyTypeENUM stored on the public property whose name equals prop,
            // compared with ordinal, case-sensitive ==. GetProperties without binding flags lists
            // only public instance and static properties, so a non-public property is never found.
            // If a name occurs more than once, as with a property hidden by new, each copy is
            // checked in turn and the first one carrying the attribute decides.
            foreach (PropertyInfo item in type.GetProperties())
            {
                if (item.Name == prop)
                {
                    foreach (object iattr in item.GetCustomAttributes(true))
                    {
                        Type attrType = iattr.GetType();
                        // The attribute's type is compared exactly, so a subclass of
                        // UIPropertyTypeATTRIBUTE is not recognised.
                        if (attrType == typeof(UIPropertyTypeATTRIBUTE))
                        {
                            // The first matching attribute wins; later attributes on the same
                            // property are never read.
                            return ((UIPropertyTypeATTRIBUTE)iattr).PropertyType;
                        }
                    }
                }
            }
            // Reached when no public property has that name or none carries the attribute. A
            // misspelled name such as "titel" for Title therefore yields Edit without any error.
            return UIPropertyTypeENUM.Edit;
        }

        private static void IterateOverProperties()
        {           
        }

        /// <summary>
        /// Tries the find ISeries.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static ISlate TryFindISlate(this DependencyObject child)
        {
            // The search starts at the parent, so child itself is never tested, even when it
            // implements ISlate. Each level costs one recursive call, and the climb ends with null
            // at the top of the tree. For a TextBox inside a Grid inside an ISlate control, the
            // Grid is checked first and the ISlate control is returned on the second step.
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            ISlate parent = parentObject as ISlate;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindISlate(parentObject);
            }
        }

        /// <summary>
        /// Tries the find I related list.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static IRelatedList TryFindIRelatedList(this DependencyObject child)
        {
            // Same upward search as TryFindISlate, returning the nearest IRelatedList ancestor.
            // With related lists nested inside each other, the innermost one that encloses child
            // is returned.
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            IRelatedList parent = parentObject as IRelatedList;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindIRelatedList(parentObject);
            }
        }

        /// <summary>
        /// Tries the find I master page.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static ISeriesMasterPage TryFindIMasterPage(this DependencyObject child)
        {
            // Returns the nearest ISeriesMasterPage ancestor, or null. The climb follows a logical
            // parent wherever GetParentObject finds one, so the chain can differ from the visual
            // tree alone.
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            ISeriesMasterPage parent = parentObject as ISeriesMasterPage;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindIMasterPage(parentObject);
            }
        }

        /// <summary>
        /// Tries the find I page layout.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static ISeriesPageLayout TryFindIPageLayout(this DependencyObject child)
        {
            // Returns the nearest ISeriesPageLayout ancestor, or null. The three context lookups
            // below stop at this same ancestor.
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            ISeriesPageLayout parent = parentObject as ISeriesPageLayout;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindIPageLayout(parentObject);
            }
        }

        /// <summary>
        /// Tries the find I frame.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static ISeriesFrame TryFindIFrame(this DependencyObject child)
        {
            // Returns the nearest ISeriesFrame ancestor, or null, by the same upward climb.
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            ISeriesFrame parent = parentObject as ISeriesFrame;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindIFrame(parentObject);
            }
        }

        /// <summary>
        /// Tries the find I context minimal.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static IContextMinimal TryFindIContextMinimal(this DependencyObject child)
        {
            // Unlike the lookups above, this one stops at the nearest ISeriesPageLayout ancestor
            // and returns its Context, not the layout itself. If that Context is null, null is
            // returned and outer layouts are not consulted, so a null result does not prove that
            // no layout exists above child.
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            ISeriesPageLayout parent = parentObject as ISeriesPageLayout;
            if (parent != null)
            {
                return parent.Context;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindIContextMinimal(parentObject);
            }
        }

        /// <summary>
        /// Tries the find I marketplace production context.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static IMarketplaceProductionContext TryFindIMarketplaceProductionContext(this DependencyObject child)
        {
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            ISeriesPageLayout parent = parentObject as ISeriesPageLayout;
            if (parent != null)
            {
                // Reads GenericContext, not Context. When the nearest layout's generic context is
                // of another type, the as cast yields null and the search ends there rather than
                // moving on to an outer layout.
                return parent.GenericContext as IMarketplaceProductionContext;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindIMarketplaceProductionContext(parentObject);
            }
        }

        /// <summary>
        /// Tries the find I process context minimal.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static ISeriesProcessContext TryFindIProcessContextMinimal(this DependencyObject child)
        {
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            ISeriesPageLayout parent = parentObject as ISeriesPageLayout;
            if (parent != null)
            {
                // Casts the nearest layout's Context to ISeriesProcessContext. A context of
                // another type gives null and ends the search, just as in
                // TryFindIMarketplaceProductionContext.
                return parent.Context as ISeriesProcessContext;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindIProcessContextMinimal(parentObject);
            }
        }

        /// <summary>
        /// Tries the find parent.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        public static T TryFindParent<T>(this DependencyObject child)
          where T : DependencyObject
        {
            // Generic form of the same climb. The DependencyObject constraint makes T a reference
            // type, which is what lets the as cast and the null return compile. Interface types do
            // not satisfy the constraint, so searches for interfaces use the dedicated methods
            // above.
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindParent<T>(parentObject);
            }
        }


        /// <summary>
        /// Gets the parent object.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns></returns>
        private static DependencyObject GetParentObject(this DependencyObject child)
        {
            // Chooses the parent in a fixed order: a ContentElement's content parent, then its
            // logical parent; otherwise a FrameworkElement's logical parent; otherwise the visual
            // parent. A null child returns null, which is how every recursive search above stops.
            if (child == null) return null;
            ContentElement contentElement = child as ContentElement;
            DependencyObject parent;
            if (contentElement != null)
            {
                parent = ContentOperations.GetParent(contentElement);
                if (parent != null) return parent;

                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                // A ContentElement returns here in every case and never reaches VisualTreeHelper.
                // VisualTreeHelper.GetParent accepts only Visual and Visual3D objects and throws
                // InvalidOperationException for anything else.
                return fce != null ? fce.Parent : null;
            }
            FrameworkElement frameworkElement = child as FrameworkElement;
            if (frameworkElement != null)
            {
                // A FrameworkElement created by a template has no logical Parent, so it falls
                // through to its visual parent. An element with a logical Parent follows that link
                // instead, even where the visual parent differs.
                parent = frameworkElement.Parent;
                if (parent != null) return parent;
            }

            //if it's not a ContentElement, rely on VisualTreeHelper
            return System.Windows.Media.VisualTreeHelper.GetParent(child);
        }

        /// <summary>
        /// Sets the center.
        /// </summary>
        /// <param name="ctl">The CTL.</param>
        public static void SetCenter(Control ctl)
        {
            // GetApplication casts Application.Current directly. With no running application it
            // yields null and the next line throws NullReferenceException; with an application of
            // another type, the cast itself throws. A master page that does not implement
            // ISeriesMasterPage makes the call do nothing, with no message.
            SeriesApplication application = SeriesHelper.GetApplication();
            ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
            if(_MasterPage!=null)
            {
                _MasterPage.SetCenter(ctl);
            }
        }

        /// <summary>
        /// Sets the action.
        /// </summary>
        /// <param name="ctl">The CTL.</param>
        public static void SetAction(Control ctl)
        {
            // Same route as SetCenter, passing ctl to the master page's SetAction.
            SeriesApplication application = SeriesHelper.GetApplication();
            ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
            if (_MasterPage != null)
            {
                _MasterPage.SetAction(ctl);
            }
        }

        /// <summary>
        /// Sets the content.
        /// </summary>
        /// <param name="ctl">The CTL.</param>
        public static void SetContent(Control ctl)
        {
            // Same route as SetCenter, passing ctl to the master page's SetContent.
            SeriesApplication application = SeriesHelper.GetApplication();
            ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
            if (_MasterPage != null)
            {
                _MasterPage.SetContent(ctl);
            }
        }

        /// <summary>
        /// Collects the given directory and all of its subdirectories.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="pathes">The collected pathes.</param>
        public static void GetAllDirectories(string path, ref List<string> pathes)
        {
            // Collects path and every directory below it in depth-first pre-order, adding each
            // directory before its children. For A containing B, with C inside B, the list becomes
            // A, A\B, A\B\C. A path that does not exist adds nothing and logs nothing. The list
            // must already exist, since items are appended to it.
            if (System.IO.Directory.Exists(path))
            {
                pathes.Add(path);
                try
                {
                    // GetDirectories returns subdirectory paths already joined to path, so each
                    // recursive call receives a path it can test directly.
                    foreach (string directory in System.IO.Directory.GetDirectories(path))
                    {
                        GetAllDirectories(directory, ref pathes);
                    }
                }
                catch (Exception ex)
                {
                    // An exception while listing this level, such as denied access, ends the loop
                    // here: siblings not yet visited are skipped, but this directory stays in the
                    // list. Failures deeper down are caught by the recursive call's own handler,
                    // so they do not stop the parent's loop. Only the stack trace is written, not
                    // the message.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("Errors", "txt", ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Checks the not to translate words.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static bool CheckNotToTranslateWords(this string value)
        {
            // Returns true when value may be translated and false for the reserved words. A null
            // value matches neither word, so it returns true.
            string[] _NotToTranslateSet = {
                                              "Quarevel"
                                              ,"SELLARIO"
                                          };
            // The whole value must equal one of the words exactly and case-sensitively. "SELLARIO"
            // returns false, while "SELLARIO App" or "sellario" returns true.
            if(_NotToTranslateSet.Contains(value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the name column conventions.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string CheckLanguageLabelConventions(this string value)
        {
            // Turns a label into plain text: each listed symbol becomes a space and the German
            // umlauts become two-letter forms, while letters, digits and spaces stay. The
            // replacements run in order on the growing result. For "Größe/Höhe (cm)", the symbols
            // give "Größe Höhe  cm ", then ß becomes a space and ö becomes oe, giving "Groe e
            // Hoehe  cm ". A null value throws NullReferenceException at the first Replace.
            string _Check = value;

            _Check = _Check.Replace("^", " ");
            _Check = _Check.Replace("°", " ");
            _Check = _Check.Replace("!", " ");
            _Check = _Check.Replace("²", " ");
            _Check = _Check.Replace("³", " ");
            _Check = _Check.Replace("§", " ");
            _Check = _Check.Replace("$", " ");
            _Check = _Check.Replace("%", " ");
            _Check = _Check.Replace("&", " ");
            _Check = _Check.Replace("/", " ");
            _Check = _Check.Replace("(", " ");
            _Check = _Check.Replace("[", " ");
            _Check = _Check.Replace(")", " ");
            _Check = _Check.Replace("]", " ");
            _Check = _Check.Replace("=", " ");
            _Check = _Check.Replace("}", " ");
            _Check = _Check.Replace("?", " ");
            _Check = _Check.Replace("ß", " ");
            _Check = _Check.Replace("\\", " ");
            _Check = _Check.Replace("´", " ");
            _Check = _Check.Replace("`", " ");
            _Check = _Check.Replace("*", " ");
            _Check = _Check.Replace("+", " ");
            _Check = _Check.Replace("~", " ");
            _Check = _Check.Replace("'", " ");
            _Check = _Check.Replace("#", " ");
            _Check = _Check.Replace("-", " ");
            _Check = _Check.Replace("_", " ");         
            _Check = _Check.Replace(".", " ");
            _Check = _Check.Replace(":", " ");
            _Check = _Check.Replace(",", " ");
            _Check = _Check.Replace(";", " ");
            _Check = _Check.Replace("µ", " ");
            _Check = _Check.Replace("<", " ");
            _Check = _Check.Replace(">", " ");
            _Check = _Check.Replace("|", " ");
            _Check = _Check.Replace("@", " ");
            _Check = _Check.Replace("€", " ");
            // Capital umlauts become a capital plus a lower-case e, so "ÖL" turns into "OeL".
            _Check = _Check.Replace("Ö","Oe");
            _Check = _Check.Replace("Ä", "Ae");
            _Check = _Check.Replace("Ü","Ue");
            _Check = _Check.Replace("ö","oe");
            _Check = _Check.Replace("ä","ae");
            _Check = _Check.Replace("ü", "ue");
            _Check = _Check.Replace(" ", " "); 

            return _Check;
        }

        /// <summary>
        /// Checks the name conventions.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string CheckNameConventions(this string value)
        {
            // Builds an identifier-like name. The same symbols as in CheckLanguageLabelConventions
            // are deleted instead of turned into spaces, umlauts are expanded the same way, and
            // spaces are removed last. Digits, and letters outside the list such as é or a tab,
            // pass through. "Größe/Höhe (cm)" becomes "GrößeHöhe cm", then "GroeeHoehe cm", then
            // "GroeeHoehecm". Input made only of listed symbols returns an empty string.
            string _Check = value;

            _Check = _Check.Replace("^", "");
            _Check = _Check.Replace("°", "");
            _Check = _Check.Replace("!", "");
            _Check = _Check.Replace("²", "");
            _Check = _Check.Replace("³", "");
            _Check = _Check.Replace("§", "");
            _Check = _Check.Replace("$", "");
            _Check = _Check.Replace("%", "");
            _Check = _Check.Replace("&", "");
            _Check = _Check.Replace("/", "");
            _Check = _Check.Replace("(", "");
            _Check = _Check.Replace("[", "");
            _Check = _Check.Replace(")", "");
            _Check = _Check.Replace("]", "");
            _Check = _Check.Replace("=", "");
            _Check = _Check.Replace("}", "");
            _Check = _Check.Replace("?", "");
            _Check = _Check.Replace("ß", "");
            _Check = _Check.Replace("\\", "");
            _Check = _Check.Replace("´", "");
            _Check = _Check.Replace("`", "");
            _Check = _Check.Replace("*", "");
            _Check = _Check.Replace("+", "");
            _Check = _Check.Replace("~", "");
            _Check = _Check.Replace("'", "");
            _Check = _Check.Replace("#", "");
            _Check = _Check.Replace("-", "");
            _Check = _Check.Replace("_", "");
            _Check = _Check.Replace(".", "");
            _Check = _Check.Replace(":", "");
            _Check = _Check.Replace(",", "");
            _Check = _Check.Replace(";", "");
            _Check = _Check.Replace("µ", "");
            _Check = _Check.Replace("<", "");
            _Check = _Check.Replace(">", "");
            _Check = _Check.Replace("|", "");
            _Check = _Check.Replace("@", "");
            _Check = _Check.Replace("€", "");
            _Check = _Check.Replace("Ö", "Oe");
            _Check = _Check.Replace("Ä", "Ae");
            _Check = _Check.Replace("Ü", "Ue");
            _Check = _Check.Replace("ö", "oe");
            _Check = _Check.Replace("ä", "ae");
            _Check = _Check.Replace("ü", "ue");
            // Removing spaces joins words, so "Order Date" becomes "OrderDate".
            _Check = _Check.Replace(" ", "");            

            return _Check;
        }

        /// <summary>
        /// Checks the name column conventions.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string CheckNameColumnConventions(this string value)
        {
            // Column-name variant of CheckNameConventions that also strips every digit. "Field
            // 1_a" loses the underscore and the space, giving "Field1a", and then the 1, giving
            // "Fielda". Digit-only input such as "123" becomes an empty string. Distinct inputs
            // can collapse to the same name: "Amount1" and "Amount 2" both give "Amount".
            string _Check = value;

            _Check = _Check.Replace("^", "");
            _Check = _Check.Replace("°", "");
            _Check = _Check.Replace("!", "");
            _Check = _Check.Replace("²", "");
            _Check = _Check.Replace("³", "");
            _Check = _Check.Replace("§", "");
            _Check = _Check.Replace("$", "");
            _Check = _Check.Replace("%", "");
            _Check = _Check.Replace("&", "");
            _Check = _Check.Replace("/", "");
            _Check = _Check.Replace("(", "");
            _Check = _Check.Replace("[", "");
            _Check = _Check.Replace(")", "");
            _Check = _Check.Replace("]", "");
            _Check = _Check.Replace("=", "");
            _Check = _Check.Replace("}", "");
            _Check = _Check.Replace("?", "");
            _Check = _Check.Replace("ß", "");
            _Check = _Check.Replace("\\", "");
            _Check = _Check.Replace("´", "");
            _Check = _Check.Replace("`", "");
            _Check = _Check.Replace("*", "");
            _Check = _Check.Replace("+", "");
            _Check = _Check.Replace("~", "");
            _Check = _Check.Replace("'", "");
            _Check = _Check.Replace("#", "");
            _Check = _Check.Replace("-", "");
            _Check = _Check.Replace("_", "");
            _Check = _Check.Replace(".", "");
            _Check = _Check.Replace(":", "");
            _Check = _Check.Replace(",", "");
            _Check = _Check.Replace(";", "");
            _Check = _Check.Replace("µ", "");
            _Check = _Check.Replace("<", "");
            _Check = _Check.Replace(">", "");
            _Check = _Check.Replace("|", "");
            _Check = _Check.Replace("@", "");
            _Check = _Check.Replace("€", "");
            _Check = _Check.Replace("Ö", "Oe");
            _Check = _Check.Replace("Ä", "Ae");
            _Check = _Check.Replace("Ü", "Ue");
            _Check = _Check.Replace("ö", "oe");
            _Check = _Check.Replace("ä", "ae");
            _Check = _Check.Replace("ü", "ue");
            _Check = _Check.Replace(" ", "");
            // Digits are stripped after the spaces, so "Col 12" ends as "Col".
            _Check = _Check.Replace("1", "");
            _Check = _Check.Replace("2", "");
            _Check = _Check.Replace("3", "");
            _Check = _Check.Replace("4", "");
            _Check = _Check.Replace("5", "");
            _Check = _Check.Replace("6", "");
            _Check = _Check.Replace("7", "");
            _Check = _Check.Replace("8", "");
            _Check = _Check.Replace("9", "");
            _Check = _Check.Replace("0", "");

            return _Check;
        }

        /// <summary>
        /// Extracts the hyperlink.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <returns></returns>
        public static string ExtractHyperlink(string link)
        {
           // Acts only on text containing http, www or // anywhere; other text is returned
           // unchanged by the last line. A null link throws inside the try, and the catch returns
           // null.
           try
            {
                if (link.Contains("http") || link.Contains("www") || link.Contains("//"))
                {
                    if (!link.StartsWith("http"))
                    {
                        // Text that mentions www or // but does not start with http gets the http
                        // scheme in front, so a bare host starting with www becomes an http
                        // address. The test is case-sensitive, so text starting with HTTP is
                        // prefixed as well.
                        link = "http://" + link;
                    }

                    if (link.EndsWith("/"))
                    {
                        link = link.Substring(0, link.Length);
                    }

                    // The pattern is anchored at both ends, so a match spans the whole link apart
                    // from a final newline that $ may leave outside. A matching link therefore
                    // comes back as it stands after the prefix step, and a non-matching one is
                    // returned as well.
                    System.Text.RegularExpressions.Regex ex =
                    new System.Text.RegularExpressions.Regex
                    (@"^http(s)?://([\w-]+.)+[\w-]+(/[\w- ./?%&=])?$");

                    System.Text.RegularExpressions.MatchCollection mc = ex.Matches(link);

                    if (mc.Count >= 1)
                    {
                        System.Text.RegularExpressions.Match m = mc[0];

                        return m.Value;
                    }
                    else
                    {
                        return link;
                    }
                }
            }
            catch (Exception)
            {
                // Returns link as it stood when the exception was thrown, so a prefix added
                // earlier is kept.
                return link;
            }

            return link;
        }



        /// <summary>
        /// Gets the data template by string.
        /// </summary>
        /// <param name="xaml">The xaml.</param>
        /// <returns></returns>
        public static System.Windows.DataTemplate GetDataTemplateByString(string xaml)
        {
            // Parses caller-supplied XAML into a DataTemplate. Text without "<DataTemplate" gives
            // the two-line standard template, and so does any exception while parsing, including
            // one from a null xaml. A broken template therefore shows Title and Description
            // instead of failing.
            try
            {
                if (xaml.Contains(@"<DataTemplate"))
                {
                    string _extension = string.Empty;

                    #region Build Standard Extension

                    // Collects only the namespace declarations the text does not already mention;
                    // see BuildStandardExtension.
                    _extension = BuildStandardExtension(xaml, _extension);
                    
                    #endregion
                                    
                    // Inserts the declarations right after the element name, so the root tag
                    // carries the namespaces XamlReader needs to resolve the element types.
                    // String.Replace changes every occurrence of the text, not only the root tag.
                    xaml = xaml.Replace(@"<DataTemplate", @"<DataTemplate " + _extension);

                    // If the markup's root is some other element that merely contains a
                    // DataTemplate, Parse succeeds, the as cast yields null, and null is returned
                    // instead of the standard template.
                    return System.Windows.Markup.XamlReader.Parse(xaml)
                        as System.Windows.DataTemplate;
                }
                else
                {
                    //return default template
                    return GetStandardDataTemplate();
                }
            }
            catch (Exception)
            {
                // GetStandardDataTemplate runs inside the catch without a guard of its own, so an
                // exception there would leave this method.
                return GetStandardDataTemplate();
            }
        }

        /// <summary>
        /// Gets the standard simple data template.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.DataTemplate GetStandardSimpleDataTemplate()
        {
            // Single-row template: the bound Title in bold at size 14, inside a Border with
            // padding 3. The literal already declares the default and x namespaces, so
            // BuildStandardExtension returns an empty string and the Replace only adds a space.
            // There is no try, so a parse error reaches the caller.
            string _xaml =
                @"<DataTemplate " +
                @" xmlns" + "='" +
                @"http://schemas.microsoft.com/winfx/2006/xaml/presentation" +
                "'" + " " +
                @" xmlns:x" + "='" +
                @"http://schemas.microsoft.com/winfx/2006/xaml" +
                "'" + " " +
                @" xmlns:infra" + "='" +
                @"clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure" +
                "'" + " " +
                @">" +
                @"<Border " +
                @" Padding" + "='" +
                @"3" +
                "' " +
                @">" +
                @"<Grid>"+
                    @"<Grid.ColumnDefinitions>"+
                        @"<ColumnDefinition Width='*'/>"+
                    @"</Grid.ColumnDefinitions>"+
                    @"<Grid.RowDefinitions>"+
                        @"<RowDefinition Height='Auto'/>"+
                    @"</Grid.RowDefinitions>"+
                    @"<TextBlock "+
                        @" Text='{Binding Path=Title, Mode=TwoWay}' "+
                        @" Margin='2' "+
                        @" FontSize='14' "+
                        @" FontWeight='Bold' "+
                        @" Grid.Column='0' "+
                        @" Grid.Row='0' "+
                    @" />" +
                @"</Grid>" +
                @"</Border>" +
                @"</DataTemplate>";

            string _extension = string.Empty;

            #region Build Standard Extension

            _extension = BuildStandardExtension(_xaml, _extension);
                    
            #endregion
                                    
            _xaml = _xaml.Replace(@"<DataTemplate", @"<DataTemplate " + _extension);

            return System.Windows.Markup.XamlReader.Parse(_xaml)
                as System.Windows.DataTemplate;
        }

        /// <summary>
        /// Gets the standard data template.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.DataTemplate GetStandardDataTemplate()
        {
            // Two-row template, also the fallback of GetDataTemplateByString: Title in bold at
            // size 14 in row 0 and Description at size 12 in row 1, both bound TwoWay. An item
            // without these properties shows empty rows, because a binding path that cannot be
            // resolved leaves the TextBlock blank instead of throwing.
            string _xaml =
                @"<DataTemplate " +
                @" xmlns" + "='" +
                @"http://schemas.microsoft.com/winfx/2006/xaml/presentation" +
                "'" + " " +
                @" xmlns:x" + "='" +
                @"http://schemas.microsoft.com/winfx/2006/xaml" +
                "'" + " " +
                @" xmlns:infra" + "='" +
                @"clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure" +
                "'" + " " +
                @">" +
                @"<Border " +
                @" Padding" + "='" +
                @"3" +
                "' " +
                @">" +
                @"<Grid>"+
                    @"<Grid.ColumnDefinitions>"+
                        @"<ColumnDefinition Width='*'/>"+
                    @"</Grid.ColumnDefinitions>"+
                    @"<Grid.RowDefinitions>"+
                        @"<RowDefinition Height='Auto'/>"+
                        @"<RowDefinition Height='Auto'/>" +
                    @"</Grid.RowDefinitions>"+
                    @"<TextBlock "+
                        @" Text='{Binding Path=Title, Mode=TwoWay}' "+
                        @" Margin='2' "+
                        @" FontSize='14' "+
                        @" FontWeight='Bold' "+
                        @" Grid.Column='0' "+
                        @" Grid.Row='0' "+
                    @" />" +
                    @"<TextBlock "+
                        @" Text='{Binding Path=Description, Mode=TwoWay}' "+
                        @" Margin='2' "+
                        @" FontSize='12' "+
                        @" Grid.Column='0' "+
                        @" Grid.Row='1' "+
                    @" />" +
                @"</Grid>" +
                @"</Border>" +
                @"</DataTemplate>";

            string _extension = string.Empty;

            #region Build Standard Extension

            // Returns an empty string here too, because the literal declares both namespaces
            // itself.
            _extension = BuildStandardExtension(_xaml, _extension);
                    
            #endregion
                                    
            _xaml = _xaml.Replace(@"<DataTemplate", @"<DataTemplate " + _extension);

            return System.Windows.Markup.XamlReader.Parse(_xaml)
                as System.Windows.DataTemplate;
        }

        /// <summary>
        /// Gets the control template by string.
        /// </summary>
        /// <param name="xaml">The xaml.</param>
        /// <returns></returns>
        public static System.Windows.Controls.ControlTemplate GetControlTemplateByString(string xaml)
        {
            // Has three outcomes. Null or empty text gives the module template that shows
            // ShortName. Text without "<ControlTemplate" gives the icon of
            // GetStandardControlTemplate. Any exception, parse errors included, gives the module
            // template again.
            try
            {
                if(!string.IsNullOrEmpty(xaml))
                {
                    if (xaml.Contains(@"<ControlTemplate"))
                    {
                        string _extension = string.Empty;

                        #region Build Standard Extension

                        _extension = BuildStandardExtension(xaml, _extension);

                        #endregion

                        xaml = xaml.Replace(@"<ControlTemplate", @"<ControlTemplate " + _extension);

                        // Every ampersand becomes the word and, so an unescaped & in text, which
                        // XML rejects, no longer stops the parse; "Sales & Costs" shows as "Sales
                        // and Costs". Escaped forms are rewritten too: "&lt;" reaches the parser
                        // as the text "andlt;".
                        xaml = xaml.Replace(@"&", "and");

                        // As with data templates, a parsed root of another type yields null rather
                        // than a fallback.
                        return System.Windows.Markup.XamlReader.Parse(xaml)
                            as System.Windows.Controls.ControlTemplate;
                    }
                    else
                    {
                        //return default template
                        return GetStandardControlTemplate();
                    }
                }
                else
                {
                    // Empty input is handled before the Contains test, which would throw on null.
                    return GetStandardModulControlTemplate();
                }
            }
            catch (Exception)
            {
                // The fallback's own Parse is not guarded here, so a failure in it escapes the
                // method.
                return GetStandardModulControlTemplate();
            }
        }

        /// <summary>
        /// Gets the standard control template.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.Controls.ControlTemplate GetStandardControlTemplate()
        {
            // Generic control icon drawn on a 50 by 50 Canvas and scaled by the Viewbox. It has a
            // 40 by 25 outlined rectangle at (5,5) and, below it, two filled bars: 20 by 10 at
            // (5,35) and 15 by 10 at (30,35). All strokes and fills use the templated control's
            // BorderBrush, and the Border takes its Background.
            string _xaml =
                @"<ControlTemplate TargetType=" + "\"" +
                @"Control" +
                "\"" + " " +
                @">" +
                @"<Viewbox>" +
                @"<Border " +
                @"Background=" + "\"" +
                @"{TemplateBinding Background}" +
                "\"" + " " +
                @">" +
                @"<Canvas " +
                @" Width=" + "\"" +
                @"50" +
                "\"" + " " +
                @" Height=" + "\"" +
                @"50" +
                "\"" + " " +
                @">" +
                @"<Rectangle " +
                @" Canvas.Left=" + "\"" +
                @"5" +
                "\"" + " " +
                @" Canvas.Top=" + "\"" +
                @"5" +
                "\"" + " " +
                @" Width=" + "\"" +
                @"40" +
                "\"" + " " +
                @" Height=" + "\"" +
                @"25" +
                "\"" + " " +
                @" Stroke=" + "\"" +
                @"{TemplateBinding BorderBrush}" +
                "\"" + " " +
                @" StrokeThickness=" + "\"" +
                @"3" +
                "\"" + " " +
                @" SnapsToDevicePixels=" + "\"" +
                @"True" +
                "\"" + " " +
                @"/>" +
                @" <Rectangle " +
                @" Canvas.Left=" + "\"" +
                @"5" +
                "\"" + " " +
                @" Canvas.Top=" + "\"" +
                @"35" +
                "\"" + " " +
                @" Width=" + "\"" +
                @"20" +
                "\"" + " " +
                @" Height=" + "\"" +
                @"10" +
                "\"" + " " +
                @" Stroke=" + "\"" +
                @"{TemplateBinding BorderBrush}" +
                "\"" + " " +
                @" Fill=" + "\"" +
                @"{TemplateBinding BorderBrush}" +
                "\"" + " " +
                @" StrokeThickness=" + "\"" +
                @"3" +
                "\"" + " " +
                @" SnapsToDevicePixels=" + "\"" +
                @"True" +
                "\"" + " " +
                @"/>" +
                @" <Rectangle " +
                @" Canvas.Left=" + "\"" +
                @"30" +
                "\"" + " " +
                @" Canvas.Top=" + "\"" +
                @"35" +
                "\"" + " " +
                @" Width=" + "\"" +
                @"15" +
                "\"" + " " +
                @" Height=" + "\"" +
                @"10" +
                "\"" + " " +
                @" Stroke=" + "\"" +
                @"{TemplateBinding BorderBrush}" +
                "\"" + " " +
                @" Fill=" + "\"" +
                @"{TemplateBinding BorderBrush}" +
                "\"" + " " +
                @" StrokeThickness=" + "\"" +
                @"3" +
                "\"" + " " +
                @" SnapsToDevicePixels=" + "\"" +
                @"True" +
                "\"" + " " +
                @"/>" +
                @" </Canvas>" +
                @"</Border>" +
                @"</Viewbox>" +
                @"</ControlTemplate>";

            string _extension = string.Empty;

            #region Build Standard Extension

            // The literal declares no namespaces, so both declarations are added here; without
            // them XamlReader could not resolve Viewbox, Border or Canvas.
            _extension = BuildStandardExtension(_xaml, _extension);
                    
            #endregion
                                    
            _xaml = _xaml.Replace(@"<ControlTemplate", @"<ControlTemplate " + _extension);

            return System.Windows.Markup.XamlReader.Parse(_xaml)
                as System.Windows.Controls.ControlTemplate;
        }

        /// <summary>
        /// Gets the standard modul control template.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.Controls.ControlTemplate GetStandardModulControlTemplate()
        {
            // Shows the DataContext's ShortName in bold at size 14, scaled to the available space.
            // The foreground comes from the static SeriesColors.GlobalForeground through x:Static,
            // which resolves only because BuildStandardExtension adds the x prefix. The infra
            // prefix is declared in the literal and points at this assembly's namespace.
            string _xaml =
                @"<ControlTemplate TargetType='Control' " +
                @" xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure' " +
                @" >" +
                @"<Viewbox>" +
                    @"<TextBlock " +
                        @" Text='{Binding Path=ShortName, Mode=TwoWay}' " +
                        @"  Margin='2' FontSize='14' FontWeight='Bold' " +
                        @"  Foreground='{x:Static infra:SeriesColors.GlobalForeground}' " +
                @" ></TextBlock>" +
                @"</Viewbox>" +
                @"</ControlTemplate>";

            string _extension = string.Empty;

            #region Build Standard Extension

            _extension = BuildStandardExtension(_xaml, _extension);
                    
            #endregion
                                    
            _xaml = _xaml.Replace(@"<ControlTemplate", @"<ControlTemplate " + _extension);

            return System.Windows.Markup.XamlReader.Parse(_xaml)
                as System.Windows.Controls.ControlTemplate;
        }

        /// <summary>
        /// Gets the trash template.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.Controls.ControlTemplate GetTrashTemplate()
        {
            try
            {           
                        // Empty-trash outline: a closed trapezoid from (10,10) across to (90,10)
                        // and down to (80,90) and (20,90). It is drawn at thickness 7 with
                        // SeriesColors.GlobalForegroundInvert on a 100 by 100 Canvas with a margin
                        // of 30, and scaled by the Viewbox. Both standard namespaces are added
                        // below.
                        string _xaml =
                        @"<ControlTemplate TargetType=" + "\'" +
                        @"Control" +
                        "\'" + " " +
                        @" xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure' " +
                        @">" +
                        @"<Viewbox>" +
                        @"<Border " +
                        @"Background=" + "\'" +
                        @"{TemplateBinding Background}" +
                        "\'" + " " +
                        @">" +
                        @"<Canvas " +
                        @" Margin=" + "\'" +
                        @"30" +
                        "\'" + " " +
                        @" Width=" + "\'" +
                        @"100" +
                        "\'" + " " +
                        @" Height=" + "\'" +
                        @"100" +
                        "\'" + " >" +

                        @"<Path Data='M 10,10 L 90,10 L 80,90 L 20,90 Z' " +
                        @" Stroke='{x:Static infra:SeriesColors.GlobalForegroundInvert}' " +
                        @" StrokeThickness='7' />"+

                        @" </Canvas>" +
                        @"</Border>" +
                        @"</Viewbox>" +
                        @"</ControlTemplate>";

                string _extension = string.Empty;

                #region Build Standard Extension

                _extension = BuildStandardExtension(_xaml, _extension);
                        
                #endregion
                                        
                _xaml = _xaml.Replace(@"<ControlTemplate", @"<ControlTemplate " + _extension);

                return System.Windows.Markup.XamlReader.Parse(_xaml)
                    as System.Windows.Controls.ControlTemplate;            
            }
            catch (Exception)
            {
                // Unlike the data and module template builders, a failure here yields null, so
                // callers must handle a missing template.
                return null;
            }
        }

        /// <summary>
        /// Gets the trash full template.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.Controls.ControlTemplate GetTrashFullTemplate()
        {
            try
            {
                // Full-trash variant: the same trapezoid in black at thickness 5, plus a second
                // closed path of nine points inside it, drawn with GlobalForegroundInvert at
                // thickness 7.
                string _xaml =
                        @"<ControlTemplate TargetType=" + "\'" +
                        @"Control" +
                        "\'" + " " +
                        @" xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure' " +
                        @">" +
                        @"<Viewbox>" +
                        @"<Border " +
                        @"Background=" + "\'" +
                        @"{TemplateBinding Background}" +
                        "\'" + " " +
                        @">" +
                        @"<Canvas " +
                        @" Margin=" + "\'" +
                        @"30" +
                        "\'" + " " +
                        @" Width=" + "\'" +
                        @"100" +
                        "\'" + " " +
                        @" Height=" + "\'" +
                        @"100" +
                        "\'" + " >" +

                        @"<Path Data='M 10,10 L 90,10 L 80,90 L 20,90 Z' Stroke='Black' StrokeThickness='5' />" +
                        @"<Path Data='M 40,55 L 30,35 L 50,45 L 65,30 L 65,45 L 75,55 L 65,75 L 50,65 L 35,70 Z' " +
                        @" Stroke='{x:Static infra:SeriesColors.GlobalForegroundInvert}' " +
                        @" StrokeThickness='7' />" +
                        @" </Canvas>" +
                        @"</Border>" +
                        @"</Viewbox>" +
                        @"</ControlTemplate>";

                        string _extension = string.Empty;

                        #region Build Standard Extension

                        _extension = BuildStandardExtension(_xaml, _extension);
                                
                        #endregion
                                                
                _xaml = _xaml.Replace(@"<ControlTemplate", @"<ControlTemplate " + _extension);

                return System.Windows.Markup.XamlReader.Parse(_xaml)
                    as System.Windows.Controls.ControlTemplate;
            }
            catch (Exception)
            {       
                // Returns null on any failure, like GetTrashTemplate.
                return null;
            }
        }

        /// <summary>
        /// Gets the trash view box.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.Controls.Viewbox GetTrashViewBox()
        {
            // Returns a ready Viewbox instead of a template: the empty-trash trapezoid on a 100 by
            // 100 Canvas, stroked with SeriesColors.GlobalForeground at thickness 5, with no
            // margin. Each call parses afresh, so every caller gets its own element, which matters
            // because a WPF element can sit in only one parent at a time. There is no try, so a
            // parse error reaches the caller.
            string _xaml =
                @"<Viewbox " +
                @" xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure' " +
                @">" +
                @"<Canvas " +
                @" Width=" + "\'" +
                @"100" +
                "\'" + " " +
                @" Height=" + "\'" +
                @"100" +
                "\'" + " >" +
                @"<Path Data='M 10,10 L 90,10 L 80,90 L 20,90 Z' " + 
                @" Stroke='{x:Static infra:SeriesColors.GlobalForeground}' " +
                @" StrokeThickness='5' />" +
                @" </Canvas>" +
                @"</Viewbox>";

            string _extension = string.Empty;

            #region Build Standard Extension

            _extension = BuildStandardExtension(_xaml, _extension);
                    
            #endregion
                                    
            // Targets "<Viewbox" because that is this literal's root element.
            _xaml = _xaml.Replace(@"<Viewbox", @"<Viewbox " + _extension);

            return System.Windows.Markup.XamlReader.Parse(_xaml)
                as Viewbox;
        }

        /// <summary>
        /// Gets the trash full view box.
        /// </summary>
        /// <returns></returns>
        public static System.Windows.Controls.Viewbox GetTrashFullViewBox()
        {
            // Full-trash Viewbox: the black trapezoid plus the inner path in GlobalForeground,
            // both at thickness 5. The same per-call and no-try rules as in GetTrashViewBox apply.
            string _xaml =
                @"<Viewbox " +
                @" xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure' " +
                @">" +
                @"<Canvas " +
                @" Width=" + "\'" +
                @"100" +
                "\'" + " " +
                @" Height=" + "\'" +
                @"100" +
                "\'" + " >" +

                @"<Path Data='M 10,10 L 90,10 L 80,90 L 20,90 Z' Stroke='Black' StrokeThickness='5' />" +
                @"<Path Data='M 40,55 L 30,35 L 50,45 L 65,30 L 65,45 L 75,55 L 65,75 L 50,65 L 35,70 Z' " +
                @" Stroke='{x:Static infra:SeriesColors.GlobalForeground}' " +
                @" StrokeThickness='5' />" +
                @" </Canvas>" +
                @"</Viewbox>";

            string _extension = string.Empty;

            #region Build Standard Extension

            _extension = BuildStandardExtension(_xaml, _extension);
                    
            #endregion
                                    
            _xaml = _xaml.Replace(@"<Viewbox", @"<Viewbox " + _extension);

            return System.Windows.Markup.XamlReader.Parse(_xaml)
                as Viewbox;
        }

        /// <summary>
        /// Builds the standard extension.
        /// </summary>
        /// <param name="xaml">The xaml.</param>
        /// <param name="extension">The extension.</param>
        /// <returns></returns>
        public static string BuildStandardExtension(string xaml, string extension)
        {
            // Appends to extension the declarations the text lacks and returns the result; every
            // caller here passes string.Empty. The test searches the whole string, not just the
            // root tag, so a namespace written anywhere counts as present. For a literal with no
            // declarations, the result holds the default and the x declarations, each padded with
            // spaces, ready to follow the root element's name.
            if (!xaml.Contains("http://schemas.microsoft.com/winfx/2006/xaml/presentation"))
            {
                extension += " xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' ";
            }
            if (!xaml.Contains("http://schemas.microsoft.com/winfx/2006/xaml"))
            {
                extension += " xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' "; 
            }
            
            return extension;
        }


        /// <summary>
        /// Gets the type of the series.
        /// </summary>
        /// <param name="seriesType">Type of the series.</param>
        /// <returns></returns>
        public static SeriesTypeENUM GetSeriesType(string seriesType)
        {
            // FirstOrDefault returns default(SeriesTypeENUM), the member with value 0, when no
            // name matches. Enumerating a known enum type does not throw, so an unknown name never
            // reaches the catch value. Every name of a value matches, so "Win8" gives Windows8.
            try
            {
                return 
                    (from item in typeof(SeriesTypeENUM).GetEnumNames()
                     where item == seriesType
                     select (SeriesTypeENUM)Enum.Parse(typeof(SeriesTypeENUM), item)).FirstOrDefault();
            }
            catch
            {
                return SeriesTypeENUM.Zune;
            }
        }

        /// <summary>
        /// Gets the type of the master page.
        /// </summary>
        /// <param name="masterPageType">Type of the master page.</param>
        /// <returns></returns>
        public static SeriesMasterPageType GetMasterPageType(string masterPageType)
        {
            // An unmatched name yields the zero-valued member from FirstOrDefault, not the value
            // in the catch block. Every name of a value matches, so "TechL5" gives its master page.
            try
            {
                return
                    (from item in typeof(SeriesMasterPageType).GetEnumNames()
                     where item == masterPageType
                     select (SeriesMasterPageType)Enum.Parse(typeof(SeriesMasterPageType), item)).FirstOrDefault();
            }
            catch
            {
                return SeriesMasterPageType.Zune;
            }
        }

        /// <summary>
        /// The names of an enum for a list the user picks from: each value once, under the name
        /// declared first for it, so that a name declared later for the same value (Win8 for
        /// Windows8) is not offered twice.
        /// </summary>
        public static string[] GetEnumNames(Type enumType)
        {
            // Each public static field of an enum is one named member; the flags exclude the
            // instance field that holds the value. GetRawConstantValue returns the value in the
            // enum's underlying type, so aliases fall into one group, and GroupBy yields groups in
            // the order their first field appears. For a type whose public static fields are not
            // constants, GetRawConstantValue throws InvalidOperationException.
            return enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .GroupBy(field => field.GetRawConstantValue())
                .Select(group => group.First().Name).ToArray();
        }

        /// <summary>
        /// Gets the ListView type.
        /// </summary>
        /// <param name="listType">Type of the ListView.</param>
        /// <returns></returns>
        public static SeriesListType GetListType(string listType)
        {
            // Name lookup with the same rules as GetSeriesType: it is case-sensitive, and an
            // unknown or null name gives the zero-valued member. The catch value ListView is used
            // only if reflection itself throws.
            try
            {
                return
                    (from item in typeof(SeriesListType).GetEnumNames()
                     where item == listType
                     select (SeriesListType)Enum.Parse(typeof(SeriesListType), item)).FirstOrDefault();
            }
            catch
            {
                return SeriesListType.ListView;
            }
        }
                
        /// <summary>
        /// Gets the page layout type.
        /// </summary>
        /// <param name="layoutType">Type of the page layout.</param>
        /// <returns></returns>
        public static SeriesPageLayoutType GetPageLayoutType(string layoutType)
        {
            // Compares each value's ToString with layoutType instead of the declared names. When
            // two names share a value, ToString returns only one of them, so the other name finds
            // no match and yields the zero-valued member, unlike the name-based lookups above.
            try
            {
                return
                    (from item in typeof(SeriesPageLayoutType).GetEnumValues().Cast<SeriesPageLayoutType>()
                     where item.ToString() == layoutType
                     select item).FirstOrDefault();
            }
            catch
            {
                return SeriesPageLayoutType.Columns;
            }
        }

        /// <summary>
        /// Gets the type of the extensibility.
        /// </summary>
        /// <param name="layoutType">Type of the layout.</param>
        /// <returns></returns>
        public static SeriesExtensibleControl GetExtensibilityType(string layoutType)
        {
            // Matches SeriesExtensibleControl names by ToString, despite the parameter name. No
            // match returns default(SeriesExtensibleControl), the value 0, which equals PL_Action
            // only if PL_Action is the member with value 0.
            try
            {
                return
                    (from item in typeof(SeriesExtensibleControl).GetEnumValues().Cast<SeriesExtensibleControl>()
                     where item.ToString() == layoutType
                     select item).FirstOrDefault();
            }
            catch
            {
                return SeriesExtensibleControl.PL_Action;
            }
        }

        /// <summary>
        /// Gets the type of the extensibility form event.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static SeriesExtensibleFormEvent GetExtensibilityFormEventType(string type)
        {
            // Same ToString lookup for SeriesExtensibleFormEvent; an unknown or null type gives
            // the zero value.
            try
            {
                return
                    (from item in typeof(SeriesExtensibleFormEvent).GetEnumValues().Cast<SeriesExtensibleFormEvent>()
                     where item.ToString() == type
                     select item).FirstOrDefault();
            }
            catch
            {
                return SeriesExtensibleFormEvent.FormLoadedSync;
            }
        }


        /// <summary>
        /// Gets or sets the favorite types.
        /// </summary>
        /// <value>
        /// The favorite types.
        /// </value>
        public static List<SELLARIOBaseObject> FavoriteTypes
        {
            // Builds the list once, while it is empty. Enum.GetNames lists names ordered by their
            // values, so entries follow the enum's value order, not the order of
            // AllowedFavoritesTypes. A whitelisted name missing from the enum never appears. Each
            // entry is a new base object with only Title set.
            get
            {
                if (_FavoriteTypes.Count == 0)
                {
                    foreach (string item in Enum.GetNames(typeof(FavoriteTypes)))
                    {
                        if (AllowedFavoritesTypes.Contains(item))
                        {
                            SELLARIOBaseObject _SELLARIOBaseObject = new SELLARIOBaseObject();
                            _SELLARIOBaseObject.Title = item;

                            _FavoriteTypes.Add(_SELLARIOBaseObject);
                        }
                    }
                }
                return _FavoriteTypes;
            }
            // Replaces the cache. A non-empty list is returned as is and never rebuilt; an empty
            // one is filled on the next read.
            set { _FavoriteTypes = value; }
        }

        /// <summary>
        /// Gets or sets the edit types.
        /// </summary>
        /// <value>
        /// The edit types.
        /// </value>
        public static List<SELLARIOBaseObject> EditTypes
        {
            get
            {
                if (_EditTypes.Count == 0)
                {
                    // Joins UIPropertyTypeENUM names with AllowedColumnAddEditTypes, so the
                    // spelling must agree exactly: "InVisible" in the array matches only an enum
                    // member spelled the same way. Any other UIPropertyTypeENUM member is left out
                    // of the picker.
                    foreach (string item in Enum.GetNames(typeof(UIPropertyTypeENUM)))
                    {
                        if (AllowedColumnAddEditTypes.Contains(item))
                        {
                            SELLARIOBaseObject _SELLARIOBaseObject = new SELLARIOBaseObject();
                            _SELLARIOBaseObject.Title = item;

                            _EditTypes.Add(_SELLARIOBaseObject);
                        }
                    }
                }
                return _EditTypes;
            }
            set { _EditTypes = value; }
        }

        /// <summary>
        /// Gets or sets the control types.
        /// </summary>
        /// <value>
        /// The control types.
        /// </value>
        public static List<SELLARIOBaseObject> ControlTypes
        {
            get
            {
                if (_ControlTypes.Count == 0)
                {
                    // Same build as the other lists, from TextControlTypeENUM filtered by
                    // AllowedControlTypes.
                    foreach (string item in Enum.GetNames(typeof(TextControlTypeENUM)))
                    {
                        if (AllowedControlTypes.Contains(item))
                        {
                            SELLARIOBaseObject _SELLARIOBaseObject = new SELLARIOBaseObject();
                            _SELLARIOBaseObject.Title = item;

                            _ControlTypes.Add(_SELLARIOBaseObject);
                        }
                    }
                }
                return _ControlTypes;
            }
            set { _ControlTypes = value; }
        }

        /// <summary>
        /// Gets or sets the ListView types.
        /// </summary>
        /// <value>
        /// The ListView types.
        /// </value>
        public static List<SELLARIOBaseObject> ListTypes
        {
            get
            {
                if (_ListTypes.Count == 0)
                {
                    // Built from SeriesListType filtered by AllowedListTypes. When the enum has
                    // both names, the list holds two entries in value order.
                    foreach (string item in Enum.GetNames(typeof(SeriesListType)))
                    {
                        if (AllowedListTypes.Contains(item))
                        {
                            SELLARIOBaseObject _SELLARIOBaseObject = new SELLARIOBaseObject();
                            _SELLARIOBaseObject.Title = item;

                            _ListTypes.Add(_SELLARIOBaseObject);
                        }
                    }
                }
                return _ListTypes;
            }
            set { _ListTypes = value; }
        }

        /// <summary>
        /// Gets or sets the page layouts.
        /// </summary>
        /// <value>
        /// The page layouts.
        /// </value>
        public static List<SELLARIOBaseObject> PageLayouts
        {
            get
            {
                if (_PageLayouts.Count == 0)
                {
                    // Built from SeriesPageLayoutType filtered by AllowedPageLayouts. An enum
                    // member absent from the array, or a name with different case, is not offered.
                    foreach (string item in Enum.GetNames(typeof(SeriesPageLayoutType)))
                    {
                        if (AllowedPageLayouts.Contains(item))
                        {
                            SELLARIOBaseObject _SELLARIOBaseObject = new SELLARIOBaseObject();
                            _SELLARIOBaseObject.Title = item;

                            _PageLayouts.Add(_SELLARIOBaseObject);
                        }
                    }
                }
                return _PageLayouts;
            }
            set { _PageLayouts = value; }
        }
        
        /// <summary>
        /// Gets the application.
        /// </summary>
        /// <returns></returns>
        public static SeriesApplication GetApplication()
        {
            // Direct cast of Application.Current: it gives null when no application object exists
            // and throws InvalidCastException when the running application is not a
            // SeriesApplication. Callers that test the result for null are covered only against
            // the first case.
            return (SeriesApplication)System.Windows.Application.Current;
        }

        /// <summary>
        /// Gets the master page.
        /// </summary>
        /// <returns></returns>
        public static object GetMasterPage()
        { 
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application == null) return null;
            // Returned as object; callers cast it with as to ISeriesMasterPage and treat other
            // types like a missing page.
            return application.GetMasterPage();
        }

        /// <summary>
        /// Gets the frame context.
        /// </summary>
        /// <returns></returns>
        public static object GetFrameContext()
        {
            // Returns null at the first missing link: no master page of the expected type, or no
            // frame. A null context from the frame also comes back as null.
            var _MasterPage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
            if (_MasterPage == null) return null;

            ISeriesFrame _Frame = _MasterPage.GetFrame();
            if (_Frame == null) return null;

            return _Frame.GetContext();
        }

        /// <summary>
        /// Sets the frame context.
        /// </summary>
        /// <param name="ctx">The CTX.</param>
        /// <param name="replace">if set to <c>true</c> [replace].</param>
        /// <returns></returns>
        public static bool SetFrameContext(IContextMinimal ctx, bool replace = false)
        {
            // true means only that a frame was found and SetContext was called on it. replace is
            // passed through unchanged, and what happens with it is left to the frame.
            var _MasterPage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
            if (_MasterPage != null)
            {
                ISeriesFrame _Frame = _MasterPage.GetFrame();
                if (_Frame != null)
                {
                    _Frame.SetContext(ctx, replace);
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Gets the page layout.
        /// </summary>
        /// <returns></returns>
        public static object GetPageLayout()
        {
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application == null) return null;
            return application.GetPageLayout();
        }
        
        /// <summary>
        /// Gets the page layout context.
        /// </summary>
        /// <returns></returns>
        public static object GetPageLayoutContext()
        {
            // Only a page layout that is a Control yields a value. DataContext is an inherited WPF
            // property, so the result may come from an ancestor rather than from the layout
            // itself.
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application == null) return null;
            var control = application.GetPageLayout() as Control;
            if (control != null)
            {
                if (control.DataContext != null) {
                    return control.DataContext;
                }
            }

            return null;
        }

        /// <summary>
        /// GUIDs the get application config.
        /// </summary>
        /// <returns></returns>
        public static Guid GetApplicationConfigGUID()
        {
            // There are no null checks along the chain, so a missing value at any step throws
            // instead of returning Guid.Empty.
            return MBSv6AppHostServicesInstance.ME.AppConfig.GUID;
        }

        /// <summary>
        /// Adds the link.
        /// </summary>
        /// <param name="LinkTitle">The link title.</param>
        /// <param name="NavigationPath">The navigation path.</param>
        /// <param name="Tags">The tags.</param>
        public static void AddLinkToOrganizer(string LinkTitle, string NavigationPath, string Tags)
        {
            // Walks from the application to the master page to the footer; the first missing link
            // ends in the message box below. AssignLink takes the navigation path before the
            // title, the reverse of this method's parameter order.
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application != null)
            {
                ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
                if (_MasterPage != null)
                {
                    IOrganizerHelper _OrganizerHelper = _MasterPage.GetFooter();
                    if (_OrganizerHelper != null)
                    {
                        _OrganizerHelper.AssignLink(NavigationPath, LinkTitle, Tags);
                        return;
                    }
                }
            }

            // Shown when the application is null, the master page is not an ISeriesMasterPage, or
            // the footer is null. A failed cast inside GetApplication throws before this point
            // instead.
            MessageBox.Show("nothing happens.");
        }

        /// <summary>
        /// Adds the task.
        /// </summary>
        /// <param name="LinkTitle">The link title.</param>
        /// <param name="NavigationPath">The navigation path.</param>
        public static void AddTaskToOrganizer(string LinkTitle, string NavigationPath)
        {
            // Same route as AddLinkToOrganizer, calling AssignTask with the path first and no
            // tags.
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application != null)
            {
                ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
                if (_MasterPage != null)
                {
                    IOrganizerHelper _OrganizerHelper = _MasterPage.GetFooter();
                    if (_OrganizerHelper != null)
                    {
                        _OrganizerHelper.AssignTask(NavigationPath, LinkTitle);
                        return;
                    }
                }
            }

            MessageBox.Show("nothing happens.");
        }
        
        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="LinkTitle">The link title.</param>
        /// <param name="NavigationPath">The navigation path.</param>
        /// <param name="contentTypeGUID">The content type GUID.</param>
        public static void AddItemToContent(string LinkTitle, string NavigationPath, Guid @contentTypeGUID)
        {
            // Same route, calling AssignItem with the path, the title and the content type GUID.
            // The @ prefix makes no difference; contentTypeGUID is an ordinary name.
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application != null)
            {
                ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
                if (_MasterPage != null)
                {
                    IOrganizerHelper _OrganizerHelper = _MasterPage.GetFooter();
                    if (_OrganizerHelper != null)
                    {
                        _OrganizerHelper.AssignItem(NavigationPath, LinkTitle, contentTypeGUID);
                        return;
                    }
                }
            }

            MessageBox.Show("nothing happens.");
        }

        /// <summary>
        /// Saves the image to organizer.
        /// </summary>
        /// <param name="LinkTitle">The link title.</param>
        /// <param name="ImageUrl">The image URL.</param>
        public static void SaveImageToOrganizer(string LinkTitle, string ImageUrl)
        {
            // Same route, passing the image URL before the title to SaveImage.
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application != null)
            {
                ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
                if (_MasterPage != null)
                {
                    IOrganizerHelper _OrganizerHelper = _MasterPage.GetFooter();
                    if (_OrganizerHelper != null)
                    {
                        _OrganizerHelper.SaveImage(ImageUrl, LinkTitle);
                        return;
                    }
                }
            }

            MessageBox.Show("nothing happens.");
        }

        /// <summary>
        /// Gets the series process app.
        /// </summary>
        /// <returns></returns>
        public static ISeriesProcessApp GetSeriesProcessApp()
        {
            // Uses as instead of a cast, so an application that does not implement
            // ISeriesProcessApp, or no application at all, gives null instead of an exception.
            var _Application = System.Windows.Application.Current
               as ISeriesProcessApp;

            return _Application;
        }

        /// <summary>
        /// Gets the series HCM app.
        /// </summary>
        /// <returns></returns>
        public static ISeriesHCMApp GetSeriesHCMApp()
        {
            // Same as GetSeriesProcessApp, for ISeriesHCMApp.
            var _Application = System.Windows.Application.Current
               as ISeriesHCMApp;

            return _Application;
        }
        
        /// <summary>
        /// Gets the Hierarchy app.
        /// </summary>
        /// <returns></returns>
        public static ISeriesHierarchyApp GetHierarchyApp()
        {
            // Same as GetSeriesProcessApp, for ISeriesHierarchyApp.
            var _Application = System.Windows.Application.Current
                   as ISeriesHierarchyApp;

            return _Application;
        }
              
        /// <summary>
        /// Sets the reflection property.
        /// </summary>
        /// <param name="PropertyName">Name of the property.</param>
        /// <param name="obj">The obj.</param>
        /// <param name="value">The value.</param>
        public static void SetReflectionProperty(string PropertyName, object obj, object value)
        {
            try
            {            
                // Only public instance properties are searched, by exact, case-sensitive name, and
                // a missing or read-only property is skipped without notice. Other failures go to
                // a message box: a null obj, a null PropertyName, or a value SetValue cannot
                // assign, such as a string for an int property.
                var _PropertyInfo = obj.GetType().GetProperty(PropertyName, BindingFlags.Instance | BindingFlags.Public);
                if (null != _PropertyInfo && _PropertyInfo.CanWrite)
                {
                    _PropertyInfo.SetValue(obj, value, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clears the action.
        /// </summary>
        public static void ClearAction()
        {
            // SeriesApplication.Current casts directly, so a non-Series application throws here, as
            // does a missing one.
            SeriesApplication application = SeriesApplication.Current;
            ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage ;
            if (_MasterPage != null)
            {
                _MasterPage.ClearAction();
            }
        }

        /// <summary>
        /// Clears the center.
        /// </summary>
        public static void ClearCenter()
        {
            // Same as ClearAction, for the center area, with the same exceptions from
            // SeriesApplication.Current.
            SeriesApplication application = SeriesApplication.Current;
            ISeriesMasterPage _MasterPage = application.GetMasterPage() as ISeriesMasterPage;
            if (_MasterPage != null)
            {
                _MasterPage.ClearCenter();
            }
        }
        
        /// <summary>
        /// Displays the form.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="formGUID">The form GUID.</param>
        /// <param name="sender">The sender.</param>
        public static void DisplayForm(string param, Guid formGUID, object sender)
        {
            // Looks up the module that contains formGUID, for the current mandant and the
            // application's hierarchy of config GUIDs. If none is found, the method returns
            // without any message.
            SeriesApplication _Application = SeriesHelper.GetApplication();            
            MBSv6Modul _Modul = MBSv6Modul.GetModulByForm(formGUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, _Application.HierarchicalAppConfigGUIDS);
            if (_Modul != null)
            {
                // Module and form are stored before RunWorker runs, and the worker arguments read
                // the form back from the same place, so this order must be kept. If GetItem
                // returns null, reading its GUID throws NullReferenceException.
                MBSv6AppHostServicesInstance.ME.Modul = _Modul;

                MBSv6AppHostServicesInstance.ME.Form = MBSv6Form.GetItem(formGUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

                // Starts the MenuSelected worker with sender, param, the form and its GUID; the
                // last three arguments are fixed values.
                SeriesGlobalContext.ME.RunWorker(
                    WorkerType.MenuSelected,
                    sender,
                    param,
                    MBSv6AppHostServicesInstance.ME.Form,
                    MBSv6AppHostServicesInstance.ME.Form.GUID,
                    null,
                    0,
                    "");
            }
        }

    }
}
