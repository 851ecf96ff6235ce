using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// Frame around one custom app button of the master page; the caller sets its border.
    /// </summary>
    public class SeriesSelectBorder : SeriesBorderBase
    {
    }
}
