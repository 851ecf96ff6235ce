/*
 * A preview control that keeps the principal and user GUIDs given to its constructor and uses them
 * to build its binding context.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesDocumentSearchPreview : SeriesControlBase
    {
        SeriesDocumentSearchPreviewContext ctx = null;
        Guid PrincipalGUID;
        Guid UserGUID;

        public SeriesDocumentSearchPreview(Guid principalGUID, Guid userGUID)
        {
            PrincipalGUID = principalGUID;
            UserGUID = userGUID;

            this.Loaded += OnLoaded;
        }

        static SeriesDocumentSearchPreview()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesDocumentSearchPreview), new FrameworkPropertyMetadata(typeof(SeriesDocumentSearchPreview)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each OnApplyTemplate call builds a fresh preview context from the constructor's
            // GUIDs and makes it the DataContext, so any earlier context is dropped whenever the
            // template is reapplied.
            ctx = new SeriesDocumentSearchPreviewContext(PrincipalGUID, UserGUID);
            this.DataContext = ctx;
        }
    }
}
