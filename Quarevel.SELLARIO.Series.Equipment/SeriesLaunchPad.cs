/*
 * Shows the current user's favorites as buttons. OnApplyTemplate builds a SeriesLaunchPadContext
 * from the current mandant and user GUIDs, loads all favorites, makes the context the DataContext,
 * and then fills the template panels listsPanel, formsPanel and pagesPanel with one
 * SeriesPushButton per list, form and page favorite. Each button keeps its favorite in Tag for the
 * click handler. Dispose and the finalizer release the context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Quarevel.SELLARIO.General.Infrastructure;

using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;

using Quarevel.SELLARIO.Series.Infrastructure;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;

namespace Quarevel.SELLARIO.Series.Equipment {
	public class SeriesLaunchPad : SeriesControlBase {

		private SeriesLaunchPadContext ctx;

		public SeriesLaunchPad()
			: base() {
		}

		static SeriesLaunchPad() {
			// Lets WPF look up the default style keyed by this type, so the template that holds
			// the named panels comes from that style.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesLaunchPad), new FrameworkPropertyMetadata(typeof(SeriesLaunchPad)));
		}

		~SeriesLaunchPad() {
			if (ctx != null) {
				ctx.Dispose();
			}
		}

		/// <summary>
		/// The favorite is stored in Tag so OnFavoriteClick can tell which one was pressed without
		/// a separate lookup table.
		/// </summary>
		private void BuildPushButton(Panel pan, MBSv6Favorite fav) {
			SeriesPushButton push = new SeriesPushButton(fav.Title, new Thickness(5));
			push.Tag = fav;
			push.Click += new RoutedEventHandler(OnFavoriteClick);
			pan.Children.Add(push);
		}

		private void OnFavoriteClick(object sender, RoutedEventArgs e) {
			var but = sender as SeriesPushButton;
			if (but != null) {
				if (but.Tag != null) {
					MBSv6Favorite fav = but.Tag as MBSv6Favorite;
					if (fav != null) {
						// List, Form and Page favorites all open through the same call with the
						// favorite's ReferenceGUID, and any other type is ignored.
						if (fav.FavoritesType == "List") {
							SeriesHelper.DisplayForm("MenuSelected", fav.ReferenceGUID, this);
						}
						if (fav.FavoritesType == "Form") {
							SeriesHelper.DisplayForm("MenuSelected", fav.ReferenceGUID, this);
						}
						if (fav.FavoritesType == "Page") {
							SeriesHelper.DisplayForm("MenuSelected", fav.ReferenceGUID, this);
						}
					}
				}
			}
		}

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			ctx = new SeriesLaunchPadContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);

			if (ctx != null) {
				if (this.Template != null) {
					// Must run before the typed collections below are read, because they filter
					// the preloaded list and fill themselves only while empty.
					ctx.LoadAllFavorites();
					this.DataContext = ctx;
				}
			}

			// first build all lists
			Panel pl = this.Template.FindName("listsPanel", this) as Panel;
			if (pl != null) {
				if (ctx != null) {
					foreach (MBSv6Favorite fav in ctx.ListFavorites) {
						BuildPushButton(pl, fav);
					}
				}
			}

			// then build all forms
			Panel pf = this.Template.FindName("formsPanel", this) as Panel;
			if (pf != null) {
				if (ctx != null) {
					foreach (MBSv6Favorite fav in ctx.FormFavorites) {
						BuildPushButton(pf, fav);
					}
				}
			}

			// then build all pages
			Panel pp = this.Template.FindName("pagesPanel", this) as Panel;
			if (pp != null) {
				if (ctx != null) {
					foreach (MBSv6Favorite fav in ctx.PageFavorites) {
						BuildPushButton(pp, fav);
					}
				}
			}
		}

		public override void Dispose() {
			base.Dispose();
			if (ctx != null) {
				ctx.Dispose();
			}
		}
	}
}
