/*
 * The contract of a master page: named untyped regions (header, content, footer, info, message,
 * navigation, menu, their before and after slots, task bar, action, center) and four button
 * placeholders, each holding any object. It also exposes its command bindings, its master-page and
 * page-layout types, and BuildPageLayout for a given layout type. Further members look up controls
 * and elements by name and return the footer as IOrganizerHelper and the frame as ISeriesFrame,
 * and there are calls that set the center, action and content areas or clear the first two.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesMasterPage
    {
        Object Header { get; set; }
        Object Content { get; set; }
        Object Footer { get; set; }
        Object Info { get; set; }
        Object Message { get; set; }
        Object Navigation { get; set; }
        Object Menu { get; set; }
        Object BeforeNavigation { get; set; }
        Object AfterNavigation { get; set; }
        Object BeforeMenu { get; set; }
        Object AfterMenu { get; set; }
        Object TaskBar { get; set; }
        Object Action { get; set; }
        Object Center { get; set; }

        Object ProfileButtonPlaceHolder { get; set; }
        Object OptionsButtonPlaceHolder { get; set; }
        Object SearchButtonPlaceHolder { get; set; }
        Object OrganizerButtonPlaceHolder { get; set; }

        CommandBindingCollection SeriesCommandBindings { get; }

        SeriesMasterPageType MasterPageType { get; set; }
        SeriesPageLayoutType PageLayoutType { get; set; }

        void BuildPageLayout(SeriesPageLayoutType type);

        /// <summary>
        /// GetControlByName returns a Control and GetFrameworkElementByName a FrameworkElement, so
        /// use the second for named elements that are not controls.
        /// </summary>
        Control GetControlByName(String name);
        FrameworkElement GetFrameworkElementByName(String name);
        IOrganizerHelper GetFooter();
        ISeriesFrame GetFrame();


        void SetCenter(Control ctl);
        void SetAction(Control ctl);
        void SetContent(Control ctl);
        void ClearCenter();
        void ClearAction();
        /// <summary>
        /// CustomAppControls is a settable list of WPF controls, so callers may replace the whole
        /// list, not just its items.
        /// </summary>
        List<System.Windows.Controls.Control> CustomAppControls { get; set; }
    }
}
