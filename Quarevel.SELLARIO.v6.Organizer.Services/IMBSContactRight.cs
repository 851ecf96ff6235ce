/*
 * Declares the contact fields phone, e-mail, mobile, website and blog as string properties. Each
 * is tagged with UIPropertyTypeATTRIBUTE, which gives a display label, a path under
 * SelectedContact, the group "Standard", UIPropertyTypeENUM.Add and a text-box control.
 */
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSContactRight
    {
        /// <summary>
        /// Paths run from Prop4 through Prop8 in member order, and this interface declares no GUID
        /// member.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Phone", "SelectedContact.Prop4", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Phone { get; set; }

        [UIPropertyTypeATTRIBUTE("E-Mail", "SelectedContact.Prop5", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Mail { get; set; }

        [UIPropertyTypeATTRIBUTE("Mobile", "SelectedContact.Prop6", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Mobile { get; set; }

        [UIPropertyTypeATTRIBUTE("Website", "SelectedContact.Prop7", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Website { get; set; }

        [UIPropertyTypeATTRIBUTE("Blog", "SelectedContact.Prop8", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Blog { get; set; }
    }
}
