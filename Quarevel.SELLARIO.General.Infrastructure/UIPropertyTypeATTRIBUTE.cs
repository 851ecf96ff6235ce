/*
 * Attribute describing how a member is shown in a UI: its kind, text control type, title, category
 * and binding paths. Four constructors cover two argument orders, enum values first or strings
 * first with an explicit category. Each order comes in a single-Binding form and an
 * ItemsSourceBinding plus SelectedItemBinding form. The binding group a constructor does not set
 * stays String.Empty, which is how a reader can tell the forms apart. No constructor sets
 * Description or IsSearchFilter, so they can only be given as named arguments.
 */
using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// With no AttributeUsage declared, it can be applied to any target, once per target, and is
    /// inherited.
    /// </summary>
    public class UIPropertyTypeATTRIBUTE : Attribute
    {

        int type;

        private UIPropertyTypeENUM _PropertyType;
        private TextControlTypeENUM _ControlType;
        private String _Title = String.Empty;
        private String _Description = String.Empty;

        private String _Category = String.Empty;
        private String _Binding = String.Empty;
        private String _SelectedItemBinding = String.Empty;
        private String _ItemsSourceBinding = String.Empty;

        private Boolean _IsSearchFilter = false;


        /// <summary>
        /// Single-binding form: ItemsSourceBinding and SelectedItemBinding stay empty, and Category
        /// gets the literal text "Category".
        /// </summary>
        public UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM PropertyType, TextControlTypeENUM ControlType, String Title, String Binding)
        {
            this._PropertyType = PropertyType;
            this._ControlType = ControlType;
            this._Title = Title;
            this._Binding = Binding;

            this._Category = "Category";
        }

        /// <summary>
        /// List form. Five arguments select this overload over the four-argument one, and Binding
        /// stays empty.
        /// </summary>
        public UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM PropertyType, TextControlTypeENUM ControlType, String Title, String ItemsSourceBinding, String SelectedItemBinding)
        {
            this._PropertyType = PropertyType;
            this._ControlType = ControlType;
            this._Title = Title;

            this._ItemsSourceBinding = ItemsSourceBinding;
            this._SelectedItemBinding = SelectedItemBinding;

            this._Category = "Category";

        }

        /// <summary>
        /// Strings-first order with an explicit category. Three strings followed by two enum values
        /// resolve here, while four strings before the enums select the list form below.
        /// </summary>
        public UIPropertyTypeATTRIBUTE(String Title, String Binding, String Category, UIPropertyTypeENUM PropertyType, TextControlTypeENUM ControlType)
        {
            this._PropertyType = PropertyType;
            this._ControlType = ControlType;
            this._Title = Title;
            this._Binding = Binding;

            this._Category = Category;

        }

        public UIPropertyTypeATTRIBUTE(String Title, String ItemsSourceBinding, String SelectedItemBinding, String Category, UIPropertyTypeENUM PropertyType, TextControlTypeENUM ControlType)
        {
            this._PropertyType = PropertyType;
            this._ControlType = ControlType;
            this._Title = Title;

            this._ItemsSourceBinding = ItemsSourceBinding;
            this._SelectedItemBinding = SelectedItemBinding;

            this._Category = Category;

        }

        public UIPropertyTypeENUM PropertyType
        {
            get
            {
                return this._PropertyType;
            }
            set
            {
                this._PropertyType = value;
            }
        }

        public TextControlTypeENUM ControlType
        {
            get
            {
                return this._ControlType;
            }
            set
            {
                this._ControlType = value;
            }
        }

        public String Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
            }
        }

        public String Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        /// <summary>
        /// The enum-first constructors fill in the text "Category", so that default cannot be told
        /// apart from an explicit category of the same name.
        /// </summary>
        public String Category
        {
            get
            {
                return this._Category;
            }
            set
            {
                this._Category = value;
            }
        }

        public String Binding
        {
            get
            {
                return this._Binding;
            }
            set
            {
                this._Binding = value;
            }
        }

        public String SelectedItemBinding
        {
            get
            {
                return this._SelectedItemBinding;
            }
            set
            {
                this._SelectedItemBinding = value;
            }
        }

        public String ItemsSourceBinding
        {
            get
            {
                return this._ItemsSourceBinding;
            }
            set
            {
                this._ItemsSourceBinding = value;
            }
        }

        /// <summary>
        /// False unless set as a named argument, for example IsSearchFilter = true in the attribute
        /// usage.
        /// </summary>
        public Boolean IsSearchFilter
        {
            get
            {
                return this._IsSearchFilter;
            }
            set
            {
                this._IsSearchFilter = value;
            }
        }
    }
}
