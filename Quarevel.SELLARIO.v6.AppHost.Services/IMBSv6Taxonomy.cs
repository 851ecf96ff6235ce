/*
 * Declares a taxonomy entry with a hidden GUID, a title, a multi-line description and a Guid link
 * to another taxonomy. The first three bind to paths under SelectedTaxonomy.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public interface IMBSv6Taxonomy
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedTaxonomy.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedTaxonomy.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedTaxonomy.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }

        /// <summary>
        /// The link is chosen from a ComboBox over ParentTaxonomyItems, with the pick held in
        /// SelectedParentTaxonomy, rather than bound to a SelectedTaxonomy path.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Taxonomy", "ParentTaxonomyItems", "SelectedParentTaxonomy", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        System.Guid Taxonomy { get; set; }
    }
}
