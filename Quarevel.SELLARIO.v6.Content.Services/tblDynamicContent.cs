using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    /// <summary>
    /// A content item of a form: title, description and the values of the form's columns, one value slot (Prop1, Prop2 ...) per column position.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6contentModel", Name="tblDynamicContent")]
    public class tblDynamicContent : EntityObject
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
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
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
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// The form (content type) the item belongs to.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ContentTypeGUID
        {
            get
            {
                return _ContentTypeGUID;
            }
            set
            {
                ReportPropertyChanging("ContentTypeGUID");
                _ContentTypeGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ContentTypeGUID");
            }
        }
        private global::System.Guid _ContentTypeGUID;
        /// <summary>
        /// The application configuration the item was made in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid AppConfigGUID
        {
            get
            {
                return _AppConfigGUID;
            }
            set
            {
                ReportPropertyChanging("AppConfigGUID");
                _AppConfigGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AppConfigGUID");
            }
        }
        private global::System.Guid _AppConfigGUID;
        /// <summary>
        /// Title of the item
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Title");
            }
        }
        private global::System.String _Title;
        /// <summary>
        /// Description of the item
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
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// 0 for a live item, 1 for an item in the trash.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.Int32 _Status;
        /// <summary>
        /// The user who created the item.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                ReportPropertyChanging("CreatedBy");
                _CreatedBy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreatedBy");
            }
        }
        private global::System.Guid _CreatedBy;
        /// <summary>
        /// When the item was created.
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
                _CreatedAt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreatedAt");
            }
        }
        private global::System.DateTime _CreatedAt;
        /// <summary>
        /// The user who changed the item last.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ModifiedBy
        {
            get
            {
                return _ModifiedBy;
            }
            set
            {
                ReportPropertyChanging("ModifiedBy");
                _ModifiedBy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifiedBy");
            }
        }
        private global::System.Guid _ModifiedBy;
        /// <summary>
        /// When the item was changed last.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime ModifiedAt
        {
            get
            {
                return _ModifiedAt;
            }
            set
            {
                ReportPropertyChanging("ModifiedAt");
                _ModifiedAt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifiedAt");
            }
        }
        private global::System.DateTime _ModifiedAt;
        /// <summary>
        /// Value of the column placed at position 1 of the form.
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
                ReportPropertyChanging("Prop1");
                _Prop1 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop1");
            }
        }
        private global::System.String _Prop1;
        /// <summary>
        /// Value of the column placed at position 2 of the form.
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
        /// Value of the column placed at position 3 of the form.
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
        /// Value of the column placed at position 4 of the form.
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
        /// Value of the column placed at position 5 of the form.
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
        /// Value of the column placed at position 6 of the form.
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
                ReportPropertyChanging("Prop6");
                _Prop6 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop6");
            }
        }
        private global::System.String _Prop6;
        /// <summary>
        /// Value of the column placed at position 7 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop7
        {
            get
            {
                return _Prop7;
            }
            set
            {
                ReportPropertyChanging("Prop7");
                _Prop7 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop7");
            }
        }
        private global::System.String _Prop7;
        /// <summary>
        /// Value of the column placed at position 8 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop8
        {
            get
            {
                return _Prop8;
            }
            set
            {
                ReportPropertyChanging("Prop8");
                _Prop8 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop8");
            }
        }
        private global::System.String _Prop8;
        /// <summary>
        /// Value of the column placed at position 9 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop9
        {
            get
            {
                return _Prop9;
            }
            set
            {
                ReportPropertyChanging("Prop9");
                _Prop9 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop9");
            }
        }
        private global::System.String _Prop9;
        /// <summary>
        /// Value of the column placed at position 10 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop10
        {
            get
            {
                return _Prop10;
            }
            set
            {
                ReportPropertyChanging("Prop10");
                _Prop10 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop10");
            }
        }
        private global::System.String _Prop10;
        /// <summary>
        /// Value of the column placed at position 11 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop11
        {
            get
            {
                return _Prop11;
            }
            set
            {
                ReportPropertyChanging("Prop11");
                _Prop11 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop11");
            }
        }
        private global::System.String _Prop11;
        /// <summary>
        /// Value of the column placed at position 12 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop12
        {
            get
            {
                return _Prop12;
            }
            set
            {
                ReportPropertyChanging("Prop12");
                _Prop12 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop12");
            }
        }
        private global::System.String _Prop12;
        /// <summary>
        /// Value of the column placed at position 13 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop13
        {
            get
            {
                return _Prop13;
            }
            set
            {
                ReportPropertyChanging("Prop13");
                _Prop13 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop13");
            }
        }
        private global::System.String _Prop13;
        /// <summary>
        /// Value of the column placed at position 14 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop14
        {
            get
            {
                return _Prop14;
            }
            set
            {
                ReportPropertyChanging("Prop14");
                _Prop14 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop14");
            }
        }
        private global::System.String _Prop14;
        /// <summary>
        /// Value of the column placed at position 15 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop15
        {
            get
            {
                return _Prop15;
            }
            set
            {
                ReportPropertyChanging("Prop15");
                _Prop15 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop15");
            }
        }
        private global::System.String _Prop15;
        /// <summary>
        /// Value of the column placed at position 16 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop16
        {
            get
            {
                return _Prop16;
            }
            set
            {
                ReportPropertyChanging("Prop16");
                _Prop16 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop16");
            }
        }
        private global::System.String _Prop16;
        /// <summary>
        /// Value of the column placed at position 17 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop17
        {
            get
            {
                return _Prop17;
            }
            set
            {
                ReportPropertyChanging("Prop17");
                _Prop17 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop17");
            }
        }
        private global::System.String _Prop17;
        /// <summary>
        /// Value of the column placed at position 18 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop18
        {
            get
            {
                return _Prop18;
            }
            set
            {
                ReportPropertyChanging("Prop18");
                _Prop18 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop18");
            }
        }
        private global::System.String _Prop18;
        /// <summary>
        /// Value of the column placed at position 19 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop19
        {
            get
            {
                return _Prop19;
            }
            set
            {
                ReportPropertyChanging("Prop19");
                _Prop19 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop19");
            }
        }
        private global::System.String _Prop19;
        /// <summary>
        /// Value of the column placed at position 20 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop20
        {
            get
            {
                return _Prop20;
            }
            set
            {
                ReportPropertyChanging("Prop20");
                _Prop20 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop20");
            }
        }
        private global::System.String _Prop20;
        /// <summary>
        /// Value of the column placed at position 21 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop21
        {
            get
            {
                return _Prop21;
            }
            set
            {
                ReportPropertyChanging("Prop21");
                _Prop21 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop21");
            }
        }
        private global::System.String _Prop21;
        /// <summary>
        /// Value of the column placed at position 22 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop22
        {
            get
            {
                return _Prop22;
            }
            set
            {
                ReportPropertyChanging("Prop22");
                _Prop22 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop22");
            }
        }
        private global::System.String _Prop22;
        /// <summary>
        /// Value of the column placed at position 23 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop23
        {
            get
            {
                return _Prop23;
            }
            set
            {
                ReportPropertyChanging("Prop23");
                _Prop23 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop23");
            }
        }
        private global::System.String _Prop23;
        /// <summary>
        /// Value of the column placed at position 24 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop24
        {
            get
            {
                return _Prop24;
            }
            set
            {
                ReportPropertyChanging("Prop24");
                _Prop24 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop24");
            }
        }
        private global::System.String _Prop24;
        /// <summary>
        /// Value of the column placed at position 25 of the form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Prop25
        {
            get
            {
                return _Prop25;
            }
            set
            {
                ReportPropertyChanging("Prop25");
                _Prop25 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prop25");
            }
        }
        private global::System.String _Prop25;
        #endregion
    }
}
