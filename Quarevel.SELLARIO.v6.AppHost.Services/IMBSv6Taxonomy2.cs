/*
 * Declares the same four members, with the same attribute arguments, as IMBSv6Taxonomy, including
 * the paths under SelectedTaxonomy. The two interfaces share no base type, so an object exposed
 * through one is not thereby an instance of the other.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public interface IMBSv6Taxonomy2
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedTaxonomy.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedTaxonomy.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedTaxonomy.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Taxonomy", "ParentTaxonomyItems", "SelectedParentTaxonomy", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        System.Guid Taxonomy { get; set; }
    }
}
