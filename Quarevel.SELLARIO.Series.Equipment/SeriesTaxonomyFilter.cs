/*
 * Taxonomy filter control that creates its SeriesTaxonomyFilterContext from TableFilterGUID the
 * first time its template is applied, binds it as DataContext and wires the optional btnClear
 * button to reset the selected taxonomy. On a "#ContentItemListLoaded" notification from
 * ListLoaded it collapses itself when the context holds no taxonomy items and shows itself
 * otherwise.
 */
using System;
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows.Controls;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Globalization.Services;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Controls.Elementary;

namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesTaxonomyFilter : SeriesControlBase
    {
        /// <summary>
        /// Read only when the context is created in OnApplyTemplate; changes after that do not
        /// reach the context.
        /// </summary>
        private Guid _TableFilterGUID;
        public Guid TableFilterGUID
        {
            get { return _TableFilterGUID; }
            set { _TableFilterGUID = value; }
        }

        SeriesTaxonomyFilterContext ctx = null;
        SeriesFunctionButton btn = null;

        public SeriesTaxonomyFilter(Guid parentTableGUID)
        {
            TableFilterGUID = parentTableGUID;

            this.Loaded += new RoutedEventHandler(OnLoaded);
            SeriesGlobalContext.ME.ListTaxonomyLoaded += new SeriesListWorker(OnListTaxonomyReloaded);
            SeriesGlobalContext.ME.ListLoaded += new SeriesListWorker(OnListLoaded);
        }

        static SeriesTaxonomyFilter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTaxonomyFilter), new FrameworkPropertyMetadata(typeof(SeriesTaxonomyFilter)));
        }

        ~SeriesTaxonomyFilter()
        {
            this.Loaded -= new RoutedEventHandler(OnLoaded);
            SeriesGlobalContext.ME.ListTaxonomyLoaded -= new SeriesListWorker(OnListTaxonomyReloaded);
            SeriesGlobalContext.ME.ListLoaded -= new SeriesListWorker(OnListLoaded);
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
         }

        void OnListTaxonomyReloaded(object sender, SeriesListWorkerArgs e)
        {
        }

        void OnFilterClear(object sender, RoutedEventArgs e)
        {
            if (ctx != null)
            {
                ctx.SelectedTaxonomy = null;
            }
        }

        void OnListLoaded(object sender, SeriesListWorkerArgs e)
        {
            // Args already handled by an earlier subscriber are ignored.
            if (e.Handled) return;

            if (e.Command == "#ContentItemListLoaded")
            {
                SetVisibility();
            }
        }

        void SetVisibility()
        {
            // ctx is null until the template is applied, so notifications that come earlier leave
            // the visibility as it is.
            if (ctx != null)
            {
                if (ctx.TaxonomyItems.Count == 0)
                {
                    Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A missing or differently typed button leaves btn null, so no clear action is wired;
            // a later template adds a handler to its own button.
            btn = this.Template.FindName("btnClear", this) as SeriesFunctionButton;

            if (btn != null)
            {
                btn.Click += new RoutedEventHandler(OnFilterClear);
            }

            // The null check keeps one context across repeated template application; DataContext
            // stays set from the first pass.
            if ((ctx == null) && (Template != null))
            {
                ctx = new SeriesTaxonomyFilterContext(TableFilterGUID);
                DataContext = ctx;
            }

        }

        /// <summary>
        /// Detaches from both global events so SeriesGlobalContext.ME no longer calls this control,
        /// then disposes the context if one was created.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this.Loaded -= new RoutedEventHandler(OnLoaded);
            SeriesGlobalContext.ME.ListTaxonomyLoaded -= new SeriesListWorker(OnListTaxonomyReloaded);
            SeriesGlobalContext.ME.ListLoaded -= new SeriesListWorker(OnListLoaded);
            if (ctx != null)
            {
                ctx.Dispose();
            }
        }

    }
}
