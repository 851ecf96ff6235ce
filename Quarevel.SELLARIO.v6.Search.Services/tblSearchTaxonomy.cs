/*
 * Entity class for one category row attached to a search entry, mapped to tblSearchTaxonomy in
 * sellario6searchModel. It uses the same change-reporting setters as tblSearch. GUID is the key.
 * SearchGUID, TaxonomyGUID and TableGUID are plain Guid columns with no navigation properties, so
 * related rows are found by querying on those values. Name is the only string, and it is required.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.Search.Services
{
    /// <summary>
    /// A category of a search entry, so hits can be listed and refined by category.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6searchModel", Name="tblSearchTaxonomy")]
    public class tblSearchTaxonomy : EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// The Data Contract object identifier.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                // Equal key values are skipped without a report. A tracked row outside the Added
                // state does not accept a new key.
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
        /// <summary>
        /// The search entry (content item).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid SearchGUID
        {
            get
            {
                return _SearchGUID;
            }
            set
            {
                // Changing SearchGUID moves the row to another entry value only; nothing here
                // checks that a tblSearch with that GUID exists.
                ReportPropertyChanging("SearchGUID");
                _SearchGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SearchGUID");
            }
        }
        /// <summary>
        /// Starts at Guid.Empty, which is accepted and saved as is if never assigned.
        /// </summary>
        private global::System.Guid _SearchGUID;
        /// <summary>
        /// The category.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid TaxonomyGUID
        {
            get
            {
                return _TaxonomyGUID;
            }
            set
            {
                // Every non-key setter in this class reports even an unchanged value, so the
                // property counts as modified on the next save.
                ReportPropertyChanging("TaxonomyGUID");
                _TaxonomyGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaxonomyGUID");
            }
        }
        private global::System.Guid _TaxonomyGUID;
        /// <summary>
        /// Name of the category
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // Null is refused with ConstraintException because isNullable is false; an empty
                // string is accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// The form the item belongs to.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid TableGUID
        {
            get
            {
                return _TableGUID;
            }
            set
            {
                ReportPropertyChanging("TableGUID");
                // TableGUID is stored on its own; nothing in this class derives it from or
                // compares it with another property.
                _TableGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TableGUID");
            }
        }
        private global::System.Guid _TableGUID;
        #endregion
    }
}
