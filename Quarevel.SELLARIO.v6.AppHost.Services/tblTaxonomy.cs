/*
 * Entity Framework entity for one taxonomy term of a principal, keyed by a Guid, with a required
 * name and an optional description. Terms form a tree through ParentGUID, a nullable Guid that
 * holds the parent's key. No navigation property is declared, so a term's parent or children are
 * found by querying on these Guids. Every setter reports the change before and after writing the
 * field, and the key setter writes only a differing value.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Categories (terms) of a principal; a null ParentGUID marks a root term.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblTaxonomy")]
    public class tblTaxonomy : EntityObject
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
                // An equal key is not reported, so re-assigning a tracked term's key does not hit
                // Entity Framework's refusal to change keys.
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
        /// Object name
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
                // Null is refused with a ConstraintException because Name is declared
                // non-nullable.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// Object description
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// The principal GUID (company or user) that owns this record.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// The parent term, null for a root term.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> ParentGUID
        {
            get
            {
                return _ParentGUID;
            }
            set
            {
                // The nullable overload of SetValidValue accepts null, which stores a root term. A
                // non-null value is stored without checking that such a term exists.
                ReportPropertyChanging("ParentGUID");
                _ParentGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentGUID");
            }
        }
        private Nullable<global::System.Guid> _ParentGUID;
        #endregion
    }
}
