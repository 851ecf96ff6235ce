namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// Data object a ToolBoxItem hands to DragDrop.DoDragDrop for a copy drag.
    /// </summary>
    public class DragObject
    {
    }
}
