/*
 * Maps a firmware update row, with five columns keyed by GUID, to an entity. The update's payload
 * sits in the row itself as a byte array, so querying whole entities pulls the binary along with
 * the other columns. Setters report each assignment to the context's change tracker around
 * SetValidValue.
 */
namespace Quarevel.SELLARIO.v6.Extensible.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// A firmware update: Binary holds the update, Date its release, UpdateType its kind.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6extensibleModel", Name="tblFirmwareUpdate")]
    public class tblFirmwareUpdate : EntityObject {
        private Guid _GUID;
        private string _Version;
        /// <summary>
        /// Date is the only non-nullable column besides the key; Version, UpdateType and Binary may
        /// be null.
        /// </summary>
        private DateTime _Date;
        private string _UpdateType;
        private byte[] _Binary;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            set {
                // Reassigning the current key value is ignored, and only a different GUID is
                // reported to the tracker.
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Version {
            get { return this._Version; }
            set { this.ReportPropertyChanging("Version"); this._Version = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Version"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public DateTime Date {
            get { return this._Date; }
            set { this.ReportPropertyChanging("Date"); this._Date = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("Date"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string UpdateType {
            get { return this._UpdateType; }
            // UpdateType is free text, and nothing here restricts its values.
            set { this.ReportPropertyChanging("UpdateType"); this._UpdateType = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("UpdateType"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public byte[] Binary {
            get { return this._Binary; }
            // Null is accepted, so a row can exist without a payload, and readers of Binary have
            // to handle that case.
            set { this.ReportPropertyChanging("Binary"); this._Binary = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Binary"); }
        }
    }
}
