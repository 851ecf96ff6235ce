namespace Quarevel.SELLARIO.v6.Process.Services
{
    #region Entities
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6workflowModel", Name="tblConnection")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class tblConnection : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tblConnection object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="preStepGUID">Initial value of the PreStepGUID property.</param>
        /// <param name="postStepGUID">Initial value of the PostStepGUID property.</param>
        /// <param name="processGUID">Initial value of the ProcessGUID property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="sourceTop">Initial value of the SourceTop property.</param>
        /// <param name="sourceLeft">Initial value of the SourceLeft property.</param>
        /// <param name="sinkTop">Initial value of the SinkTop property.</param>
        /// <param name="sinkLeft">Initial value of the SinkLeft property.</param>
        /// <param name="sourcePos">Initial value of the SourcePos property.</param>
        /// <param name="sinkPos">Initial value of the SinkPos property.</param>
        public static tblConnection CreatetblConnection(global::System.Guid gUID, global::System.Guid preStepGUID, global::System.Guid postStepGUID, global::System.Guid processGUID, global::System.Guid principalGUID, int sourceTop, int sourceLeft, int sinkTop, int sinkLeft, string sourcePos, string sinkPos)
        {
            tblConnection tblConnection = new tblConnection();
            tblConnection.GUID = gUID;
            tblConnection.PreStepGUID = preStepGUID;
            tblConnection.PostStepGUID = postStepGUID;
            tblConnection.ProcessGUID = processGUID;
            tblConnection.PrincipalGUID = principalGUID;
            tblConnection.SourceTop = sourceTop;
            tblConnection.SourceLeft = sourceLeft;
            tblConnection.SinkTop = sinkTop;
            tblConnection.SinkLeft = sinkLeft;
            tblConnection.SourcePos = sourcePos;
            tblConnection.SinkPos = sinkPos;
            
            return tblConnection;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// Gets or sets the Connection's unique identifier.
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
        /// There are no comments for PreStepGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid PreStepGUID
        {
            get
            {
                return _PreStepGUID;
            }
            set
            {
                this.ReportPropertyChanging("PreStepGUID");
                _PreStepGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PreStepGUID");
            }
        }
        private global::System.Guid _PreStepGUID;
    
        /// <summary>
        /// There are no comments for PostStepGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Guid PostStepGUID
        {
            get
            {
                return _PostStepGUID;
            }
            set
            {
                this.ReportPropertyChanging("PostStepGUID");
                _PostStepGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PostStepGUID");
            }
        }
        private global::System.Guid _PostStepGUID;
    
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
        /// There are no comments for RoleGUID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public global::System.Nullable<global::System.Guid> RoleGUID
        {
            get
            {
                return _RoleGUID;
            }
            set
            {
                this.ReportPropertyChanging("RoleGUID");
                _RoleGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RoleGUID");
            }
        }
        private global::System.Nullable<global::System.Guid> _RoleGUID;
    
        /// <summary>
        /// There are no comments for SourceTop in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public int SourceTop
        {
            get
            {
                return _SourceTop;
            }
            set
            {
                this.ReportPropertyChanging("SourceTop");
                _SourceTop = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SourceTop");
            }
        }
        private int _SourceTop;
    
        /// <summary>
        /// There are no comments for SourceLeft in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public int SourceLeft
        {
            get
            {
                return _SourceLeft;
            }
            set
            {
                this.ReportPropertyChanging("SourceLeft");
                _SourceLeft = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SourceLeft");
            }
        }
        private int _SourceLeft;
    
        /// <summary>
        /// There are no comments for SinkTop in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public int SinkTop
        {
            get
            {
                return _SinkTop;
            }
            set
            {
                this.ReportPropertyChanging("SinkTop");
                _SinkTop = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SinkTop");
            }
        }
        private int _SinkTop;
    
        /// <summary>
        /// There are no comments for SinkLeft in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public int SinkLeft
        {
            get
            {
                return _SinkLeft;
            }
            set
            {
                this.ReportPropertyChanging("SinkLeft");
                _SinkLeft = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SinkLeft");
            }
        }
        private int _SinkLeft;
    
        /// <summary>
        /// There are no comments for SourcePos in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public string SourcePos
        {
            get
            {
                return _SourcePos;
            }
            set
            {
                this.ReportPropertyChanging("SourcePos");
                _SourcePos = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("SourcePos");
            }
        }
        private string _SourcePos;
    
        /// <summary>
        /// There are no comments for SinkPos in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        
        public string SinkPos
        {
            get
            {
                return _SinkPos;
            }
            set
            {
                this.ReportPropertyChanging("SinkPos");
                _SinkPos = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("SinkPos");
            }
        }
        private string _SinkPos;

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6workflowModel", "FK_tblConnection_tblStep", "tblStep")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Xml.Serialization.XmlIgnore]
        public tblStep tblStep
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep", "tblStep").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep", "tblStep").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tblStep> tblStepReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep", "tblStep");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep", "tblStep", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6workflowModel", "FK_tblConnection_tblStep1", "tblStep")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Xml.Serialization.XmlIgnore]
        public tblStep tblStep1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep1", "tblStep").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep1", "tblStep").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tblStep> tblStep1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep1", "tblStep");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblStep>("sellario6workflowModel.FK_tblConnection_tblStep1", "tblStep", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
