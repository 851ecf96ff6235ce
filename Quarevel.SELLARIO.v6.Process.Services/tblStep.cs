/*
 * Carries one step of a process diagram as an Entity Framework entity. It stores the step's
 * position and size, its order, its links to role, form, process and parent step, its decision
 * texts and its duration texts. Every setter reports the change to the owning context, so
 * SaveChanges writes it. The model's relationships link each step to zero or one tblRole. They
 * also make it the one end of two separate associations to tblConnection, so each connection
 * refers to steps through two distinct foreign keys.
 */
namespace Quarevel.SELLARIO.v6.Process.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// One step of a process diagram (activity or decision), read and written through the tblSteps set;
    /// MBSv6ProcessItem maps Name to Title and Pos to Position.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6workflowModel", Name="tblStep")]
    public class tblStep : EntityObject {
        private Guid _GUID;
        private string _Name;
        private string _Description;
        private Guid _PrincipalGUID;
        private Guid _ProcessGUID;
        private Guid? _RoleGUID;
        private Guid? _FormGUID;
        private Guid? _ParentStepGUID;
        private int _Left;
        private int _Top;
        private int _Width;
        private int _Height;
        private string _ItemTypeValue;
        private int _Pos;
        private bool? _Decision;
        private string _Condition;
        private string _TruePart;
        private string _FalsePart;
        private string _Role;
        private string _PreCondition;
        private string _PostCondition;
        private string _ExpResult;
        private string _MinDuration;
        private string _MaxDuration;
        private string _AverageDuration;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            // The key is reported only when it really changes, so reassigning the same GUID is a
            // no-op. Changing the key of a step already attached to a context makes the change
            // tracker throw.
            set {
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get { return this._Name; }
            // Passing false makes SetValidValue throw a ConstraintException for null, so Name must
            // be non-null at assignment. The nullable string columns below pass true instead.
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
            get { return this._PrincipalGUID; }
            set { this.ReportPropertyChanging("PrincipalGUID"); this._PrincipalGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("PrincipalGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid ProcessGUID {
            get { return this._ProcessGUID; }
            set { this.ReportPropertyChanging("ProcessGUID"); this._ProcessGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("ProcessGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? RoleGUID {
            get { return this._RoleGUID; }
            set { this.ReportPropertyChanging("RoleGUID"); this._RoleGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("RoleGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? FormGUID {
            get { return this._FormGUID; }
            set { this.ReportPropertyChanging("FormGUID"); this._FormGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("FormGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? ParentStepGUID {
            get { return this._ParentStepGUID; }
            set { this.ReportPropertyChanging("ParentStepGUID"); this._ParentStepGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("ParentStepGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int Left {
            get { return this._Left; }
            set { this.ReportPropertyChanging("Left"); this._Left = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("Left"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int Top {
            get { return this._Top; }
            set { this.ReportPropertyChanging("Top"); this._Top = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("Top"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int Width {
            get { return this._Width; }
            set { this.ReportPropertyChanging("Width"); this._Width = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("Width"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int Height {
            get { return this._Height; }
            set { this.ReportPropertyChanging("Height"); this._Height = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("Height"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string ItemTypeValue {
            get { return this._ItemTypeValue; }
            set { this.ReportPropertyChanging("ItemTypeValue"); this._ItemTypeValue = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("ItemTypeValue"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int Pos {
            get { return this._Pos; }
            set { this.ReportPropertyChanging("Pos"); this._Pos = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("Pos"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public bool? Decision {
            get { return this._Decision; }
            set { this.ReportPropertyChanging("Decision"); this._Decision = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("Decision"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Condition {
            get { return this._Condition; }
            set { this.ReportPropertyChanging("Condition"); this._Condition = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Condition"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string TruePart {
            get { return this._TruePart; }
            set { this.ReportPropertyChanging("TruePart"); this._TruePart = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("TruePart"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string FalsePart {
            get { return this._FalsePart; }
            set { this.ReportPropertyChanging("FalsePart"); this._FalsePart = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("FalsePart"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Role {
            get { return this._Role; }
            set { this.ReportPropertyChanging("Role"); this._Role = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Role"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string PreCondition {
            get { return this._PreCondition; }
            set { this.ReportPropertyChanging("PreCondition"); this._PreCondition = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("PreCondition"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string PostCondition {
            get { return this._PostCondition; }
            set { this.ReportPropertyChanging("PostCondition"); this._PostCondition = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("PostCondition"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string ExpResult {
            get { return this._ExpResult; }
            set { this.ReportPropertyChanging("ExpResult"); this._ExpResult = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("ExpResult"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string MinDuration {
            get { return this._MinDuration; }
            set { this.ReportPropertyChanging("MinDuration"); this._MinDuration = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("MinDuration"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string MaxDuration {
            get { return this._MaxDuration; }
            set { this.ReportPropertyChanging("MaxDuration"); this._MaxDuration = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("MaxDuration"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string AverageDuration {
            // AverageDuration is stored as given; it is not derived from MinDuration and
            // MaxDuration here.
            get { return this._AverageDuration; }
            set { this.ReportPropertyChanging("AverageDuration"); this._AverageDuration = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("AverageDuration"); }
        }
    }
}
