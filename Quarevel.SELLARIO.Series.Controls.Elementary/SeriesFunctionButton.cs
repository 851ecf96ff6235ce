using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Plain button with a caption (Title) used for functions such as paging, closing or custom
    /// apps; the caller keeps its data in Tag.
    /// </summary>
    public class SeriesFunctionButton : SeriesButtonBase
    {
    }
}
