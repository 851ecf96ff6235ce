/*
 * Maps one tblFavorites row of the sellario6farmModel model to a change-tracked Entity Framework
 * object that can travel through WCF data contracts. It holds only scalar columns: a Guid key,
 * three further Guid columns and two required strings. It has no navigation properties, so nothing
 * here loads related entities. Every setter reports the edit to the change tracker around its
 * field write, and the factory fills all six columns through those setters.
 */
using System;
using System.Runtime.Serialization;
using System.Data.Objects.DataClasses;


namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblFavorites")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class tblFavorites : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblFavorites object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="userGUID">Initial value of the UserGUID property.</param>
        /// <param name="referenceGUID">Initial value of the ReferenceGUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="favoritesType">Initial value of the FavoritesType property.</param>
        public static tblFavorites CreatetblFavorites(global::System.Guid gUID, global::System.Guid principalGUID, global::System.Guid userGUID, global::System.Guid referenceGUID, global::System.String name, global::System.String favoritesType)
        {
            // Every column of this entity is non-nullable and is a factory parameter, so the
            // returned object has nothing left unset; a null name or favoritesType throws
            // ConstraintException from its setter instead.
            tblFavorites tblFavorites = new tblFavorites();
            tblFavorites.GUID = gUID;
            tblFavorites.PrincipalGUID = principalGUID;
            tblFavorites.UserGUID = userGUID;
            tblFavorites.ReferenceGUID = referenceGUID;
            tblFavorites.Name = name;
            tblFavorites.FavoritesType = favoritesType;
            return tblFavorites;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
                }
            set
            {
                // An assignment that does not change the key is skipped, so an unchanged Guid
                // never reaches Entity Framework's refusal to alter the key of a tracked entity.
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        /// <summary>
        /// Defaults to Guid.Empty when constructed with new rather than through the factory.
        /// </summary>
        private global::System.Guid _GUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
                }
            set
            {
                // Non-key Guid setters report every assignment, even one that repeats the current
                // value.
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid UserGUID
        {
            get
            {
                return _UserGUID;
                }
            set
            {
                ReportPropertyChanging("UserGUID");
                _UserGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserGUID");
            }
        }
        private global::System.Guid _UserGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ReferenceGUID
        {
            get
            {
                return _ReferenceGUID;
                }
            set
            {
                ReportPropertyChanging("ReferenceGUID");
                // Guids pass through SetValidValue unchanged; nothing here checks that
                // ReferenceGUID matches any existing row.
                _ReferenceGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReferenceGUID");
            }
        }
        private global::System.Guid _ReferenceGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // False makes Name required. A null throws ConstraintException after the changing
                // notice has fired, leaving the old value in place with no matching changed
                // notice.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String FavoritesType
        {
            get
            {
                return _FavoritesType;
                }
            set
            {
                ReportPropertyChanging("FavoritesType");
                // Same non-null rule as Name; any non-null string is stored as given, with no
                // check against a fixed set of values.
                _FavoritesType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FavoritesType");
            }
        }
        private global::System.String _FavoritesType;

        #endregion

    
    }
}
