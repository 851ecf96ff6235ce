/*
 * The contract of a page layout bound to an IContextMinimal. It offers untyped regions for header,
 * menu, footer, message, info, list, edit, related, task bar, a generic context, search and
 * action, with before and after slots around list, edit, related and action. It also holds a
 * title, the Type used for editing, and command bindings. Initialize calls set the edit type, the
 * list, the context and the related part, and two lookups find controls or elements by name.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;


namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesPageLayout
    {		IContextMinimal Context { get; set; }

        Object Header { get; set; }
        Object Menu { get; set; }
        Object Footer { get; set; }
        Object Message { get; set; }
        Object Info { get; set; }
        Object List { get; set; }
        Object Edit { get; set; }
        Object Related { get; set; }
        Object TaskBar { get; set; }
        Object GenericContext { get; set; }
        Object Search { get; set; }
        Object Action { get; set; }
        Object BeforeList { get; set; }
        Object AfterList { get; set; }
        Object BeforeEdit { get; set; }
        Object AfterEdit { get; set; }
        Object BeforeRelated { get; set; }
        Object AfterRelated { get; set; }
        Object BeforeAction { get; set; }
        Object AfterAction { get; set; }


        String Title { get; set; }

        /// <summary>
        /// EditType is settable directly and is also set through InitializeEditType.
        /// </summary>
        Type EditType { get; set; }

        CommandBindingCollection SeriesCommandBindings { get; }

        void InitializeEditType(Type type);
        /// <summary>
        /// InitializeList takes its items source, its selected item and its source type as strings,
        /// not as objects.
        /// </summary>
        void InitializeList(String ItemsSource, String SelectedItem, String SourceType);
        void InitializeIContext(IContextMinimal ctx);
        void InitializeRelated();
        Control GetControlByName(String name);
        FrameworkElement GetFrameworkElementByName(String name);


    }
}
