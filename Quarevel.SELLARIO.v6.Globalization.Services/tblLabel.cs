/*
 * Entity Framework entity for a tblLabel row of sellario6globalizationModel.
 * MBSv6LanguagePack.Load projects these rows into MBSv6Label objects. Each setter brackets the
 * store with ReportPropertyChanging and ReportPropertyChanged so the tracking context can record
 * the change. The three strings are all required: SetValidValue with false throws on null.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.Globalization.Services
{
    /// <summary>
    /// The text of a label (LabelID) in one language.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6globalizationModel", Name="tblLabel")]
    public class tblLabel : EntityObject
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
                // Only a different key raises the events. Entity Framework does not permit
                // changing the key of an attached entity that is not newly added.
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        /// <summary>
        /// This field holds the key, and its setter is the only one here that compares values
        /// before reporting.
        /// </summary>
        private global::System.Guid _GUID;
        /// <summary>
        /// The label the text is for.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String LabelID
        {
            get
            {
                return _LabelID;
            }
            set
            {
                // ReportPropertyChanging runs before SetValidValue checks for null, so a rejected
                // null has already raised the changing notification. The field itself keeps its
                // old value.
                ReportPropertyChanging("LabelID");
                _LabelID = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LabelID");
            }
        }
        private global::System.String _LabelID;
        /// <summary>
        /// The language, for example "en" or "de".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Language
        {
            get
            {
                return _Language;
            }
            set
            {
                // Required, and stored exactly as given. Any comparison elsewhere sees different
                // spellings or cases as different languages.
                ReportPropertyChanging("Language");
                _Language = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Language");
            }
        }
        private global::System.String _Language;
        /// <summary>
        /// The text shown.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Label
        {
            get
            {
                return _Label;
            }
            set
            {
                ReportPropertyChanging("Label");
                // This is required, so a missing translation cannot be stored as a null text.
                _Label = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Label");
            }
        }
        private global::System.String _Label;
        #endregion
    }
}
