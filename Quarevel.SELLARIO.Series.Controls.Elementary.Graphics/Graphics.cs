namespace Quarevel.SELLARIO.Series.Controls.Elementary.Graphics
{
    // Imported by the process components (SeriesWorkflowItem.xaml.cs);
    // none of its types is used yet, so it declares none.
}
