/*
 * Fills a WPF Panel with SeriesEditControl fields, built either from UIPropertyTypeATTRIBUTE
 * metadata read by reflection or from a list of MBSv6Column definitions. Each public loader clears
 * the panel, filters entries by HostType and their PropertyType, and passes each match to a
 * BuildEditControl overload. The builders put "Standard" entries straight into the panel and
 * gather every other entry into collapsed SeriesExpanderBase sections, held in a categories list
 * that the loader shares with them. The loader then adds the optional predicate field and appends
 * the category expanders last, so grouped fields always sit below the ungrouped ones.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.AppHost.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using SELLARIOInfrastructure = Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Edit
{
    /// <summary>
    /// Extension methods that rebuild a panel's edit fields; the class holds no state of its own
    /// between calls.
    /// </summary>
    public static class SeriesEditHelper
    {
        /// <summary>
        /// Builds one field for each UIPropertyTypeATTRIBUTE placed on a public property of
        /// EditableType, filtered by HostType.
        /// </summary>
        public static void LoadEditControls(this Panel panel, Type EditableType, String HostType = "Edit", bool DisplayPredicate = false)
        {
            // A null type returns before the panel is cleared, so any controls already in the
            // panel stay there.
            if (EditableType == null)
                return;

            // Pairs of category name and expander, kept in the order each category is first met;
            // the expanders are added to the panel only at the end of the method.
            var categories = new List<KeyValuePair<string, SeriesExpanderBase>>();
            categories.Clear();

            if (panel != null)
            {
                // Clearing first lets repeated calls rebuild the form instead of stacking a second
                // set of fields.
                panel.Children.Clear();

                var properties = EditableType.GetProperties();
                foreach (var prop in properties)
                {
                    // Passing true also returns attributes inherited from base members.
                    var atributes = prop.GetCustomAttributes(true);
                    foreach (var atribute in atributes)
                    {
                        // The exact type comparison skips subclasses of the attribute; a property
                        // that carries several matching attributes gets one control for each.
                        if (atribute.GetType() == typeof(UIPropertyTypeATTRIBUTE))
                        {
                            var atribut = atribute as UIPropertyTypeATTRIBUTE;
                            if (atribut != null)
                            {
                                // HostType picks which fields appear. "Edit" shows AUTO and BOTH,
                                // and Output disabled, "Add" shows BOTH and REQUIRITE, and "Read"
                                // shows RESPONSE only.
                                // Any other string, with an exact case-sensitive match, behaves
                                // like "Read".
                                if (HostType == "Edit")
                                {
                                    if (atribut.PropertyType == UIPropertyTypeENUM.AUTO || atribut.PropertyType == UIPropertyTypeENUM.BOTH || atribut.PropertyType == UIPropertyTypeENUM.Output)
                                    {
                                        BuildEditControl(panel, atribut, ref categories);
                                    }
                                }
                                else
                                    if (HostType == "Add")
                                    {
                                        if (atribut.PropertyType == UIPropertyTypeENUM.BOTH || atribut.PropertyType == UIPropertyTypeENUM.REQUIRITE)
                                        {
                                            // Add mode passes false for HasPrefix; the other modes
                                            // keep its default of true.
                                            BuildEditControl(panel, atribut, ref categories, false);
                                        }
                                    }
                                    else
                                        if (HostType == "Read")
                                        {
                                            if (atribut.PropertyType == UIPropertyTypeENUM.RESPONSE)
                                            {
                                                BuildEditControl(panel, atribut, ref categories);
                                            }
                                        }
                                        else // Is Edit Mode Read/write
                                        {
                                            if (atribut.PropertyType == UIPropertyTypeENUM.RESPONSE)
                                            {
                                                BuildEditControl(panel, atribut, ref categories);
                                            }
                                        }
                            }
                        }
                    }
                }


                // The predicate field goes after the Standard fields and before every category
                // expander.
                if (DisplayPredicate)
                {
                    BuildPredicatesControl(ref panel);
                }

                foreach (var item in categories)
                {
                    panel.Children.Add(item.Value);
                }
            }
        }

        /// <summary>
        /// Column-driven variant: each MBSv6Column that passes the HostType filter becomes a field
        /// bound to a numbered SelectedItem.Prop property, and Form decides whether Title and
        /// Description fields come first.
        /// </summary>
        public static void LoadEditControls(this Panel panel, List<MBSv6Column> Columns, MBSv6Form Form, String HostType = "Edit", bool DisplayPredicate = false)
        {
            if (Columns == null)
                return;

            var categories = new List<KeyValuePair<string, SeriesExpanderBase>>();
            categories.Clear();

            if (panel != null)
            {
                panel.Children.Clear();

                // Form is read without a null check here, and its two fixed fields always come
                // before any column field.
                if (Form.DisplayTitle)
                {
                    var edit = new SeriesEditControl();
                    edit.Title = "Title";
                    edit.TextBinding = "SelectedItem.Title";
                    edit.EditControlType = TextControlTypeENUM.TextBox;

                    panel.Children.Add(edit);
                }

                if (Form.DisplayDescription)
                {
                    var edit = new SeriesEditControl();
                    edit.Title = "Description";
                    edit.TextBinding = "SelectedItem.Description";
                    edit.EditControlType = TextControlTypeENUM.TextArea;

                    panel.Children.Add(edit);
                }

                // Position counter for the Prop bindings, starting at 1 and advanced only when a
                // column actually produces a control. Example: in Edit mode with columns [AUTO,
                // RESPONSE, BOTH], the AUTO column binds to Prop1, RESPONSE is skipped, and BOTH
                // binds to Prop2. The same list in Read mode binds RESPONSE to Prop1.
                int prop = 1;

                foreach (var atribute in Columns)
                {

                    // Unlike the reflection overload, Edit does not include Output columns and Add
                    // does not include REQUIRITE. Any other string behaves like Read.
                    if (HostType == "Edit")
                    {
                        if (atribute.PropertyType == UIPropertyTypeENUM.AUTO || atribute.PropertyType == UIPropertyTypeENUM.BOTH)
                        {
                            BuildEditControl(panel, atribute, prop, ref categories);
                            prop++;
                        }
                    }
                    else
                        if (HostType == "Add")
                        {
                            if (atribute.PropertyType == UIPropertyTypeENUM.BOTH)
                            {
                                BuildEditControl(panel, atribute, prop, ref categories);
                                prop++;
                            }
                        }
                        else
                            if (HostType == "Read")
                            {
                                if (atribute.PropertyType == UIPropertyTypeENUM.RESPONSE)
                                {
                                    BuildEditControl(panel, atribute, prop, ref categories);
                                    prop++;
                                }
                            }
                            else // Is Edit Mode Read/write
                            {
                                if (atribute.PropertyType == UIPropertyTypeENUM.RESPONSE)
                                {
                                    BuildEditControl(panel, atribute, prop, ref categories);
                                    prop++;
                                }
                            }

                }


                if (DisplayPredicate)
                {
                    BuildPredicatesControl(ref panel);
                }

                foreach (var item in categories)
                {
                    panel.Children.Add(item.Value);
                }
            }
        }

        /// <summary>
        /// Reads UIPropertyTypeATTRIBUTE instances from the type declaration itself rather than
        /// from its properties. Each such attribute on the class gives one field, filtered by the
        /// same HostType rules as the column overload.
        /// </summary>
        public static void LoadEditControlsByAttributes(this Panel panel, Type EditableType, String HostType = "Edit", bool DisplayPredicate = false)
        {
            if (EditableType == null)
                return;

            var categories = new List<KeyValuePair<string, SeriesExpanderBase>>();
            categories.Clear();

            if (panel != null)
            {
                panel.Children.Clear();

                var atributes = EditableType.GetCustomAttributes(true);
                foreach (var atribute in atributes)
                {
                    if (atribute.GetType() == typeof(UIPropertyTypeATTRIBUTE))
                    {
                        var atribut = atribute as UIPropertyTypeATTRIBUTE;
                        if (atribut != null)
                        {
                            if (HostType == "Edit")
                            {
                                if (atribut.PropertyType == UIPropertyTypeENUM.AUTO || atribut.PropertyType == UIPropertyTypeENUM.BOTH)
                                {
                                    BuildEditControl(panel, atribut, ref categories);
                                }
                            }
                            else
                                if (HostType == "Add")
                                {
                                    if (atribut.PropertyType == UIPropertyTypeENUM.BOTH)
                                    {
                                        BuildEditControl(panel, atribut, ref categories, false);
                                    }
                                }
                                else
                                    if (HostType == "Read")
                                    {
                                        if (atribut.PropertyType == UIPropertyTypeENUM.RESPONSE)
                                        {
                                            BuildEditControl(panel, atribut, ref categories);
                                        }
                                    }
                                    else // Is Edit Mode Read/write
                                    {
                                        if (atribut.PropertyType == UIPropertyTypeENUM.RESPONSE)
                                        {
                                            BuildEditControl(panel, atribut, ref categories);
                                        }
                                    }
                        }
                    }
                }

                if (DisplayPredicate)
                {
                    BuildPredicatesControl(ref panel);
                }

                foreach (var item in categories)
                {
                    panel.Children.Add(item.Value);
                }
            }
        }



        /// <summary>
        /// Creates one field from an attribute and routes it either to the panel or to its
        /// category's expander, creating that expander the first time the category appears.
        /// </summary>
        private static void BuildEditControl(Panel panel, UIPropertyTypeATTRIBUTE atribute, ref List<KeyValuePair<string, SeriesExpanderBase>> categories, bool HasPrefix = true)
        {
            SeriesEditControl edit;
            // A non-empty Binding makes a text-style field. Otherwise the field is wired as a list
            // through ItemsSourceBinding and SelectedItemBinding.
            if (!String.IsNullOrEmpty(atribute.Binding))
            {
                edit = new SeriesEditControl() { Title = atribute.Title, TextBinding = atribute.Binding, EditControlType = atribute.ControlType };
            }
            else
            {
                edit = new SeriesEditControl() { Title = atribute.Title, ItemsSourceBinding = atribute.ItemsSourceBinding, SelectedItemBinding = atribute.SelectedItemBinding, EditControlType = atribute.ControlType };
            }
            // Output entries are shown but disabled; every other PropertyType leaves the field
            // enabled.
            edit.IsEnabled = atribute.PropertyType != UIPropertyTypeENUM.Output;
                

            // The match is exact and case-sensitive, so any other spelling of Standard, or a null
            // category, lands in an expander keyed by that value.
            if (atribute.Category == "Standard")
            {
                panel.Children.Add(edit);
            }
            else
            {
                // On the first entry for a category, a collapsed expander with a StackPanel body
                // is created, given this field, and recorded in the list.
                if (categories.Where(item => item.Key == atribute.Category).Count() == 0)
                {
                    SeriesExpanderBase _categorypanel = new SeriesExpanderBase() { Content = new StackPanel(), IsExpanded = false, Header = atribute.Category };

                    var _Stackpanel = _categorypanel.Content as StackPanel;
                    if (_Stackpanel != null)
                    {
                        _Stackpanel.Children.Add(edit);
                    }

                    // Create category


                    KeyValuePair<string, SeriesExpanderBase> _category = new KeyValuePair<string, SeriesExpanderBase>(atribute.Category, _categorypanel);

                    categories.Add(_category);
                }
                else
                {
                    // This branch runs only after the key has been found, so FirstOrDefault
                    // returns the existing pair and never the empty default pair.
                    var _categoryExpander = categories.Where(item => item.Key == atribute.Category).FirstOrDefault().Value;
                    if (_categoryExpander != null)
                    {
                        var _categoryStack = _categoryExpander.Content as StackPanel;
                        if (_categoryStack != null)
                        {
                            _categoryStack.Children.Add(edit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Column builder: the binding path comes from pos, not from the column's own binding text,
        /// and grouping works as in the attribute builder.
        /// </summary>
        private static void BuildEditControl(Panel panel, MBSv6Column atribute, int pos, ref List<KeyValuePair<string, SeriesExpanderBase>> categories)
        {
            SeriesEditControl edit = new SeriesEditControl();
            bool CanCreateControl = false;

            // Only the presence of TextBinding is checked here. The field binds to
            // SelectedItem.Prop plus pos, for example SelectedItem.Prop3 when pos is 3.
            if (!String.IsNullOrEmpty(atribute.TextBinding))
            {
                edit.TextBinding = "SelectedItem.Prop" + pos;
                CanCreateControl = true;
            }
            else
            {
                edit.ItemsSourceBinding = atribute.ItemsSourceBinding;
                edit.SelectedItemBinding = atribute.SelectedItemBinding;
                CanCreateControl = true;
            }


            // These checks run after the branch above, so for DocumentFile and Category controls
            // the selected item is always rebound to the numbered Prop property. This replaces any
            // SelectedItemBinding the column supplied.
            if (atribute.ControlType == TextControlTypeENUM.DocumentFile)
            {
                edit.ContentTypeGUID = atribute.ContentTypeGUID;
                edit.SelectedItemBinding = "SelectedItem.Prop" + pos;
            }
            if (atribute.ControlType == TextControlTypeENUM.Category)
            {
                edit.SelectedItemBinding = "SelectedItem.Prop" + pos;
            }

            // The title and control type are set only here, once the binding has been chosen.
            if (CanCreateControl)
            {
                edit.Title = atribute.Title;
                edit.EditControlType = atribute.ControlType;
                if (atribute.ColumnCategory == "Standard")
                {
                    panel.Children.Add(edit);
                }
                else
                {
                    if (categories.Where(item => item.Key == atribute.ColumnCategory).Count() == 0)
                    {
                        // Column expanders also get a 3-unit bottom margin, RunExpandedEvent set
                        // to true, and a shared ExpandGroup value, none of which the attribute
                        // builder sets.
                        SeriesExpanderBase _categorypanel = new SeriesExpanderBase() { Margin = new System.Windows.Thickness(0, 0, 0, 3), Content = new StackPanel(), IsExpanded = false, Header = atribute.ColumnCategory, RunExpandedEvent = true, ExpandGroup = "Automatic List" };

                        var _Stackpanel = _categorypanel.Content as StackPanel;
                        if (_Stackpanel != null)
                        {
                            _Stackpanel.Children.Add(edit);
                        }

                        // Create category
                        KeyValuePair<string, SeriesExpanderBase> _category = new KeyValuePair<string, SeriesExpanderBase>(atribute.ColumnCategory, _categorypanel);

                        categories.Add(_category);
                    }
                    else
                    {
                        var _categoryExpander = categories.Where(item => item.Key == atribute.ColumnCategory).FirstOrDefault().Value;
                        if (_categoryExpander != null)
                        {
                            var _categoryStack = _categoryExpander.Content as StackPanel;
                            if (_categoryStack != null)
                            {
                                _categoryStack.Children.Add(edit);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a single predicate selector bound to the PredicateItems and SelectedPredicate paths
        /// of the panel's data context.
        /// </summary>
        private static void BuildPredicatesControl(ref Panel panel)
        {
            SeriesEditControl edit = new SeriesEditControl();
            edit.Title = "Predicate";
            edit.EditControlType = TextControlTypeENUM.PropertyPredicate;
            edit.ItemsSourceBinding = "PredicateItems";
            edit.SelectedItemBinding = "SelectedPredicate";
            panel.Children.Add(edit);
        }
    }
}
