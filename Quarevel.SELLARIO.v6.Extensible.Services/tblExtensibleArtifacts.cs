/*
 * Defines the entity for one extension row, with fifteen mapped columns, of which GUID is the key.
 * Each setter follows one pattern: report the pending change, pass the value through
 * StructuralObject.SetValidValue, then report the completed change. Only the GUID setter skips
 * this when the value is unchanged. The DataContract attribute with IsReference set, together with
 * Serializable, lets the entity be serialized by data contract or binary serializers. A shared
 * instance is written once and referenced elsewhere.
 */
namespace Quarevel.SELLARIO.v6.Extensible.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// A registered extension (custom control, event, app or self service) of a tenant: Namespace, Class and
    /// Method locate it in the assembly that DLLReference points to in tblDllBinary.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6extensibleModel", Name="tblExtensibleArtifacts")]
    public class tblExtensibleArtifacts : EntityObject {
        private Guid _GUID;
        private string _Name;
        private string _Description;
        private Guid _PrincipalGUID;
        /// <summary>
        /// Nullable both as a field and in the mapping, so an extension row can exist without an
        /// assembly. Reading Value while it is null throws InvalidOperationException, so check
        /// HasValue before looking up a tblDllBinary row.
        /// </summary>
        private Guid? _DLLReference;
        private string _Namespace;
        private string _Class;
        private string _Method;
        private string _Type;
        private string _Category;
        private string _Version;
        private DateTime? _FileDate;
        /// <summary>
        /// Plain bools, so a new entity starts with IsActive and IsMarketplace both false until
        /// they are set.
        /// </summary>
        private bool _IsActive;
        private bool _IsMarketplace;
        private string _MPKey;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            set {
                // Assigning the same GUID again raises no change notification. Any other value is
                // reported as a change to the key.
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get { return this._Name; }
            // Name is mapped as not nullable. SetValidValue with false throws a
            // ConstraintException on null at the moment of assignment, before the field changes.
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
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? DLLReference {
            get { return this._DLLReference; }
            // SetValidValue for a nullable Guid lets null through, which is how a row drops its
            // assembly reference.
            set { this.ReportPropertyChanging("DLLReference"); this._DLLReference = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("DLLReference"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Namespace {
            get { return this._Namespace; }
            set { this.ReportPropertyChanging("Namespace"); this._Namespace = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Namespace"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Class {
            get { return this._Class; }
            set { this.ReportPropertyChanging("Class"); this._Class = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Class"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Method {
            get { return this._Method; }
            set { this.ReportPropertyChanging("Method"); this._Method = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Method"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Type {
            get { return this._Type; }
            // Type holds text, not a System.Type. Nothing in this class limits which values it can
            // take.
            set { this.ReportPropertyChanging("Type"); this._Type = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Type"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Category {
            get { return this._Category; }
            set { this.ReportPropertyChanging("Category"); this._Category = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Category"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Version {
            get { return this._Version; }
            // Version is free text, not a System.Version. Compared as strings, "10.0" orders
            // before "9.0" because the characters are compared one by one.
            set { this.ReportPropertyChanging("Version"); this._Version = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Version"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public DateTime? FileDate {
            get { return this._FileDate; }
            // FileDate is nullable, unlike the non-nullable DateTime on tblFirmwareUpdate, so a
            // row may carry no file date.
            set { this.ReportPropertyChanging("FileDate"); this._FileDate = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("FileDate"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool IsActive {
            get { return this._IsActive; }
            set { this.ReportPropertyChanging("IsActive"); this._IsActive = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("IsActive"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool IsMarketplace {
            get { return this._IsMarketplace; }
            set { this.ReportPropertyChanging("IsMarketplace"); this._IsMarketplace = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("IsMarketplace"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string MPKey {
            get { return this._MPKey; }
            // MPKey is nullable and is not checked against IsMarketplace in this class. A row can
            // have IsMarketplace true with no MPKey, or the reverse.
            set { this.ReportPropertyChanging("MPKey"); this._MPKey = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("MPKey"); }
        }
    }
}
