/*
 * Holds the taxonomy entries related to one content type and reports the user's choice among them
 * as a filter. The public constructor takes the current Mandant and user from
 * GlobalSecurityConfiguration, so both must be set; it stores the content type and loads at once.
 * Load clears the base Items and refills TaxonomyItems from MBSv6DynamicContent. Setting
 * SelectedTaxonomy notifies bindings, then runs a ListTaxonomyFiltering worker with the chosen
 * entry and its GUID, or with null and Guid.Empty when the choice is cleared.
 */
using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesTaxonomyFilterContext : SeriesBaseContext
    {
        public System.Guid ContentTypeGUID { get; set; }
        private ObservableCollection<MBSv6DTORelatedTaxonomy> _TaxonomyItems = new ObservableCollection<MBSv6DTORelatedTaxonomy>();

        private SeriesTaxonomyFilterContext(Guid principalGUID, Guid userGUID) : base(principalGUID, userGUID)
        {

        }

        public SeriesTaxonomyFilterContext(Guid ctGUID) : base(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID)
        {
            ContentTypeGUID = ctGUID;
            // ContentTypeGUID is set before Load so that LoadTaxonomy queries the right content
            // type.
            Load();
        }

        public override void Load()
        {
            base.Load();
            Items.Clear();
            LoadTaxonomy();
        }

        public ObservableCollection<MBSv6DTORelatedTaxonomy> TaxonomyItems
        {
            get { return _TaxonomyItems; }
            set { _TaxonomyItems = value; NotifyPropertyChanged("TaxonomyItems");  }
        }

        private MBSv6DTORelatedTaxonomy _SelectedTaxonomy;
        public MBSv6DTORelatedTaxonomy SelectedTaxonomy
        {
            get { return _SelectedTaxonomy; }
            set 
            { 
                _SelectedTaxonomy = value;
                NotifyPropertyChanged("SelectedTaxonomy");
                if (value != null)
                {
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ListTaxonomyFiltering, this, "ListTaxonomyFiltering", value, value.GUID, null, 0, "");
                }
                else
                {
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ListTaxonomyFiltering, this, "ListTaxonomyFiltering", null, Guid.Empty, null, 0, "");
                }
            }
        }

        public void LoadTaxonomy()
        {
            // Clears before refilling, so calling Load again replaces the list rather than
            // appending duplicates.
            TaxonomyItems.Clear();
            foreach (MBSv6DTORelatedTaxonomy dto in MBSv6DynamicContent.GetRelatedTaxonomyByTable(ContentTypeGUID))
            {
                _TaxonomyItems.Add(dto);            
            }
        }
    
    }

}
