/*
 * Describes the shape shared by records: identity, naming, classification, audit fields, an active
 * flag, an optional parent and an optional start and end. Each property carries a
 * UIPropertyTypeATTRIBUTE that gives the UI mode (Add or Edit), the control to render, a display
 * label and a key. A form can therefore be laid out by reading these attributes through
 * reflection, and changing one changes that field's control or label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Threading;
using Quarevel.SELLARIO.General.Infrastructure;


namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesBase
    {
        /// <summary>
        /// GUID, ID and No are three separate identifiers, and the interface ties none of them to
        /// the others.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox, "GUID", "GUID")]
        Guid GUID
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox, "ID", "ID")]
        string ID
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox, "No", "No")]
        string No
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox, "Name", "Name")]
        string Name
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox, "Title", "Title")]
        string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Description is the only property that asks for a MultiLineTextBox.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox, "Description", "Description")]
        string Description
        {
            get;
            set;
        }
        /// <summary>
        /// The attribute on Type carries the label RTB and the key AppCategory instead of Type.
        /// Both Type and Category ask for a ComboBox.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox, "RTB", "AppCategory")]
        string Type
        {
            get;
            set;
        }
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox, "Category", "Category")]
        string Category
        {
            get;
            set;
        }
        /// <summary>
        /// The four audit properties are marked Edit, unlike the Add properties around them. Their
        /// labels are German, and the creator and editor are Guids, not names.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBox, "Erstellt von", "CreatedBy")]
        Guid CreatedBy
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBox, "Bearbeitet von", "ModifiedBy")]
        Guid ModifiedBy
        {
            get;
            set;
        }

        /// <summary>
        /// CreatedAt and ModifiedAt are plain DateTime, so unlike Start and End they can't hold
        /// null.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Edit, TextControlTypeENUM.DateBox, "Erstellt am", "CreatedAt")]
        DateTime CreatedAt
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Edit, TextControlTypeENUM.DateBox, "Bearbeitet am", "ModifiedAt")]
        DateTime ModifiedAt
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox, "aktiv / inaktiv", "IsActive")]
        bool IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// Parent is a nullable Guid, so a record without a parent can hold null rather than
        /// Guid.Empty.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox, "Parent", "Parent")]
        Nullable<Guid> Parent
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox, "Start", "Start")]
        Nullable<DateTime> Start
        {
            get;
            set;
        }
        /// <summary>
        /// StartTime carries the key Start, the same as Start above, but asks for a TimeBox. End
        /// and EndTime below share the key End in the same way.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TimeBox, "Start Time", "Start")]
        Nullable<DateTime> StartTime
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox, "End", "End")]
        Nullable<DateTime> End
        {
            get;
            set;
        }
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.TimeBox, "End End", "End")]
        Nullable<DateTime> EndTime
        {
            get;
            set;
        }
    }
}
