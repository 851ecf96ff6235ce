using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Special predicates for verbs for controlling workflows
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblPredicate")]
    public class tblPredicate : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblPredicate object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        public static tblPredicate CreatetblPredicate(global::System.Guid gUID, string name, global::System.Guid principalGUID)
        {
            // Description is not a factory parameter because its column is nullable and may stay
            // null.
            return new tblPredicate {
                GUID = gUID, 
                Name = name, 
                PrincipalGUID = principalGUID
            };
        }
        #endregion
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
                // Assigning the same key does nothing; a different key on an attached entity is
                // rejected by the framework.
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
                // Null is rejected because the column is declared non-nullable; empty strings
                // pass.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// Object description for debugging support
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
                // Null is accepted here because Description is nullable.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// The principal GUID (company or user) that created this record.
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
                // No equality check, so assigning the same principal still marks the entity
                // modified.
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        #endregion
    }
}
