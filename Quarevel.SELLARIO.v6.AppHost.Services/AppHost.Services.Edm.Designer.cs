using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    #region tblAppModulFormConfig
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblAppModulFormConfig")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblAppModulFormConfig : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new tblAppModulFormConfig object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="applicationConfigGUID">Initial value of the ApplicationConfigGUID property.</param>
        /// <param name="modulGUID">Initial value of the ModulGUID property.</param>
        /// <param name="formGUID">Initial value of the FormGUID property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="orderPosition">Initial value of the OrderPosition property.</param>
        public static tblAppModulFormConfig CreatetblAppModulFormConfig(global::System.Guid gUID, global::System.Guid applicationConfigGUID, global::System.Guid modulGUID, global::System.Guid formGUID, global::System.Guid principalGUID, global::System.Int32 orderPosition)
        {
            tblAppModulFormConfig tblAppModulFormConfig = new tblAppModulFormConfig();
            tblAppModulFormConfig.GUID = gUID;
            tblAppModulFormConfig.ApplicationConfigGUID = applicationConfigGUID;
            tblAppModulFormConfig.ModulGUID = modulGUID;
            tblAppModulFormConfig.FormGUID = formGUID;
            tblAppModulFormConfig.PrincipalGUID = principalGUID;
            tblAppModulFormConfig.OrderPosition = orderPosition;
            return tblAppModulFormConfig;
        }
        #region Primitive Properties
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                _Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Title");
            }
        }
        private global::System.String _Title;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ApplicationConfigGUID
        {
            get
            {
                return _ApplicationConfigGUID;
            }
            set
            {
                ReportPropertyChanging("ApplicationConfigGUID");
                _ApplicationConfigGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationConfigGUID");
            }
        }
        private global::System.Guid _ApplicationConfigGUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ModulGUID
        {
            get
            {
                return _ModulGUID;
            }
            set
            {
                ReportPropertyChanging("ModulGUID");
                _ModulGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModulGUID");
            }
        }
        private global::System.Guid _ModulGUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid FormGUID
        {
            get
            {
                return _FormGUID;
            }
            set
            {
                ReportPropertyChanging("FormGUID");
                _FormGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormGUID");
            }
        }
        private global::System.Guid _FormGUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ItemsSourceBinding
        {
            get
            {
                return _ItemsSourceBinding;
            }
            set
            {
                ReportPropertyChanging("ItemsSourceBinding");
                _ItemsSourceBinding = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ItemsSourceBinding");
            }
        }
        private global::System.String _ItemsSourceBinding;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SelectedItemBinding
        {
            get
            {
                return _SelectedItemBinding;
            }
            set
            {
                ReportPropertyChanging("SelectedItemBinding");
                _SelectedItemBinding = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SelectedItemBinding");
            }
        }
        private global::System.String _SelectedItemBinding;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PageLayoutValue
        {
            get
            {
                return _PageLayoutValue;
            }
            set
            {
                ReportPropertyChanging("PageLayoutValue");
                _PageLayoutValue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PageLayoutValue");
            }
        }
        private global::System.String _PageLayoutValue;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ListTypeValue
        {
            get
            {
                return _ListTypeValue;
            }
            set
            {
                ReportPropertyChanging("ListTypeValue");
                _ListTypeValue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ListTypeValue");
            }
        }
        private global::System.String _ListTypeValue;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OrderPosition
        {
            get
            {
                return _OrderPosition;
            }
            set
            {
                ReportPropertyChanging("OrderPosition");
                _OrderPosition = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrderPosition");
            }
        }
        private global::System.Int32 _OrderPosition;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CustomPageLayoutGUID
        {
            get
            {
                return _CustomPageLayoutGUID;
            }
            set
            {
                ReportPropertyChanging("CustomPageLayoutGUID");
                _CustomPageLayoutGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustomPageLayoutGUID");
            }
        }
        private Nullable<global::System.Guid> _CustomPageLayoutGUID;
        #endregion
    
        #region Navigation Properties
        
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblAppModulFormConfig_fk", "tblApplicationConfiguration")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tblApplicationConfiguration tblApplicationConfiguration
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblAppModulFormConfig_fk", "tblApplicationConfiguration").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblAppModulFormConfig_fk", "tblApplicationConfiguration").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tblApplicationConfiguration> tblApplicationConfigurationReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblAppModulFormConfig_fk", "tblApplicationConfiguration");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblAppModulFormConfig_fk", "tblApplicationConfiguration", value);
                }
            }
        }
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblAppModulFormConfig_fk3", "tblModul")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tblModul tblModul
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblModul>("sellario6farmModel.tblAppModulFormConfig_fk3", "tblModul").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblModul>("sellario6farmModel.tblAppModulFormConfig_fk3", "tblModul").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tblModul> tblModulReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblModul>("sellario6farmModel.tblAppModulFormConfig_fk3", "tblModul");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblModul>("sellario6farmModel.tblAppModulFormConfig_fk3", "tblModul", value);
                }
            }
        }
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblAppModulFormConfig_fk2", "tblForm")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tblForm tblForm
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblAppModulFormConfig_fk2", "tblForm").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblAppModulFormConfig_fk2", "tblForm").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tblForm> tblFormReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblAppModulFormConfig_fk2", "tblForm");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblForm>("sellario6farmModel.tblAppModulFormConfig_fk2", "tblForm", value);
                }
            }
        }
        #endregion
    }
    
    #endregion
    #region tblBackup
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblBackup")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblBackup : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new tblBackup object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="date">Initial value of the Date property.</param>
        /// <param name="backupID">Initial value of the BackupID property.</param>
        public static tblBackup CreatetblBackup(global::System.Guid gUID, global::System.String name, global::System.Guid principalGUID, global::System.DateTime date, global::System.String backupID)
        {
            tblBackup tblBackup = new tblBackup();
            tblBackup.GUID = gUID;
            tblBackup.Name = name;
            tblBackup.PrincipalGUID = principalGUID;
            tblBackup.Date = date;
            tblBackup.BackupID = backupID;
            return tblBackup;
        }
        #region Primitive Properties
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                ReportPropertyChanging("Date");
                _Date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
            }
        }
        private global::System.DateTime _Date;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String BackupID
        {
            get
            {
                return _BackupID;
            }
            set
            {
                ReportPropertyChanging("BackupID");
                _BackupID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("BackupID");
            }
        }
        private global::System.String _BackupID;
        #endregion
    
    }
    
    #endregion
    #region tblColumn
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblColumn")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblColumn : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new tblColumn object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        public static tblColumn CreatetblColumn(global::System.Guid gUID, global::System.String name, global::System.Guid principalGUID)
        {
            tblColumn tblColumn = new tblColumn();
            tblColumn.GUID = gUID;
            tblColumn.Name = name;
            tblColumn.PrincipalGUID = principalGUID;
            return tblColumn;
        }
        #region Primitive Properties
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TextBinding
        {
            get
            {
                return _TextBinding;
            }
            set
            {
                ReportPropertyChanging("TextBinding");
                _TextBinding = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TextBinding");
            }
        }
        private global::System.String _TextBinding;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SelectedItemBinding
        {
            get
            {
                return _SelectedItemBinding;
            }
            set
            {
                ReportPropertyChanging("SelectedItemBinding");
                _SelectedItemBinding = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SelectedItemBinding");
            }
        }
        private global::System.String _SelectedItemBinding;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ItemsSourceBinding
        {
            get
            {
                return _ItemsSourceBinding;
            }
            set
            {
                ReportPropertyChanging("ItemsSourceBinding");
                _ItemsSourceBinding = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ItemsSourceBinding");
            }
        }
        private global::System.String _ItemsSourceBinding;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PropertyType
        {
            get
            {
                return _PropertyType;
            }
            set
            {
                ReportPropertyChanging("PropertyType");
                _PropertyType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PropertyType");
            }
        }
        private global::System.String _PropertyType;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Category
        {
            get
            {
                return _Category;
            }
            set
            {
                ReportPropertyChanging("Category");
                _Category = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Category");
            }
        }
        private global::System.String _Category;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ControlType
        {
            get
            {
                return _ControlType;
            }
            set
            {
                ReportPropertyChanging("ControlType");
                _ControlType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ControlType");
            }
        }
        private global::System.String _ControlType;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String InternalColumnName
        {
            get
            {
                return _InternalColumnName;
            }
            set
            {
                ReportPropertyChanging("InternalColumnName");
                _InternalColumnName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("InternalColumnName");
            }
        }
        private global::System.String _InternalColumnName;
        #endregion
    
        #region Navigation Properties
        
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "FK_tblColumnFormConfig_tblColumn", "tblColumnFormConfig")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<tblColumnFormConfig> tblColumnFormConfig
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblColumnFormConfig>("sellario6farmModel.FK_tblColumnFormConfig_tblColumn", "tblColumnFormConfig");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblColumnFormConfig>("sellario6farmModel.FK_tblColumnFormConfig_tblColumn", "tblColumnFormConfig", value);
                }
            }
        }
        #endregion
    }
    #endregion
}
