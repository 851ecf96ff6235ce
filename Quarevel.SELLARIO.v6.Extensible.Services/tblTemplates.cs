/*
 * Entity Framework entity for one tblTemplates row of sellario6extensibleModel. Each setter raises
 * ReportPropertyChanging, stores the value through StructuralObject.SetValidValue and then raises
 * ReportPropertyChanged, so a context tracking the object records the change and writes it on its
 * next save. Name is the only required string. Every other string column accepts null.
 * DataContract with IsReference keeps object identity when an entity reached twice is serialized.
 */
namespace Quarevel.SELLARIO.v6.Extensible.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// A display template of a tenant: XAML holds the markup, ResourceKey the key it is looked up by.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6extensibleModel", Name="tblTemplates")]
    public class tblTemplates : EntityObject {
        /// <summary>
        /// Write these fields only through the properties. A direct assignment skips the change
        /// events, so a save would not see the new value.
        /// </summary>
        private Guid _GUID;
        private string _Name;
        private string _Description;
        private Guid _PrincipalGUID;
        private string _TemplateType;
        private string _XAML;
        private string _ResourceKey;
        private bool _IsMarketplace;
        private string _MPKey;

        /// <summary>
        /// This is the entity key. The setter raises events only for a different value, so
        /// assigning the current GUID again leaves the entity unmodified. Entity Framework refuses
        /// a key change on an attached entity that is not newly added.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            set {
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        /// <summary>
        /// SetValidValue with false throws when null is assigned. ReportPropertyChanging has
        /// already run at that point, but the field keeps its old value.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get { return this._Name; }
            set { this.ReportPropertyChanging("Name"); this._Name = StructuralObject.SetValidValue(value, false); this.ReportPropertyChanged("Name"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Description {
            get { return this._Description; }
            set { this.ReportPropertyChanging("Description"); this._Description = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Description"); }
        }

        /// <summary>
        /// Guid is a value type, so this cannot be null. Unlike GUID, each assignment reports a
        /// change even when the value is the same.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid PrincipalGUID {
            get { return this._PrincipalGUID; }
            set { this.ReportPropertyChanging("PrincipalGUID"); this._PrincipalGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("PrincipalGUID"); }
        }

        /// <summary>
        /// The type is free text that may be null. This class checks it against no list of values.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string TemplateType {
            get { return this._TemplateType; }
            set { this.ReportPropertyChanging("TemplateType"); this._TemplateType = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("TemplateType"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string XAML {
            get { return this._XAML; }
            set { this.ReportPropertyChanging("XAML"); this._XAML = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("XAML"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string ResourceKey {
            get { return this._ResourceKey; }
            set { this.ReportPropertyChanging("ResourceKey"); this._ResourceKey = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("ResourceKey"); }
        }

        /// <summary>
        /// This is a non-nullable bool, so a new object starts as false until it is set.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool IsMarketplace {
            get { return this._IsMarketplace; }
            set { this.ReportPropertyChanging("IsMarketplace"); this._IsMarketplace = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("IsMarketplace"); }
        }

        /// <summary>
        /// MPKey may be null. Nothing in this class ties it to IsMarketplace.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string MPKey {
            get { return this._MPKey; }
            set { this.ReportPropertyChanging("MPKey"); this._MPKey = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("MPKey"); }
        }
    }
}
