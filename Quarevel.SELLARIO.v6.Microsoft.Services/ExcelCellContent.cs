/*
 * Holds one spreadsheet cell's column, row, style, text content and width as a single value.
 */
namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public struct ExcelCellContent
    {
        public string Column;
        public string Row;
        public string Style;
        public string Content;
        public int Width;
    }
}
