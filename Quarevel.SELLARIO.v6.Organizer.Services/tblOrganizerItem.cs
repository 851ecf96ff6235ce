/*
 * Entity Framework entity for a tblOrganizerItem row of sellario6organizerModel. It is tracked
 * through the tblOrganizerItem set of sellario6organizerEntities. Each setter calls
 * ReportPropertyChanging, stores the value through StructuralObject.SetValidValue and calls
 * ReportPropertyChanged, so the tracking context marks the column modified and writes it on the
 * next save. Title and ItemType are required strings and throw on null. Description, ReceiverGUID
 * and the fifteen Prop columns accept null. Because the columns are generic, this class does not
 * fix what a Prop slot means; only code reading ItemType does.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// One organizer entry (note, task, contact, audio ...): ItemType names the kind and Prop1 to Prop15
    /// hold its kind-specific values as text. ReceiverGUID is set when the entry is shared with a user.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6organizerModel", Name="tblOrganizerItem")]
    public class tblOrganizerItem : EntityObject {
        /// <summary>
        /// Write these fields only through the properties. Assigning them directly skips
        /// ReportPropertyChanging and ReportPropertyChanged, so a save would not write the value.
        /// </summary>
        private Guid _GUID;
        private string _Title;
        private string _Description;
        private Guid _PrincipalGUID;
        private Guid _OwnerGUID;
        /// <summary>
        /// This is the only nullable Guid, so null can stand for an item with no receiver. The
        /// owner and tenant Guids always hold a value.
        /// </summary>
        private Guid? _ReceiverGUID;
        private string _ItemType;
        /// <summary>
        /// These are fifteen independent nullable text slots with the same contract, kept one per
        /// column rather than as a collection.
        /// </summary>
        private string _Prop1;
        private string _Prop2;
        private string _Prop3;
        private string _Prop4;
        private string _Prop5;
        private string _Prop6;
        private string _Prop7;
        private string _Prop8;
        private string _Prop9;
        private string _Prop10;
        private string _Prop11;
        private string _Prop12;
        private string _Prop13;
        private string _Prop14;
        private string _Prop15;

        /// <summary>
        /// This is the entity key. Only a different value raises the events, so reassigning the
        /// same GUID leaves the entity unmodified. Entity Framework refuses a key change on an
        /// attached entity that is not newly added.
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
        /// already run, but the field keeps its old value.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Title {
            get { return this._Title; }
            set { this.ReportPropertyChanging("Title"); this._Title = StructuralObject.SetValidValue(value, false); this.ReportPropertyChanged("Title"); }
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
            // This is a value type, so it cannot be null. Each assignment reports a change even
            // when the value is unchanged.
            get { return this._PrincipalGUID; }
            set { this.ReportPropertyChanging("PrincipalGUID"); this._PrincipalGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("PrincipalGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid OwnerGUID {
            // The owner is required, unlike the optional receiver, so every stored item belongs to
            // some user Guid.
            get { return this._OwnerGUID; }
            set { this.ReportPropertyChanging("OwnerGUID"); this._OwnerGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("OwnerGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Guid? ReceiverGUID {
            // SetValidValue on a nullable Guid passes null through. Assigning null clears the
            // receiver and is reported as a change like any other value.
            get { return this._ReceiverGUID; }
            set { this.ReportPropertyChanging("ReceiverGUID"); this._ReceiverGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("ReceiverGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string ItemType {
            // This is the required discriminator that decides how the Prop slots are read. It is
            // stored exactly as given, so two spellings or cases of a kind count as two kinds to
            // any query comparing it.
            get { return this._ItemType; }
            set { this.ReportPropertyChanging("ItemType"); this._ItemType = StructuralObject.SetValidValue(value, false); this.ReportPropertyChanged("ItemType"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop1 {
            // The Prop slots hold only text. A number, date or flag must be formatted on write and
            // parsed on read by the caller with the same culture on both sides. A decimal written
            // as "1,5" under one culture may not parse as 1.5 under another.
            get { return this._Prop1; }
            set { this.ReportPropertyChanging("Prop1"); this._Prop1 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop1"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop2 {
            // Same contract as Prop1: nullable free text whose meaning depends on ItemType.
            get { return this._Prop2; }
            set { this.ReportPropertyChanging("Prop2"); this._Prop2 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop2"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop3 {
            get { return this._Prop3; }
            set { this.ReportPropertyChanging("Prop3"); this._Prop3 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop3"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop4 {
            get { return this._Prop4; }
            set { this.ReportPropertyChanging("Prop4"); this._Prop4 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop4"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop5 {
            get { return this._Prop5; }
            set { this.ReportPropertyChanging("Prop5"); this._Prop5 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop5"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop6 {
            get { return this._Prop6; }
            // Same contract as Prop1. No slot has a length check here, so any limit on the column
            // is enforced only by the database.
            set { this.ReportPropertyChanging("Prop6"); this._Prop6 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop6"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop7 {
            get { return this._Prop7; }
            set { this.ReportPropertyChanging("Prop7"); this._Prop7 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop7"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop8 {
            get { return this._Prop8; }
            set { this.ReportPropertyChanging("Prop8"); this._Prop8 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop8"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop9 {
            get { return this._Prop9; }
            set { this.ReportPropertyChanging("Prop9"); this._Prop9 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop9"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop10 {
            get { return this._Prop10; }
            // Same contract as Prop1. An unused slot stays null on a new item until it is
            // assigned.
            set { this.ReportPropertyChanging("Prop10"); this._Prop10 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop10"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop11 {
            get { return this._Prop11; }
            set { this.ReportPropertyChanging("Prop11"); this._Prop11 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop11"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop12 {
            get { return this._Prop12; }
            set { this.ReportPropertyChanging("Prop12"); this._Prop12 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop12"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop13 {
            get { return this._Prop13; }
            set { this.ReportPropertyChanging("Prop13"); this._Prop13 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop13"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop14 {
            get { return this._Prop14; }
            set { this.ReportPropertyChanging("Prop14"); this._Prop14 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop14"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Prop15 {
            get { return this._Prop15; }
            // Prop15 is the last slot. A kind that needs more than fifteen values has no further
            // column in this entity.
            set { this.ReportPropertyChanging("Prop15"); this._Prop15 = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Prop15"); }
        }
    }
}
