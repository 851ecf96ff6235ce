/*
 * Holds one row of the tblFile entity set in the storage model as an Entity Framework
 * EntityObject, which the storage object context hands out through its tblFile set. Each property
 * keeps its value in a private field, and its setter wraps the assignment between
 * ReportPropertyChanging and ReportPropertyChanged so that the context's change tracker learns of
 * every write. StructuralObject.SetValidValue checks each string against the nullability that its
 * EdmScalarProperty attribute declares. GUID is the entity key and the only property whose setter
 * skips a value equal to the current one. The DataContract and DataMember attributes let WCF
 * serialize the row, with IsReference keeping references.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.Storage.Services
{
    /// <summary>
    /// A stored file with its content and where it belongs.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6storageModel", Name="tblFile")]
    public class tblFile : EntityObject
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
                // Assigning the same key value returns here without touching the tracker. Entity
                // Framework refuses to change the key of an entity that its context already
                // tracks, so without this check even rewriting an attached row's current GUID
                // would throw.
                if (_GUID != value)
                {
                    // Called before the field changes, so the tracker can still read the old value
                    // and keep it as the property's original value.
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    // Completes the pair opened by ReportPropertyChanging: the tracker then marks
                    // the property modified and PropertyChanged is raised, so the two calls must
                    // stay in this order around the assignment.
                    ReportPropertyChanged("GUID");
                }
            }
        }
        /// <summary>
        /// Backing field of the entity key; once the context tracks the row, only the value already
        /// held here may be assigned to GUID.
        /// </summary>
        private global::System.Guid _GUID;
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
                // Unlike GUID, there is no equality check here, so every assignment, even of the
                // value already held, is reported to the change tracker.
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// The item (or user) the file belongs to.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ReferenceGUID
        {
            get
            {
                return _ReferenceGUID;
            }
            set
            {
                ReportPropertyChanging("ReferenceGUID");
                // Guid is a value type, so there is no null to reject here, unlike the
                // non-nullable string properties below.
                _ReferenceGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReferenceGUID");
            }
        }
        private global::System.Guid _ReferenceGUID;
        /// <summary>
        /// The user who uploaded the file.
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
                // UserGUID is a plain scalar, not a navigation property, so assigning it checks
                // nothing about the user it names.
                ReportPropertyChanging("UserGUID");
                _UserGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserGUID");
            }
        }
        private global::System.Guid _UserGUID;
        /// <summary>
        /// Title of the file
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // SetValidValue with false rejects null by throwing a ConstraintException before
                // the field is written, which matches IsNullable=false on the attribute.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        /// <summary>
        /// Starts as null on a new object; the getter returns the field unchecked, so Name can read
        /// null until it has been assigned.
        /// </summary>
        private global::System.String _Name;
        /// <summary>
        /// Description of the file
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                // True lets null through, matching IsNullable=true on the attribute; this flag and
                // the attribute must agree, or the object would accept values the model refuses,
                // or refuse values it accepts.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// Name of the file with its extension.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                ReportPropertyChanging("FileName");
                // FileName is non-nullable like Name, so null throws here; FileExtension below is
                // nullable and is stored as its own property, not derived from this name.
                _FileName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileName");
            }
        }
        private global::System.String _FileName;
        /// <summary>
        /// Extension of the file, with its dot.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String FileExtension
        {
            get
            {
                return _FileExtension;
            }
            set
            {
                ReportPropertyChanging("FileExtension");
                _FileExtension = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FileExtension");
            }
        }
        private global::System.String _FileExtension;
        /// <summary>
        /// MIME type of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String FileType
        {
            get
            {
                return _FileType;
            }
            set
            {
                ReportPropertyChanging("FileType");
                _FileType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FileType");
            }
        }
        private global::System.String _FileType;
        /// <summary>
        /// Kind of file, for example "Image" or "Document".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Filter
        {
            get
            {
                return _Filter;
            }
            set
            {
                ReportPropertyChanging("Filter");
                // Filter is stored free-form: the setter applies no list of allowed kinds, only
                // the null rule.
                _Filter = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Filter");
            }
        }
        private global::System.String _Filter;
        /// <summary>
        /// Full path the file was uploaded from.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String OriginalFullFileName
        {
            get
            {
                return _OriginalFullFileName;
            }
            set
            {
                ReportPropertyChanging("OriginalFullFileName");
                _OriginalFullFileName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OriginalFullFileName");
            }
        }
        private global::System.String _OriginalFullFileName;
        /// <summary>
        /// The content of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Byte[] FileData
        {
            get
            {
                return _FileData;
            }
            set
            {
                ReportPropertyChanging("FileData");
                // Writing into the elements of the array held here does not pass through this
                // setter, so only assigning an array is reported to the tracker; changes made
                // inside the current array are not.
                _FileData = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FileData");
            }
        }
        private global::System.Byte[] _FileData;
        /// <summary>
        /// When the file was uploaded.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime CreatedAt
        {
            get
            {
                return _CreatedAt;
            }
            set
            {
                ReportPropertyChanging("CreatedAt");
                // DateTime is a value type, so nothing is rejected here; the class never sets this
                // value itself, so the caller supplies the upload time.
                _CreatedAt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreatedAt");
            }
        }
        private global::System.DateTime _CreatedAt;
        /// <summary>
        /// Extra value 1 of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop1
        {
            get
            {
                return _Prop1;
            }
            set
            {
                // The string passed must equal the property name, because the tracker finds the
                // member by it; Prop1 to Prop6 each repeat this pattern with their own name.
                ReportPropertyChanging("Prop1");
                _Prop1 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop1");
            }
        }
        private global::System.String _Prop1;
        /// <summary>
        /// Extra value 2 of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop2
        {
            get
            {
                return _Prop2;
            }
            set
            {
                ReportPropertyChanging("Prop2");
                _Prop2 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop2");
            }
        }
        private global::System.String _Prop2;
        /// <summary>
        /// Extra value 3 of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop3
        {
            get
            {
                return _Prop3;
            }
            set
            {
                ReportPropertyChanging("Prop3");
                _Prop3 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop3");
            }
        }
        private global::System.String _Prop3;
        /// <summary>
        /// Extra value 4 of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop4
        {
            get
            {
                return _Prop4;
            }
            set
            {
                ReportPropertyChanging("Prop4");
                _Prop4 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop4");
            }
        }
        private global::System.String _Prop4;
        /// <summary>
        /// Extra value 5 of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop5
        {
            get
            {
                return _Prop5;
            }
            set
            {
                ReportPropertyChanging("Prop5");
                _Prop5 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop5");
            }
        }
        private global::System.String _Prop5;
        /// <summary>
        /// Extra value 6 of the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop6
        {
            get
            {
                return _Prop6;
            }
            set
            {
                // As with the other extra values, a copied setter must pass its own name here,
                // since passing Prop5 would report the change against the wrong member.
                ReportPropertyChanging("Prop6");
                _Prop6 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop6");
            }
        }
        private global::System.String _Prop6;
        #endregion
    }
}
