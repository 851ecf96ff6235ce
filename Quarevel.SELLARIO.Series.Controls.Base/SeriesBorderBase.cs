using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Content host drawn inside a border (BorderBrush, BorderThickness, Background, Padding). It
    /// is templated, so subclasses such as SeriesFrame get OnApplyTemplate.
    /// </summary>
    public class SeriesBorderBase : ContentControl
    {
        private static ControlTemplate _template;

        public SeriesBorderBase()
        {
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("base:SeriesBorderBase",
                    "<Border Background='{TemplateBinding Background}' BorderBrush='{TemplateBinding BorderBrush}' " +
                    "BorderThickness='{TemplateBinding BorderThickness}' Padding='{TemplateBinding Padding}'>" +
                    "<ContentPresenter /></Border>");
            }
            Template = _template;
        }
    }
}
