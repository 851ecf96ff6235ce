/*
 * Entity Framework entity for one tblSystem row: a GUID-keyed system that belongs to a farm and a
 * system type. It holds the server and database names for four databases (content, storage,
 * extensible and search), plus a name, an owning principal and an optional description. Every
 * scalar setter brackets its write with ReportPropertyChanging and ReportPropertyChanged, and
 * passes the value through StructuralObject.SetValidValue. All eight server and database strings
 * are non-nullable, so null is rejected while empty strings pass. Navigation properties reach the
 * tblSystemType and tblFarm parents and the tblApplicationConfiguration children through the
 * RelationshipManager. FarmGUID and SystemTypeGUID are separate scalar columns alongside those
 * navigation properties.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// A system is a collection of web sites and services configured according to some
    /// purpose. A system would represent a QA, UAT, or Production configuration.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblSystem")]
    public class tblSystem : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblSystem object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="farmGUID">Initial value of the FarmGUID property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="systemTypeGUID">Initial value of the SystemTypeGUID property.</param>
        /// <param name="contentDBServer">Initial value of the ContentDBServer property.</param>
        /// <param name="contentDBName">Initial value of the ContentDBName property.</param>
        /// <param name="storageDBServer">Initial value of the StorageDBServer property.</param>
        /// <param name="storageDBName">Initial value of the StorageDBName property.</param>
        /// <param name="extensibleDBServer">Initial value of the ExtensibleDBServer property.</param>
        /// <param name="extensibleDBName">Initial value of the ExtensibleDBName property.</param>
        /// <param name="searchDBServer">Initial value of the SearchDBServer property.</param>
        /// <param name="searchDBName">Initial value of the SearchDBName property.</param>
        public static tblSystem CreatetblSystem(global::System.Guid gUID, string name, global::System.Guid farmGUID, global::System.Guid principalGUID, global::System.Guid systemTypeGUID, string contentDBServer, string contentDBName, string storageDBServer, string storageDBName, string extensibleDBServer, string extensibleDBName, string searchDBServer, string searchDBName)
        {
            // The factory takes all 13 non-nullable columns and assigns each one through its
            // setter. A null string argument throws a ConstraintException before the object is
            // returned, and Description stays null. The eight string parameters share one type and
            // are positional, so swapping, for example, contentDBServer and contentDBName still
            // compiles.
            return new tblSystem {
                GUID = gUID, 
                Name = name, 
                FarmGUID = farmGUID, 
                PrincipalGUID = principalGUID, 
                SystemTypeGUID = systemTypeGUID, 
                ContentDBServer = contentDBServer, 
                ContentDBName = contentDBName, 
                StorageDBServer = storageDBServer, 
                StorageDBName = storageDBName, 
                ExtensibleDBServer = extensibleDBServer, 
                ExtensibleDBName = extensibleDBName, 
                SearchDBServer = searchDBServer, 
                SearchDBName = searchDBName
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
                // Only the key setter compares before writing. Reassigning the same GUID raises no
                // notifications, while every other setter here reports a change even for an
                // unchanged value.
                if (_GUID != value)
                {
                    // Changing is reported before the write so the tracker can capture the old
                    // value; Changed follows the write.
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
        /// <summary>
        /// System name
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
                // With the nullable flag false, a null name throws a ConstraintException. An empty
                // name is accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// System description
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
                // The nullable flag is true here, so null is a valid description and clears it.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// The GUID of this system's farm, a record in tblFarm.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid FarmGUID
        {
            get
            {
                return _FarmGUID;
            }
            set
            {
                ReportPropertyChanging("FarmGUID");
                // Stored as a plain GUID with no lookup. This setter does not check that the value
                // matches the farm reached through the tblFarm property below.
                _FarmGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FarmGUID");
            }
        }
        private global::System.Guid _FarmGUID;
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
                // Guid cannot be null, so SetValidValue adds no check and any value is kept.
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// Of the system type (Production, UAT, QA, or Development)
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid SystemTypeGUID
        {
            get
            {
                return _SystemTypeGUID;
            }
            set
            {
                ReportPropertyChanging("SystemTypeGUID");
                // Like FarmGUID, this is a scalar write only. It is not compared with the
                // tblSystemType navigation property.
                _SystemTypeGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SystemTypeGUID");
            }
        }
        private global::System.Guid _SystemTypeGUID;
        /// <summary>
        /// The server name for the content database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ContentDBServer
        {
            get
            {
                return _ContentDBServer;
            }
            set
            {
                ReportPropertyChanging("ContentDBServer");
                // The server name is kept as a plain string with no format check beyond non-null.
                // An empty or malformed name is stored and only fails when something later tries
                // to connect with it.
                _ContentDBServer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ContentDBServer");
            }
        }
        private global::System.String _ContentDBServer;
        /// <summary>
        /// The database name for the content database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ContentDBName
        {
            get
            {
                return _ContentDBName;
            }
            set
            {
                ReportPropertyChanging("ContentDBName");
                // The database name is set independently of its server. Nothing in this class
                // checks that the two form a usable pair.
                _ContentDBName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ContentDBName");
            }
        }
        private global::System.String _ContentDBName;
        /// <summary>
        /// The server name for the storage database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String StorageDBServer
        {
            get
            {
                return _StorageDBServer;
            }
            set
            {
                ReportPropertyChanging("StorageDBServer");
                // The storage server follows the same non-null rule as the content server: null
                // throws, and any other string is stored.
                _StorageDBServer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("StorageDBServer");
            }
        }
        private global::System.String _StorageDBServer;
        /// <summary>
        /// The database name for the storage database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String StorageDBName
        {
            get
            {
                return _StorageDBName;
            }
            set
            {
                ReportPropertyChanging("StorageDBName");
                // The storage database name is validated only for null. The value is stored
                // exactly as given, without trimming.
                _StorageDBName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("StorageDBName");
            }
        }
        private global::System.String _StorageDBName;
        /// <summary>
        /// The server name for the extensible database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ExtensibleDBServer
        {
            get
            {
                return _ExtensibleDBServer;
            }
            set
            {
                ReportPropertyChanging("ExtensibleDBServer");
                // The extensible server is non-nullable. Assigning null raises a
                // ConstraintException after the changing notice has already been sent.
                _ExtensibleDBServer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ExtensibleDBServer");
            }
        }
        private global::System.String _ExtensibleDBServer;
        /// <summary>
        /// The database name for the extensible database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ExtensibleDBName
        {
            get
            {
                return _ExtensibleDBName;
            }
            set
            {
                ReportPropertyChanging("ExtensibleDBName");
                // Setting the extensible database name reports a change even when the value is
                // unchanged, because this setter does not compare the old and new values.
                _ExtensibleDBName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ExtensibleDBName");
            }
        }
        private global::System.String _ExtensibleDBName;
        /// <summary>
        /// The server name for the search database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String SearchDBServer
        {
            get
            {
                return _SearchDBServer;
            }
            set
            {
                ReportPropertyChanging("SearchDBServer");
                // The search server is checked like the other servers: null is rejected, and empty
                // strings are accepted.
                _SearchDBServer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SearchDBServer");
            }
        }
        private global::System.String _SearchDBServer;
        /// <summary>
        /// The database name for the search database for this system.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String SearchDBName
        {
            get
            {
                return _SearchDBName;
            }
            set
            {
                ReportPropertyChanging("SearchDBName");
                // The search database name is the last of the eight required connection strings.
                // The factory sets it, and this setter rejects null on any later reassignment.
                _SearchDBName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SearchDBName");
            }
        }
        private global::System.String _SearchDBName;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Systems
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "FK_tblSystem_tblSystemType", "tblSystemType")]
        public tblSystemType tblSystemType
        {
            get
            {
                // Reads the related system type under the namespace-qualified relationship name.
                // The result is null when no type is related to this system in the current graph.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSystemType>("sellario6farmModel.FK_tblSystem_tblSystemType", "tblSystemType").Value;
            }
            // Assigning through Value updates the association at both ends. Assigning null removes
            // the link to the type.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSystemType>("sellario6farmModel.FK_tblSystem_tblSystemType", "tblSystemType").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference object itself so callers can load it or read its key. It is
        /// hidden from property grids.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<tblSystemType> tblSystemTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSystemType>("sellario6farmModel.FK_tblSystem_tblSystemType", "tblSystemType");
            }
            set
            {
                // A null assignment is ignored and the current reference is kept. Only non-null
                // values reach InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblSystemType>("sellario6farmModel.FK_tblSystem_tblSystemType", "tblSystemType", value);
                }
            }
        }
        /// <summary>
        /// System Configurations
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "tblApplicationConfiguration_fk2", "tblApplicationConfiguration")]
        public EntityCollection<tblApplicationConfiguration> tblApplicationConfiguration
        {
            get
            {
                // Returns the configurations tracked for this system under
                // tblApplicationConfiguration_fk2. This is a different association from the one
                // tblRelease uses for its configurations.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.tblApplicationConfiguration_fk2", "tblApplicationConfiguration");
            }
            set
            {
                // Null is ignored, so the current collection cannot be replaced with null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.tblApplicationConfiguration_fk2", "tblApplicationConfiguration", value);
                }
            }
        }
        /// <summary>
        /// Systems
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "FK_tblSystem_tblFarm", "tblFarm")]
        public tblFarm tblFarm
        {
            get
            {
                // Reads the owning farm under FK_tblSystem_tblFarm. The role name must match the
                // navigation attribute above for the relationship manager to find the association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblFarm>("sellario6farmModel.FK_tblSystem_tblFarm", "tblFarm").Value;
            }
            // Writing Value assigns or, with null, removes the farm relationship, and the
            // relationship manager updates both ends.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblFarm>("sellario6farmModel.FK_tblSystem_tblFarm", "tblFarm").Value = value;
            }
        }
        /// <summary>
        /// Exposes the farm EntityReference for loading or key access. Browsable(false) keeps it
        /// out of designers.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<tblFarm> tblFarmReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblFarm>("sellario6farmModel.FK_tblSystem_tblFarm", "tblFarm");
            }
            set
            {
                // As with the other reference setters, null is silently dropped and the existing
                // reference remains.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblFarm>("sellario6farmModel.FK_tblSystem_tblFarm", "tblFarm", value);
                }
            }
        }
        #endregion
    }
}
