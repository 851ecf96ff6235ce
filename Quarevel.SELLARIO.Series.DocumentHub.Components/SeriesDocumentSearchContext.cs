/*
 * Searches files by Matchcode for the current principal and user and keeps paging counts for the
 * result. LoadContents refills Items from GetAllItems, restores the selected item by GUID and
 * recomputes ItemCount and PageCount. It runs when Matchcode changes, when PageSize or CurrentPage
 * change on this context, and on the global next and previous paging events. The constructor
 * attaches those global handlers and Dispose removes them.
 */
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.ComponentModel;
using System.Windows;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesDocumentSearchContext : SeriesBaseContext
    {
        private string _Matchcode = String.Empty;
        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                string tmp = _Matchcode;
                _Matchcode = value;
                // The reload runs before the notification, so Matchcode listeners already see the
                // new Items; assigning an equal value neither reloads nor notifies.
                if (tmp != value)
                {
                    LoadContents();
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }

        private List<Guid> _hierarchicalAppConfigGUIDs = new List<Guid>();
        public List<Guid> HierarchicalAppConfigGUIDs
        {
            get { return _hierarchicalAppConfigGUIDs; }
            set
            {
                _hierarchicalAppConfigGUIDs = value;
            }
        }

        public SeriesDocumentSearchContext(Guid principalGUID, Guid userGUID) : base(principalGUID, userGUID)
        {
            this.PropertyChanged += OnBaseContextPropertyChanged;
            // Holds the application's own list instance, not a copy, and the setter raises no
            // notification.
            this.HierarchicalAppConfigGUIDs = ((SeriesApplication)Application.Current)._hierarchicalAppConfigGUIDS;

            // Paging events come from the global context; Dispose removes them when the frame
            // replaces this context.
            SeriesGlobalContext.ME.NextPaging += OnForwardPaging;
            SeriesGlobalContext.ME.PrePaging += OnBackwardPaging;
        }

        private void OnForwardPaging(object sender, SeriesPagingWorkerArgs e)
        {
            // Forward paging wraps around: with PageCount 3, page 3 goes to 1 and any other page
            // goes up by one.
            if (this.CurrentPage == this.PageCount)
            {
                this.CurrentPage = 1;
            }
            else
            {
                this.CurrentPage = this.CurrentPage + 1;
            }
            // If the base class raises PropertyChanged for CurrentPage,
            // OnBaseContextPropertyChanged reloads as well, so one page change can load twice.
            this.LoadContents();
        }

        private void OnBackwardPaging(object sender, SeriesPagingWorkerArgs e)
        {
            // Backward paging stops at page 1 instead of wrapping.
            if (this.CurrentPage > 1)
            {
                this.CurrentPage = this.CurrentPage - 1;
            }
            else
            {
                this.CurrentPage = 1;
            }
            this.LoadContents();
        }

        private void OnBaseContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PageSize")
            {
                this.LoadContents();
            }
            if (e.PropertyName == "CurrentPage")
            {
                this.LoadContents();
            }
        }

        public void LoadContents()
        {
            // good practice for current selection
            Guid guid = Guid.Empty;
            if (this.SelectedItem != null)
            {
                guid = this.SelectedItem.GUID;
            }

            Items.Clear();

            List<SELLARIOFile> matchcodeItems = SELLARIOFile.GetAllItems(PrincipalGUID.Value, Matchcode, UserGUID.Value).ToList();
            foreach (var item in matchcodeItems)
            {
                Items.Add(item);
            }

            // good practice for current selection
            if (guid != Guid.Empty)
            {
                SelectedItem = Items.Where(item => item.GUID == guid).FirstOrDefault();
            }

            // paging related stuff
            int itemCount = matchcodeItems.Count;
            // ItemCount counts all matches, and PageCount is that count divided by PageSize,
            // rounded up. For example, 23 matches at PageSize 10 give 2 full pages plus a
            // remainder of 3, so 3 pages. No matches give 0 pages, and a PageSize of 0 throws
            // DivideByZeroException.
            this.ItemCount = itemCount;
            int pageCount = this.ItemCount / this.PageSize;
            if (this.ItemCount % this.PageSize != 0)
            {
                pageCount++;
            }
            this.PageCount = pageCount;
        }

        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.NextPaging -= OnForwardPaging;
            SeriesGlobalContext.ME.PrePaging -= OnBackwardPaging;
        }
    }
}
