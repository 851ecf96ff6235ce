namespace Quarevel.SELLARIO.v6.Process.Services
{
    #region Entities

    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6workflowModel", Name="tblProcessInstance")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class tblProcessInstance : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tblProcessInstance object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="processGUID">Initial value of the ProcessGUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="userGUID">Initial value of the UserGUID property.</param>
        /// <param name="startPoint">Initial value of the StartPoint property.</param>
        public static tblProcessInstance CreatetblProcessInstance(global::System.Guid gUID, global::System.Guid processGUID, string name, global::System.Guid principalGUID, global::System.Guid userGUID, global::System.DateTime startPoint)
        {
            tblProcessInstance tblProcessInstance = new tblProcessInstance();
            tblProcessInstance.GUID = gUID;
            tblProcessInstance.ProcessGUID = processGUID;
            tblProcessInstance.Name = name;
            tblProcessInstance.PrincipalGUID = principalGUID;
            tblProcessInstance.UserGUID = userGUID;
            tblProcessInstance.StartPoint = startPoint;
            return tblProcessInstance;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// Gets or sets the ProcessInstance's unique identifier.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid GUID
        {
            get
            {
                return this._GUID;
            }
            set
            {
                if (this._GUID != value)
                {
                    this.ReportPropertyChanging("GUID");
                    this._GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
    
        /// <summary>
        /// There are no comments for ProcessGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid ProcessGUID
        {
            get
            {
                return _ProcessGUID;
            }
            set
            {
                this.ReportPropertyChanging("ProcessGUID");
                _ProcessGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ProcessGUID");
            }
        }
        private global::System.Guid _ProcessGUID;
    
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;
    
        /// <summary>
        /// There are no comments for PrincipalGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                this.ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
    
        /// <summary>
        /// There are no comments for UserGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid UserGUID
        {
            get
            {
                return _UserGUID;
            }
            set
            {
                this.ReportPropertyChanging("UserGUID");
                _UserGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserGUID");
            }
        }
        private global::System.Guid _UserGUID;
    
        /// <summary>
        /// There are no comments for StartPoint in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime StartPoint
        {
            get
            {
                return _StartPoint;
            }
            set
            {
                this.ReportPropertyChanging("StartPoint");
                _StartPoint = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("StartPoint");
            }
        }
        private global::System.DateTime _StartPoint;
    
        /// <summary>
        /// There are no comments for EndPoint in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> EndPoint
        {
            get
            {
                return _EndPoint;
            }
            set
            {
                this.ReportPropertyChanging("EndPoint");
                _EndPoint = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EndPoint");
            }
        }
        private global::System.Nullable<global::System.DateTime> _EndPoint;
    
        /// <summary>
        /// There are no comments for IsDone in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Nullable<bool> IsDone
        {
            get
            {
                return _IsDone;
            }
            set
            {
                this.ReportPropertyChanging("IsDone");
                _IsDone = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsDone");
            }
        }
        private global::System.Nullable<bool> _IsDone;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6workflowModel", "FK_tblProcessInstance_tblBusinessProcess", "tblBusinessProcess")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Xml.Serialization.XmlIgnore]
        public tblBusinessProcess tblBusinessProcess
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblBusinessProcess>("sellario6workflowModel.FK_tblProcessInstance_tblBusinessProcess", "tblBusinessProcess").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblBusinessProcess>("sellario6workflowModel.FK_tblProcessInstance_tblBusinessProcess", "tblBusinessProcess").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tblBusinessProcess> tblBusinessProcessReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblBusinessProcess>("sellario6workflowModel.FK_tblProcessInstance_tblBusinessProcess", "tblBusinessProcess");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblBusinessProcess>("sellario6workflowModel.FK_tblProcessInstance_tblBusinessProcess", "tblBusinessProcess", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6workflowModel", "FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstanceStep")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Xml.Serialization.XmlIgnore]
        public global::System.Data.Objects.DataClasses.EntityCollection<tblProcessInstanceStep> tblProcessInstanceSteps
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblProcessInstanceStep>("sellario6workflowModel.FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstanceStep");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblProcessInstanceStep>("sellario6workflowModel.FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstanceStep", value);
                }
            }
        }

        #endregion
    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6workflowModel", Name="tblProcessInstanceStep")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class tblProcessInstanceStep : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tblProcessInstanceStep object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="instanceGUID">Initial value of the InstanceGUID property.</param>
        /// <param name="stepGUID">Initial value of the StepGUID property.</param>
        public static tblProcessInstanceStep CreatetblProcessInstanceStep(global::System.Guid gUID, global::System.Guid instanceGUID, global::System.Guid stepGUID)
        {
            tblProcessInstanceStep tblProcessInstanceStep = new tblProcessInstanceStep();
            tblProcessInstanceStep.GUID = gUID;
            tblProcessInstanceStep.InstanceGUID = instanceGUID;
            tblProcessInstanceStep.StepGUID = stepGUID;
            return tblProcessInstanceStep;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// Gets or sets the ProcessInstanceStep's unique identifier.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid GUID
        {
            get
            {
                return this._GUID;
            }
            set
            {
                if (this._GUID != value)
                {
                    this.ReportPropertyChanging("GUID");
                    this._GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
    
        /// <summary>
        /// There are no comments for InstanceGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid InstanceGUID
        {
            get
            {
                return _InstanceGUID;
            }
            set
            {
                this.ReportPropertyChanging("InstanceGUID");
                _InstanceGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("InstanceGUID");
            }
        }
        private global::System.Guid _InstanceGUID;
    
        /// <summary>
        /// There are no comments for StepGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid StepGUID
        {
            get
            {
                return _StepGUID;
            }
            set
            {
                this.ReportPropertyChanging("StepGUID");
                _StepGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("StepGUID");
            }
        }
        private global::System.Guid _StepGUID;
    
        /// <summary>
        /// There are no comments for IsDone in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Nullable<bool> IsDone
        {
            get
            {
                return _IsDone;
            }
            set
            {
                this.ReportPropertyChanging("IsDone");
                _IsDone = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsDone");
            }
        }
        private global::System.Nullable<bool> _IsDone;
    
        /// <summary>
        /// There are no comments for DoneDate in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Nullable<global::System.DateTime> DoneDate
        {
            get
            {
                return _DoneDate;
            }
            set
            {
                this.ReportPropertyChanging("DoneDate");
                _DoneDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DoneDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DoneDate;

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6workflowModel", "FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstance")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Xml.Serialization.XmlIgnore]
        public tblProcessInstance tblProcessInstance
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblProcessInstance>("sellario6workflowModel.FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstance").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblProcessInstance>("sellario6workflowModel.FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstance").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tblProcessInstance> tblProcessInstanceReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblProcessInstance>("sellario6workflowModel.FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblProcessInstance>("sellario6workflowModel.FK_tblProcessInstanceStep_tblProcessInstance", "tblProcessInstance", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
