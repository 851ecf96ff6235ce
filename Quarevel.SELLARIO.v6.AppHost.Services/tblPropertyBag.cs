using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Used to systematically serializer or parse object property bags for systems which do
    /// not have the benefit for native polymorphism.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblPropertyBag")]
    public class tblPropertyBag : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblPropertyBag object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="property">Initial value of the Property property.</param>
        /// <param name="bag">Initial value of the Bag property.</param>
        public static tblPropertyBag CreatetblPropertyBag(global::System.Guid gUID, string property, string bag)
        {
            // All three scalar properties are non-nullable, so the factory requires a value for
            // each and leaves nothing unset.
            return new tblPropertyBag {
                GUID = gUID, 
                Property = property, 
                Bag = bag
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
                // Only the key setter skips notification when the value is unchanged.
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
        /// The name of this property.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Property
        {
            get
            {
                return _Property;
            }
            set
            {
                ReportPropertyChanging("Property");
                // Null is rejected; the property name must be supplied even if empty.
                _Property = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Property");
            }
        }
        private global::System.String _Property;
        /// <summary>
        /// The contents of the property as a serialized string. Used to either rebuild
        /// original properties or build new ones as the item demands.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Bag
        {
            get
            {
                return _Bag;
            }
            set
            {
                ReportPropertyChanging("Bag");
                // The serialized contents are stored as an opaque string and are not parsed or
                // validated here; null is rejected, so an empty bag has to be stored as an empty
                // string.
                _Bag = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Bag");
            }
        }
        private global::System.String _Bag;
        #endregion
    }
}
