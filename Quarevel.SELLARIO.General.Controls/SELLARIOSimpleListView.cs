/*
 * A ListView that can show a column header, built into a SELLARIOGrid taken from its template,
 * from a collection of SELLARIOColumnHeader items. The HeaderItemsCollection setter and
 * OnApplyTemplate work together, so the header is built whether the collection is assigned before
 * or after the template is applied. HasHeader and ItemTemplateType are dependency properties for
 * styles to read. BindItemsSource binds ItemsSource through SELLARIOBinding.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;


namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOSimpleListView : ListView
    {
        public static readonly DependencyProperty HasHeaderProperty;
        public static readonly DependencyProperty ItemTemplateTypeProperty;

        static SELLARIOSimpleListView()
        {
            HasHeaderProperty = DependencyProperty.Register("HasHeader", typeof(Boolean), typeof(SELLARIOSimpleListView));
            // Both properties are registered without metadata, so they read as their type's
            // default (false, and the enum's zero value) until set.
            ItemTemplateTypeProperty = DependencyProperty.Register("ItemTemplateType", typeof(SELLARIOListViewItemTemplateType), typeof(SELLARIOSimpleListView));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOSimpleListView), new FrameworkPropertyMetadata(typeof(SELLARIOSimpleListView)));
        }
        public Boolean HasHeader
        {
            get { return (Boolean)GetValue(HasHeaderProperty); }
            set { SetValue(HasHeaderProperty, value); }
        }
        public SELLARIOListViewItemTemplateType ItemTemplateType
        {
            get { return (SELLARIOListViewItemTemplateType)GetValue(ItemTemplateTypeProperty); }
            set { SetValue(ItemTemplateTypeProperty, value); }
        }

        public void BindItemsSource(string property)
        {
            // The argument is a binding path for ItemsSource, not a collection.
            SELLARIOBinding.BindPropertyThis(this, ItemsControl.ItemsSourceProperty, property);
        }
      

        /// <summary>
        /// Holds the last assigned header collection so that OnApplyTemplate can build the header
        /// from it later.
        /// </summary>
        private IEnumerable<SELLARIOColumnHeader> _headerItemsCollection;
       

        /// <summary>
        /// Looked up again on every access. It is null until a template containing a SELLARIOGrid
        /// named "_internalHeaderGrid" has been applied.
        /// </summary>
        private SELLARIOGrid HeaderGrid
        {
            get { return this.Template.FindName("_internalHeaderGrid", this) as SELLARIOGrid; }
        }
        public IEnumerable<SELLARIOColumnHeader> HeaderItemsCollection 
        {
            // If this is set before the template is applied, the collection is stored and the
            // header is built once the template is applied.
            set
            {
                _headerItemsCollection = value;
                // Every use of HeaderGrid repeats the template lookup, so one set performs up to
                // four lookups.
                if (HeaderGrid != null)
                {
                    HeaderGrid.AddColumnHeader(_headerItemsCollection);
                    // HasHeader depends only on whether the grid has any column definitions after
                    // AddColumnHeader. If the grid has none, HasHeader is set to false.
                    if (HeaderGrid.ColumnDefinitions.Count > 0)
                    {
                        HasHeader = true;
                    }
                    else { HasHeader = false; }
                }
            }
            get { return _headerItemsCollection; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_headerItemsCollection != null)
            {
                // Reassigning the stored collection runs the setter again now that the template
                // exists. If no collection was set, the header step is skipped and HasHeader keeps
                // its current value.
                HeaderItemsCollection = _headerItemsCollection;
            }
        }
    }
}
