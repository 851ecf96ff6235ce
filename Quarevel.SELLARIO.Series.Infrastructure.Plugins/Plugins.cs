namespace Quarevel.SELLARIO.Series.Infrastructure.Plugins
{
    // Imported by the process components (SeriesActivityDrop.cs, SeriesAction.cs, SeriesCreateProcessInstance.cs);
    // none of its types is used yet, so it declares none.
}
