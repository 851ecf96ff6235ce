using System;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    /// <summary>
    /// The document hub of the document search page: the search input, the drop area that uploads
    /// files without a related record, and the result list, all working on the page layout's
    /// SeriesDocumentSearchContext. Once the page is replaced the hub disposes its parts.
    /// </summary>
    public class SeriesDocHub : SeriesControlBase
    {
        private static ControlTemplate _template;

        private SeriesDocumentSearchGlobalInput input;
        private SELLARIODocHubAddFileByDrop drop;
        private SeriesDocumentSearchGlobalResultView results;

        public SeriesDocHub(Guid principalGUID, Guid userGUID)
        {
            input = new SeriesDocumentSearchGlobalInput();
            drop = new SELLARIODocHubAddFileByDrop(principalGUID, userGUID, true);
            results = new SeriesDocumentSearchGlobalResultView();

            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<DockPanel>" +
                    "<ContentPresenter x:Name='input' DockPanel.Dock='Top' />" +
                    "<ContentPresenter x:Name='drop' DockPanel.Dock='Top' />" +
                    "<ContentPresenter x:Name='results' />" +
                    "</DockPanel>");
            }
            this.Template = _template;
            this.Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Dispose();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            SetPart("input", input);
            SetPart("drop", drop);
            SetPart("results", results);
        }

        private void SetPart(string name, Control part)
        {
            ContentPresenter presenter = Template.FindName(name, this) as ContentPresenter;
            if (presenter != null)
            {
                presenter.Content = part;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            drop.Dispose();
            results.Dispose();
            input.Dispose();
        }
    }
}
