using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Threading;
using Quarevel.SELLARIO.General.Infrastructure;


namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Common fields of every series object. Each attribute names the property category, the editor
    /// control, a display label and a binding key, which an attribute-driven editor form reads.
    /// </summary>
    public interface ISeriesBase
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MajorProperty, TextControlTypeENUM.TextBox, "GUID", "GUID")]
        Guid GUID
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MajorProperty, TextControlTypeENUM.TextBox, "ID", "ID")]
        string ID
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.TextBox, "No", "No")]
        string No
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MajorProperty, TextControlTypeENUM.TextBox, "Name", "Name")]
        string Name
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.TextBox, "Title", "Title")]
        string Title
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.TextBoxMultiline, "Description", "Description")]
        string Description
        {
            get;
            set;
        }
        /// <summary>
        /// The label and the binding key differ from the property name here. Code that maps by key
        /// has to use the attribute values, not the property name.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.SetADropdownTextBox, "RTB", "AppCategory")]
        string Type
        {
            get;
            set;
        }
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.DropDown, "Category", "Category")]
        string Category
        {
            get;
            set;
        }
        /// <summary>
        /// The four audit fields below are marked SystemProperty, so they belong to a different
        /// category from the user-editable Major and Minor fields.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.SystemProperty, TextControlTypeENUM.TextBox, "Erstellt von", "CreatedBy")]
        Guid CreatedBy
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.SystemProperty, TextControlTypeENUM.TextBox, "Bearbeitet von", "ModifiedBy")]
        Guid ModifiedBy
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.SystemProperty, TextControlTypeENUM.DatePicker, "Erstellt am", "CreatedAt")]
        DateTime CreatedAt
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.SystemProperty, TextControlTypeENUM.DatePicker, "Bearbeitet am", "ModifiedAt")]
        DateTime ModifiedAt
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MajorProperty, TextControlTypeENUM.TextBox, "aktiv / inaktiv", "IsActive")]
        bool IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// Parent is nullable, so null means the object has no parent.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MajorProperty, TextControlTypeENUM.TextBox, "Parent", "Parent")]
        Nullable<Guid> Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Start and End are nullable. A null value means the date is unset, as opposed to
        /// DateTime.MinValue.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.DatePicker, "Start", "Start")]
        Nullable<DateTime> Start
        {
            get;
            set;
        }
        /// <summary>
        /// This attribute's binding key repeats the key used by Start. A lookup keyed on that value
        /// will find two properties.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.TimePicker, "Start Time", "Start")]
        Nullable<DateTime> StartTime
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.DatePicker, "End", "End")]
        Nullable<DateTime> End
        {
            get;
            set;
        }
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.MinorProperty, TextControlTypeENUM.TimePicker, "End End", "End")]
        Nullable<DateTime> EndTime
        {
            get;
            set;
        }
    }
}
