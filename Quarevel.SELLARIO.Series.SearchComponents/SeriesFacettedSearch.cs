/*
 * Declares a control with no members of its own that derives from SeriesControlBase and sets its
 * default style key to its own type.
 */
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.SearchComponents
{        
    public class SeriesFacettedSearch : SeriesControlBase
    {
        
        


         public SeriesFacettedSearch()
        {
            
        }

        static SeriesFacettedSearch()
        {
            // Without this override, WPF would use the base type's style key and look up the base
            // control's template instead.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFacettedSearch), new FrameworkPropertyMetadata(typeof(SeriesFacettedSearch)));
        }

    }
}
