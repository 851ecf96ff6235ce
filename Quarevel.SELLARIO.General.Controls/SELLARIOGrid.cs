using System.Collections.Generic;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Grid that lays out a list header: one column per SELLARIOColumnHeader, each holding its
    /// caption.
    /// </summary>
    public class SELLARIOGrid : Grid
    {
        /// <summary>
        /// Replaces the columns and captions with those of headers; a null collection leaves the
        /// grid without columns.
        /// </summary>
        public void AddColumnHeader(IEnumerable<SELLARIOColumnHeader> headers)
        {
            Children.Clear();
            ColumnDefinitions.Clear();
            if (headers == null)
            {
                return;
            }

            foreach (SELLARIOColumnHeader header in headers)
            {
                ColumnDefinition column = new ColumnDefinition();
                column.Width = header.GridLenght;
                ColumnDefinitions.Add(column);

                TextBlock caption = new TextBlock();
                caption.Text = header.Display;
                caption.FontWeight = header.SELLARIOFontWeight;
                caption.Foreground = header.SELLARIOForeGround;
                caption.Tag = header.Source;
                Grid.SetColumn(caption, ColumnDefinitions.Count - 1);
                Children.Add(caption);
            }
        }
    }
}
