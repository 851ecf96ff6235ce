/*
 * Entity Framework entity for one deployment row of model sellario6farmModel. It holds a Guid key,
 * the target machine's name and address, the program's path and optional start arguments, and the
 * Guids of the deployed configuration, the deploying user and the owning principal. Each scalar
 * setter reports the change to the ObjectContext's change tracker just before and just after
 * storing it. Strings pass through SetValidValue, which rejects null where the column is declared
 * non-nullable. The related tblApplicationConfiguration has no field of its own and is read and
 * set through the relationship manager.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Where an application configuration is installed: machine, address, program file and its arguments.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblDeployment")]
    public class tblDeployment : EntityObject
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
                // Only a different key is reported. Re-assigning the same Guid raises no
                // notification, which matters because Entity Framework refuses a key change on an
                // entity it already tracks unless the entity is added or detached.
                if (_GUID != value)
                {
                    // Changing must be reported before the field is written so the tracker can
                    // keep the old value as the original; Changed afterwards raises
                    // PropertyChanged.
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
        /// <summary>
        /// Address of the machine.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String IP
        {
            get
            {
                return _IP;
            }
            set
            {
                // Unlike the key, every assignment is reported, including one equal to the stored
                // value.
                ReportPropertyChanging("IP");
                // The false argument makes SetValidValue throw a ConstraintException on null,
                // matching IsNullable=false.
                _IP = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IP");
            }
        }
        private global::System.String _IP;
        /// <summary>
        /// Name of the machine the program is started on.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String MachineName
        {
            get
            {
                return _MachineName;
            }
            set
            {
                ReportPropertyChanging("MachineName");
                _MachineName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MachineName");
            }
        }
        private global::System.String _MachineName;
        /// <summary>
        /// Full path of the program file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                ReportPropertyChanging("FilePath");
                _FilePath = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FilePath");
            }
        }
        private global::System.String _FilePath;
        /// <summary>
        /// Extra start arguments.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Params
        {
            get
            {
                return _Params;
            }
            set
            {
                ReportPropertyChanging("Params");
                // The true argument lets null through, so a deployment can be stored with no start
                // arguments.
                _Params = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Params");
            }
        }
        private global::System.String _Params;
        /// <summary>
        /// The deployed application configuration.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid AppConfigGUID
        {
            get
            {
                return _AppConfigGUID;
            }
            set
            {
                ReportPropertyChanging("AppConfigGUID");
                // A Guid is a value type and cannot be null, so SetValidValue has nothing to
                // reject and returns the value as given.
                _AppConfigGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AppConfigGUID");
            }
        }
        private global::System.Guid _AppConfigGUID;
        /// <summary>
        /// The user who made the deployment.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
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
        /// The principal GUID that owns this record.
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
        #endregion
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "tblDeployment_fk", "tblApplicationConfiguration")]
        public tblApplicationConfiguration tblApplicationConfiguration
        {
            get
            {
                // Looks the reference up by the namespace-qualified association name and the
                // target role. Both strings must match an association known to the model's
                // metadata, or the relationship manager cannot resolve it. The result is null when
                // no related configuration is attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblDeployment_fk", "tblApplicationConfiguration").Value;
            }
            // Assigning a configuration sets the reference's target and null clears it; the
            // relationship manager adjusts the other end of the association as well.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblDeployment_fk", "tblApplicationConfiguration").Value = value;
            }
        }
        #endregion
    }
}
