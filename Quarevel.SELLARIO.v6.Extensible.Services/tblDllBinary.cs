/*
 * Maps one row of tblDllBinary to an Entity Framework entity, so stored extension assemblies can
 * be added and queried through the context. Every setter calls ReportPropertyChanging before
 * storing the value and ReportPropertyChanged after it. Those calls are how the tracker marks the
 * column for the next SaveChanges.
 */
namespace Quarevel.SELLARIO.v6.Extensible.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// An uploaded extension assembly of a tenant: FileName is the file it was read from, ByteArr its bytes.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6extensibleModel", Name="tblDllBinary")]
    public class tblDllBinary : EntityObject {
        private Guid _GUID;
        private Guid _PrincipalGUID;
        private string _FileName;
        private byte[] _ByteArr;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            set {
                // The key setter reports only when the value differs, so assigning the current
                // GUID leaves the entity's state untouched.
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid PrincipalGUID {
            get { return this._PrincipalGUID; }
            set { this.ReportPropertyChanging("PrincipalGUID"); this._PrincipalGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("PrincipalGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string FileName {
            get { return this._FileName; }
            // SELLARIOExtensibleDLL.CreateItem passes only the name part of the path. For example,
            // "C:\ext\Foo.dll" is stored as "Foo.dll". Null is accepted because the column is
            // mapped as nullable.
            set { this.ReportPropertyChanging("FileName"); this._FileName = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("FileName"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public byte[] ByteArr {
            get { return this._ByteArr; }
            set { this.ReportPropertyChanging("ByteArr"); this._ByteArr = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("ByteArr"); }
        }
    }
}
