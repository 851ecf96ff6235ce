/*
 * Entity Framework entity that binds one extensible object to an item within an application
 * configuration, keyed by its own Guid. It stores only scalar values: a required title and
 * extension kind, the Guids of the owning principal, the bound item, the extensible object and the
 * configuration, and an optional control place. The class declares no navigation properties, so
 * the rows behind these Guids are reached only by querying on them. Each setter reports the change
 * before and after storing it; the key setter does so only for a different value.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Links an extensible object (custom control, event or app) to a referenced item of an application configuration.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblExtensibleReference")]
    public class tblExtensibleReference : EntityObject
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
                // The comparison keeps an unchanged key from being reported, since Entity
                // Framework rejects key modification on an entity it already tracks.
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
        /// Title of the link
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
                // The change is reported before the write so the tracker holds the previous title
                // as the original value for the update.
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Title");
            }
        }
        private global::System.String _Title;
        /// <summary>
        /// Kind of extension, for example "Custom App" or "Custom Control".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ExtControlType
        {
            get
            {
                return _ExtControlType;
            }
            set
            {
                // SetValidValue with false throws on null. The text itself is not compared with
                // any set of known kinds, so any non-null string is stored.
                ReportPropertyChanging("ExtControlType");
                _ExtControlType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ExtControlType");
            }
        }
        private global::System.String _ExtControlType;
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
        /// The item (form, modul or configuration) the extension is bound to.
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
                // ReferenceGUID, like ExtensibleObjectGUID and AppConfigGUID below, is a plain
                // Guid with no association behind it in this class. Setting it neither loads nor
                // checks the referenced row.
                _ReferenceGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReferenceGUID");
            }
        }
        private global::System.Guid _ReferenceGUID;
        /// <summary>
        /// The extensible object.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ExtensibleObjectGUID
        {
            get
            {
                return _ExtensibleObjectGUID;
            }
            set
            {
                ReportPropertyChanging("ExtensibleObjectGUID");
                _ExtensibleObjectGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExtensibleObjectGUID");
            }
        }
        private global::System.Guid _ExtensibleObjectGUID;
        /// <summary>
        /// The application configuration.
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
                // The configuration is recorded only by its Guid; unlike tblDeployment, this
                // entity has no navigation property to the configuration.
                _AppConfigGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AppConfigGUID");
            }
        }
        private global::System.Guid _AppConfigGUID;
        /// <summary>
        /// Position of the control, null when none is given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String ControlPlace
        {
            get
            {
                return _ControlPlace;
            }
            set
            {
                ReportPropertyChanging("ControlPlace");
                // The true argument admits null, which stands for a control with no given place.
                _ControlPlace = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ControlPlace");
            }
        }
        private global::System.String _ControlPlace;
        #endregion
    }
}
