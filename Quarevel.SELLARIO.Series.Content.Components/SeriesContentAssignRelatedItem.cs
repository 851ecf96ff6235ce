/*
 * Hosts a SeriesAddContentRelatedContext as the control's DataContext, built for the current
 * mandant, the current user and a related content type GUID. The constructor creates the context
 * and OnApplyTemplate attaches it. Unloading disposes the context and drops the field, and a later
 * Loaded event builds a fresh one, so each load cycle works with its own context. The static
 * constructor registers a List dependency property and a type-keyed default style once.
 */
using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Content.Components
{
    public class SeriesContentAssignRelatedItem : SeriesControlBase
    {
        /// <summary>
        /// Registered in the static constructor with a null default value.
        /// </summary>
        public static readonly DependencyProperty ListProperty;

        private SeriesAddContentRelatedContext _ctx;

        /// <summary>
        /// Kept so that OnLoaded can rebuild the context after an unload.
        /// </summary>
        private Guid _relatedContentTypeGUID;

        public Object List
        {
            get { return GetValue(ListProperty); }
            set { SetValue(ListProperty, value); }
        }

        public SeriesContentAssignRelatedItem(Guid relatedContentTypeGUID) : base()
        {
            _relatedContentTypeGUID = relatedContentTypeGUID;
            _ctx = new SeriesAddContentRelatedContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                                                       GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                                                       relatedContentTypeGUID);

            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnload);
        }

        ~SeriesContentAssignRelatedItem()
        {
            if (_ctx != null)
            {
                var disposable = _ctx;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            this.Loaded -= new RoutedEventHandler(OnLoaded);
            this.Unloaded -= new RoutedEventHandler(OnUnload);
        }

        static SeriesContentAssignRelatedItem()
        {
            ListProperty = DependencyProperty.Register("List",
                                                       typeof(Object),
                                                       typeof(SeriesContentAssignRelatedItem),
                                                       new UIPropertyMetadata(null));

            // Makes the control use the default style keyed by its own type instead of the base
            // class's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesContentAssignRelatedItem),
                                                     new FrameworkPropertyMetadata(typeof(SeriesContentAssignRelatedItem)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // _ctx is null after OnUnload has disposed the context, so this rebuilds it for a
            // reloaded control and attaches it here directly, since OnApplyTemplate may not run
            // again.
            if (_ctx == null)
            {
                _ctx = new SeriesAddContentRelatedContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                                                           GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                                                           _relatedContentTypeGUID);
                this.DataContext = _ctx;
            }
        }

        private void OnUnload(object sender, RoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
                var disposable = this.DataContext as SeriesAddContentRelatedContext;
                if (disposable != null)
                {
                    // Clearing the field makes the next Loaded event create a new context instead
                    // of reusing a disposed one.
                    if (disposable == _ctx)
                    {
                        _ctx = null;
                    }
                    disposable.Dispose();
                }
                var disposable1 = this.DataContext as SeriesAddContentRelatedContext;
                if (disposable1 != null)
                {
                    disposable1.Dispose();
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The constructor's context becomes the DataContext only here, once the template is
            // applied.
            if (_ctx != null)
            {
                this.DataContext = _ctx;
            }
        }

        public override void Dispose()
        {
            // Disposes whatever context is currently the DataContext, then unhooks the load and
            // unload handlers.
            base.Dispose();
            if (this.DataContext != null)
            {
                var disposable = this.DataContext as SeriesAddContentRelatedContext;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                var disposable1 = this.DataContext as SeriesAddContentRelatedContext;
                if (disposable1 != null)
                {
                    disposable1.Dispose();
                }
            }
            this.Loaded -= new RoutedEventHandler(OnLoaded);
            this.Unloaded -= new RoutedEventHandler(OnUnload);
        }
    }
}
