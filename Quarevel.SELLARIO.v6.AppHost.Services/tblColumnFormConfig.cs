/*
 * Maps one row of the tblColumnFormConfig table as an Entity Framework entity, so that an object
 * context can query it, track edits to it and save it. Each scalar setter wraps the store in
 * ReportPropertyChanging and ReportPropertyChanged, which is how the context learns of an edit
 * before SaveChanges. Before the store, StructuralObject.SetValidValue checks the value against
 * the column's nullability. The three navigation properties reach the related column, form and
 * configuration through the relationship manager, by association and role name.
 * MBSv6Form.AssignColumn creates and updates these rows, and MBSv6Form.GetAllItemsByColumn filters
 * forms through them.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Places a column on a form of an application configuration: edit type, control, category, position and list visibility.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblColumnFormConfig")]
    public class tblColumnFormConfig : EntityObject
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
                // Only the key setter compares first, so assigning the GUID a row already has
                // raises no change notification for its key.
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    // Changing is reported before the store and Changed after it, so the context
                    // can capture the old value before it is overwritten; swapping or dropping
                    // either call breaks that order.
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        /// <summary>
        /// Written only through the GUID property in this class, so every change to the key goes
        /// through the notifications.
        /// </summary>
        private global::System.Guid _GUID;
        /// <summary>
        /// The column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ColumnGUID
        {
            get
            {
                return _ColumnGUID;
            }
            set
            {
                // Unlike the key, this setter reports a change even when the new value equals the
                // old one.
                ReportPropertyChanging("ColumnGUID");
                _ColumnGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnGUID");
            }
        }
        private global::System.Guid _ColumnGUID;
        /// <summary>
        /// The form.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid FormGUID
        {
            get
            {
                return _FormGUID;
            }
            set
            {
                // AssignColumn sets this from form.GUID only when it creates a row; an existing
                // placement keeps its form.
                ReportPropertyChanging("FormGUID");
                _FormGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormGUID");
            }
        }
        private global::System.Guid _FormGUID;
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
                _AppConfigGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AppConfigGUID");
            }
        }
        private global::System.Guid _AppConfigGUID;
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
                // AssignColumn copies the form's MandantGUID here, and its lookups filter on this
                // value, so a row with another principal is not found for that form.
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// Edit type, a UIPropertyTypeENUM name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String PropertyType
        {
            get
            {
                return _PropertyType;
            }
            set
            {
                ReportPropertyChanging("PropertyType");
                // The false argument makes SetValidValue refuse null, as IsNullable=false
                // requires. In AssignColumn the resulting exception is caught, logged to the
                // errors file, and the method returns false.
                _PropertyType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PropertyType");
            }
        }
        private global::System.String _PropertyType;
        /// <summary>
        /// Control, a TextControlTypeENUM name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ControlType
        {
            get
            {
                return _ControlType;
            }
            set
            {
                ReportPropertyChanging("ControlType");
                // The same null rule holds here: a null controlType passed to AssignColumn fails
                // at this assignment, before SaveChanges runs.
                _ControlType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ControlType");
            }
        }
        private global::System.String _ControlType;
        /// <summary>
        /// Group the field is shown in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Category
        {
            get
            {
                return _Category;
            }
            set
            {
                ReportPropertyChanging("Category");
                // The true argument lets null through, so a placement can have no category at all.
                _Category = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Category");
            }
        }
        private global::System.String _Category;
        /// <summary>
        /// The form that lists the choices of an items combo box.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> ItemsSourceGUID
        {
            get
            {
                return _ItemsSourceGUID;
            }
            set
            {
                ReportPropertyChanging("ItemsSourceGUID");
                // AssignColumn stores its itemsFormGUID argument here unchanged, and null is
                // allowed, so updating a placement with null clears an earlier items form.
                _ItemsSourceGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ItemsSourceGUID");
            }
        }
        private Nullable<global::System.Guid> _ItemsSourceGUID;
        /// <summary>
        /// Position of the column on the form; the value slot Prop{OrderPosition} holds its value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 OrderPosition
        {
            get
            {
                return _OrderPosition;
            }
            set
            {
                // AssignColumn sets count + 1 on a new placement, where count is the number of the
                // form's placements in the same configuration and principal. For example, a form
                // with three columns in that configuration gets 4 for the next one. An update to
                // an existing placement leaves the position as it is.
                ReportPropertyChanging("OrderPosition");
                _OrderPosition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrderPosition");
            }
        }
        private global::System.Int32 _OrderPosition;
        /// <summary>
        /// Shows the column in the list item template.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean IsItemTemplateVisible
        {
            get
            {
                return _IsItemTemplateVisible;
            }
            set
            {
                // AssignColumn sets false only on a new placement and does not touch it when it
                // updates one, so reassigning a column keeps its list visibility.
                ReportPropertyChanging("IsItemTemplateVisible");
                _IsItemTemplateVisible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsItemTemplateVisible");
            }
        }
        private global::System.Boolean _IsItemTemplateVisible;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "FK_tblColumnFormConfig_tblColumn", "tblColumn")]
        public tblColumn tblColumn
        {
            get
            {
                // The association and role names must match the model metadata; a mismatch shows
                // only when the property is used, not at compile time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblColumn>("sellario6farmModel.FK_tblColumnFormConfig_tblColumn", "tblColumn").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblColumn>("sellario6farmModel.FK_tblColumnFormConfig_tblColumn", "tblColumn").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "FK_tblColumnFormConfig_tblForm", "tblForm")]
        public tblForm tblForm
        {
            get
            {
                // AssignColumn links a new row by setting FormGUID and leaves this reference
                // unset; assigning it instead links the row through the association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.FK_tblColumnFormConfig_tblForm", "tblForm").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.FK_tblColumnFormConfig_tblForm", "tblForm").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "FK_tblColumnFormConfig_tblApplicationConfiguration", "tblApplicationConfiguration")]
        public tblApplicationConfiguration tblApplicationConfiguration
        {
            get
            {
                // This reference comes from the configuration association; AssignColumn fills
                // AppConfigGUID directly from appConfig.GUID instead of setting it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.FK_tblColumnFormConfig_tblApplicationConfiguration", "tblApplicationConfiguration").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.FK_tblColumnFormConfig_tblApplicationConfiguration", "tblApplicationConfiguration").Value = value;
            }
        }
        #endregion
    }
}
