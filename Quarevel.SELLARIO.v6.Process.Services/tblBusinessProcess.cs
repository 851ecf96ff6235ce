/*
 * Carries one business process row of the process database as an Entity Framework entity. Every
 * setter reports the change to the owning context, which later writes it on SaveChanges. Through
 * its GUID, the model's relationships tie each process to many roles and to many process
 * instances. ParentGUID, SystemGUID and BusinessHierarchyGUID are plain nullable columns with no
 * navigation properties here.
 */
namespace Quarevel.SELLARIO.v6.Process.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// A business process of a tenant (PrincipalGUID), read and written through the tblBusinessProcesses set;
    /// ParentGUID null marks a top-level process.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6workflowModel", Name="tblBusinessProcess")]
    public class tblBusinessProcess : EntityObject {
        private Guid _GUID;
        private string _Name;
        private string _Description;
        private Guid _PrincipalGUID;
        private Guid _ApplicationGUID;
        private Guid? _SystemGUID;
        private Guid? _ParentGUID;
        private Guid? _BusinessHierarchyGUID;
        private string _ExpectedResult;
        private string _PreConditions;
        private string _PostConditions;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            // The key is reported only when it really changes, so assigning the same GUID is a
            // no-op. The change tracker throws if the key of an entity already attached to a
            // context is changed.
            set {
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get { return this._Name; }
            // SetValidValue with false throws a ConstraintException for null, so a process must
            // get a non-null Name before it can be stored.
            set { this.ReportPropertyChanging("Name"); this._Name = StructuralObject.SetValidValue(value, false); this.ReportPropertyChanged("Name"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Description {
            get { return this._Description; }
            set { this.ReportPropertyChanging("Description"); this._Description = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Description"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid PrincipalGUID {
            // PrincipalGUID and ApplicationGUID are non-nullable, so every stored row carries a
            // value for both. Nothing in this class checks that they were set.
            get { return this._PrincipalGUID; }
            set { this.ReportPropertyChanging("PrincipalGUID"); this._PrincipalGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("PrincipalGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid ApplicationGUID {
            get { return this._ApplicationGUID; }
            set { this.ReportPropertyChanging("ApplicationGUID"); this._ApplicationGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("ApplicationGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? SystemGUID {
            // SystemGUID is nullable, so a process may be stored without any system.
            get { return this._SystemGUID; }
            set { this.ReportPropertyChanging("SystemGUID"); this._SystemGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("SystemGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? ParentGUID {
            // No association is declared for ParentGUID among the model's relationships. It is
            // read and written as a plain value, and the entity classes neither load the parent
            // nor check that it exists.
            get { return this._ParentGUID; }
            set { this.ReportPropertyChanging("ParentGUID"); this._ParentGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("ParentGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? BusinessHierarchyGUID {
            get { return this._BusinessHierarchyGUID; }
            set { this.ReportPropertyChanging("BusinessHierarchyGUID"); this._BusinessHierarchyGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("BusinessHierarchyGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string ExpectedResult {
            // ExpectedResult, PreConditions and PostConditions are free text. They pass true to
            // SetValidValue, so each may be null.
            get { return this._ExpectedResult; }
            set { this.ReportPropertyChanging("ExpectedResult"); this._ExpectedResult = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("ExpectedResult"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string PreConditions {
            get { return this._PreConditions; }
            set { this.ReportPropertyChanging("PreConditions"); this._PreConditions = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("PreConditions"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string PostConditions {
            get { return this._PostConditions; }
            set { this.ReportPropertyChanging("PostConditions"); this._PostConditions = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("PostConditions"); }
        }
    }
}
