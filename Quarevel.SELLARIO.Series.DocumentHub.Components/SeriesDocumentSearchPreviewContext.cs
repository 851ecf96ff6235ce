/*
 * Runs the same Matchcode search for the current principal and user as a plain list without
 * paging. LoadContents refills Items from GetAllItems and reselects the previous item by GUID. The
 * Matchcode setter calls it when the value changes, before the change is announced. No global
 * event handlers are attached, so there is nothing of its own to detach.
 */
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesDocumentSearchPreviewContext : SeriesBaseContext
    {
        private string _Matchcode = String.Empty;
        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                string tmp = _Matchcode;
                _Matchcode = value;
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

        public SeriesDocumentSearchPreviewContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // Keeps a reference to the application's list, not a copy, and the setter raises no
            // change notification.
            this.HierarchicalAppConfigGUIDs = ((SeriesApplication) Application.Current)._hierarchicalAppConfigGUIDS;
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
                // Yields null when the previously selected file no longer matches Matchcode, which
                // clears the selection.
                SelectedItem = Items.Where(item => item.GUID == guid).FirstOrDefault();
            }
        }
    }
}
