/*
 * Maps one tblFarm row of the sellario6farmModel Entity Framework model to an object that Entity
 * Framework change-tracks, that WCF data contracts can serialize, and that links to its related
 * tblSystem rows. Each scalar setter wraps its field write between ReportPropertyChanging and
 * ReportPropertyChanged, so the owning context's state manager and any PropertyChanged listeners
 * see the edit. Each setter also passes the value through StructuralObject.SetValidValue, which
 * rejects null for string columns marked non-nullable. The static factory builds a detached
 * instance, fills every required column through those same setters and leaves the nullable ones
 * null. The tblSystem collection has no field of its own; it is fetched from the relationship
 * manager held by the EntityObject base class.
 */
using System;
using System.Runtime.Serialization;
using System.Data.Objects.DataClasses;


namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblFarm")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class tblFarm : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblFarm object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="farmDBServer">Initial value of the FarmDBServer property.</param>
        /// <param name="farmDBName">Initial value of the FarmDBName property.</param>
        /// <param name="securityDBServer">Initial value of the SecurityDBServer property.</param>
        /// <param name="securityDBName">Initial value of the SecurityDBName property.</param>
        public static tblFarm CreatetblFarm(global::System.Guid gUID, global::System.String name, global::System.Guid principalGUID, global::System.String farmDBServer, global::System.String farmDBName, global::System.String securityDBServer, global::System.String securityDBName)
        {
            // The new instance belongs to no context, so setting its key here cannot trip Entity
            // Framework's key-change check and no tracked state is touched; it stays untracked
            // until a caller adds or attaches it.
            tblFarm tblFarm = new tblFarm();
            tblFarm.GUID = gUID;
            // Every assignment goes through the public setter, so a null for any required string
            // (name, farmDBServer, farmDBName, securityDBServer, securityDBName) makes
            // SetValidValue throw ConstraintException and nothing is returned; for example
            // CreatetblFarm(id, null, ...) fails here, before the later fields are set.
            tblFarm.Name = name;
            tblFarm.PrincipalGUID = principalGUID;
            tblFarm.FarmDBServer = farmDBServer;
            tblFarm.FarmDBName = farmDBName;
            tblFarm.SecurityDBServer = securityDBServer;
            tblFarm.SecurityDBName = securityDBName;
            // Description, CompanyProxy, SmtpServer, MailUserName, MailPassword and BackupPath are
            // not factory parameters and remain null until assigned afterwards.
            return tblFarm;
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
                // Only the key setter compares before reporting. Entity Framework refuses a key
                // change on an entity it tracks (other than a newly added one), so assigning the
                // same Guid again must stay silent rather than raise that error.
                if (_GUID != value)
                {
                    // The changing notice fires before the field is overwritten and the changed
                    // notice after, so the state manager sees both sides of the edit; the two
                    // calls must stay paired around the write.
                    ReportPropertyChanging("GUID");
                    // A Guid cannot be null, so this overload returns the value unchanged.
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        /// <summary>
        /// Defaults to Guid.Empty when the object is created with new instead of through the
        /// factory.
        /// </summary>
        private global::System.Guid _GUID;
    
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
                // Unlike the key setter, this setter reports a change even when the new value
                // equals the current one.
                ReportPropertyChanging("Name");
                // Passing false marks the value as required: a null Name throws
                // ConstraintException here, after ReportPropertyChanging has fired and before the
                // field or ReportPropertyChanged is reached, so the old value stays.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Passing true lets null through, matching IsNullable=true on the attribute;
                // CompanyProxy, SmtpServer, MailUserName, MailPassword and BackupPath below follow
                // the same rule.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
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
                ReportPropertyChanging("PrincipalGUID");
                // Unlike the key, PrincipalGUID is not guarded by an equality check and may change
                // on a tracked entity; the value-type overload returns the Guid as is.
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
        public global::System.String FarmDBServer
        {
            get
            {
                return _FarmDBServer;
                }
            set
            {
                ReportPropertyChanging("FarmDBServer");
                // Required, as are FarmDBName, SecurityDBServer and SecurityDBName, so a null
                // throws ConstraintException.
                _FarmDBServer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FarmDBServer");
            }
        }
        private global::System.String _FarmDBServer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String FarmDBName
        {
            get
            {
                return _FarmDBName;
                }
            set
            {
                ReportPropertyChanging("FarmDBName");
                _FarmDBName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FarmDBName");
            }
        }
        private global::System.String _FarmDBName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String SecurityDBServer
        {
            get
            {
                return _SecurityDBServer;
                }
            set
            {
                ReportPropertyChanging("SecurityDBServer");
                _SecurityDBServer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SecurityDBServer");
            }
        }
        private global::System.String _SecurityDBServer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String SecurityDBName
        {
            get
            {
                return _SecurityDBName;
                }
            set
            {
                ReportPropertyChanging("SecurityDBName");
                _SecurityDBName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SecurityDBName");
            }
        }
        private global::System.String _SecurityDBName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String CompanyProxy
        {
            get
            {
                return _CompanyProxy;
                }
            set
            {
                ReportPropertyChanging("CompanyProxy");
                _CompanyProxy = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CompanyProxy");
            }
        }
        private global::System.String _CompanyProxy;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String SmtpServer
        {
            get
            {
                return _SmtpServer;
                }
            set
            {
                ReportPropertyChanging("SmtpServer");
                _SmtpServer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SmtpServer");
            }
        }
        private global::System.String _SmtpServer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String MailUserName
        {
            get
            {
                return _MailUserName;
                }
            set
            {
                ReportPropertyChanging("MailUserName");
                _MailUserName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MailUserName");
            }
        }
        private global::System.String _MailUserName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String MailPassword
        {
            get
            {
                return _MailPassword;
                }
            set
            {
                ReportPropertyChanging("MailPassword");
                _MailPassword = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MailPassword");
            }
        }
        private global::System.String _MailPassword;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String BackupPath
        {
            get
            {
                return _BackupPath;
                }
            set
            {
                ReportPropertyChanging("BackupPath");
                _BackupPath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BackupPath");
            }
        }
        private global::System.String _BackupPath;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "FK_tblSystem_tblFarm", "tblSystem")]
        public EntityCollection<tblSystem> tblSystem
        {
            // XmlSerializer and SOAP serialization skip this collection, while DataMemberAttribute
            // keeps it in the WCF contract; IsReference on the class lets the farm and its systems
            // refer back to each other without the graph being written out repeatedly.
            get
            {
                // The relationship manager inherited from EntityObject owns this collection; the
                // relationship and role strings must match the model's FK_tblSystem_tblFarm
                // association exactly, or the lookup fails at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSystem>("sellario6farmModel.FK_tblSystem_tblFarm", "tblSystem");
            }
            set
            {
                // A null assignment is ignored and the current collection stays in place; a
                // non-null one, such as a collection the data contract serializer rebuilt, is
                // wired in through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSystem>("sellario6farmModel.FK_tblSystem_tblFarm", "tblSystem", value);
                }
            }
        }

        #endregion
    
    }
}
