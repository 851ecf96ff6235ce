/*
 * Defines the Entity Framework object context for the workflow model and its one entity,
 * tblProcessLogging, whose rows SELLARIOProcess uses to count repeated screen sequences per
 * principal and user. The context exposes the rows through a lazily created ObjectSet. Each entity
 * property setter wraps the field write in partial hooks and in ReportPropertyChanging and
 * ReportPropertyChanged, through which the context learns what to save. Warning 1591 is disabled
 * here and restored at the end, so only this file is affected.
 */
#pragma warning disable 1591

using System;

namespace Quarevel.SELLARIO.v6.Workflow.Services
{
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class sellario6workflowEntities : global::System.Data.Objects.ObjectContext
    {
        /// <summary>
        /// Initializes a new sellario6workflowEntities object using the connection string found in the 'sellario6workflowEntities' section of the application configuration file.
        /// </summary>
        public sellario6workflowEntities() : 
                base("name=sellario6workflowEntities", "sellario6workflowEntities")
        {
			// This constructor reads the connection string named sellario6workflowEntities from
			// the application configuration file; the second base argument names the default
			// entity container.
			ContextOptions.LazyLoadingEnabled = true;
			
            // OnContextCreated is a partial method; when no body is given, the language removes
            // the call, so it costs nothing.
            OnContextCreated();
        }
        /// <summary>
        /// Initialize a new sellario6workflowEntities object.
        /// </summary>
        public sellario6workflowEntities(string connectionString) : 
                base(connectionString, "sellario6workflowEntities")
        {
			// connectionString may be a full entity connection string or a name=... reference into
			// the configuration file.
			ContextOptions.LazyLoadingEnabled = true;
			
            OnContextCreated();
        }
        /// <summary>
        /// Initialize a new sellario6workflowEntities object.
        /// </summary>
        public sellario6workflowEntities(global::System.Data.EntityClient.EntityConnection connection) : 
                base(connection, "sellario6workflowEntities")
        {
			// SELLARIOWorkflowContext.GetContext uses this constructor, so every context in this
			// program gets lazy loading from this line.
			ContextOptions.LazyLoadingEnabled = true;
			
            OnContextCreated();
        }
        #region Partial Methods
        
        /// <summary>
        /// Declared without a body; a body elsewhere in this partial class can run setup on each
        /// new context.
        /// </summary>
        partial void OnContextCreated();
        #endregion
        
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<tblProcessLogging> tblProcessLogging
        {
            // The set is created on first access and kept for the life of this context, so
            // repeated reads return the same ObjectSet.
            get
            {
                if ((this._tblProcessLogging == null))
                {
                    // The name passed must match the entity set name in the model metadata.
                    this._tblProcessLogging = base.CreateObjectSet<tblProcessLogging>("tblProcessLogging");
                }
                return this._tblProcessLogging;
            }
        }
        /// <summary>
        /// Holds the set for the property above; it is null until first access and belongs to one
        /// context.
        /// </summary>
        private global::System.Data.Objects.ObjectSet<tblProcessLogging> _tblProcessLogging;
        #endregion
        #region AddTo Methods
        
        /// <summary>
        /// Deprecated Method for adding a new object to the tblProcessLogging EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblProcessLogging(tblProcessLogging tblProcessLogging)
        {
            // Does the same as tblProcessLogging.AddObject, which SELLARIOProcess uses: the entity
            // is added in the Added state and written on the next SaveChanges.
            base.AddObject("tblProcessLogging", tblProcessLogging);
        }
        #endregion
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6workflowModel", Name="tblProcessLogging")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class tblProcessLogging : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tblProcessLogging object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="userGUID">Initial value of the UserGUID property.</param>
        /// <param name="logDate">Initial value of the LogDate property.</param>
        /// <param name="frequency">Initial value of the Frequency property.</param>
        /// <param name="form1GUID">Initial value of the Form1GUID property.</param>
        /// <param name="form2GUID">Initial value of the Form2GUID property.</param>
        /// <param name="form3GUID">Initial value of the Form3GUID property.</param>
        public static tblProcessLogging CreatetblProcessLogging(global::System.Guid gUID, global::System.Guid principalGUID, global::System.Guid userGUID, global::System.DateTime logDate, int frequency, global::System.Guid form1GUID, global::System.Guid form2GUID, global::System.Guid form3GUID)
        {
            // Sets exactly the eight properties whose columns are not nullable; SystemGUID,
            // ApplicationGUID and Form4GUID to Form10GUID stay null. Frequency is not checked, so
            // any int, zero or negative included, is accepted.
            tblProcessLogging tblProcessLogging = new tblProcessLogging();
            tblProcessLogging.GUID = gUID;
            tblProcessLogging.PrincipalGUID = principalGUID;
            tblProcessLogging.UserGUID = userGUID;
            tblProcessLogging.LogDate = logDate;
            tblProcessLogging.Frequency = frequency;
            tblProcessLogging.Form1GUID = form1GUID;
            tblProcessLogging.Form2GUID = form2GUID;
            tblProcessLogging.Form3GUID = form3GUID;
            return tblProcessLogging;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                // Only the key setter skips an assignment of the value it already holds; assigning
                // the same value to any other property still runs its hooks and change reports.
                if (_GUID != value)
                {
                    // The order is fixed: the Changing hook and report run before the field is
                    // written, and the Changed report and hook after, so handlers see the old
                    // value first and the new one last.
                    OnGUIDChanging(value);
                    ReportPropertyChanging("GUID");
                    _GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                    OnGUIDChanged();
                }
            }
        }
        /// <summary>
        /// Guid.Empty until assigned; SELLARIOProcess assigns a value from Guid.NewGuid before
        /// inserting.
        /// </summary>
        private global::System.Guid _GUID;
        /// <summary>
        /// Partial hooks; a body elsewhere in the class can check or react to a key change.
        /// </summary>
        partial void OnGUIDChanging(global::System.Guid value);
        partial void OnGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                // Together with UserGUID this is part of every lookup in SELLARIOProcess, so the
                // same sequence is counted separately for each principal and user.
                OnPrincipalGUIDChanging(value);
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
                OnPrincipalGUIDChanged();
            }
        }
        private global::System.Guid _PrincipalGUID;
        partial void OnPrincipalGUIDChanging(global::System.Guid value);
        partial void OnPrincipalGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UserGUID
        {
            get
            {
                return _UserGUID;
            }
            set
            {
                OnUserGUIDChanging(value);
                // ReportPropertyChanging and ReportPropertyChanged take the property name as a
                // string, which must match the property name in the model.
                ReportPropertyChanging("UserGUID");
                _UserGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserGUID");
                OnUserGUIDChanged();
            }
        }
        private global::System.Guid _UserGUID;
        partial void OnUserGUIDChanging(global::System.Guid value);
        partial void OnUserGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LogDate
        {
            get
            {
                return _LogDate;
            }
            set
            {
                OnLogDateChanging(value);
                ReportPropertyChanging("LogDate");
                // SELLARIOProcess stores DateTime.Now.Date, so the time part is midnight. Updates only
                // raise Frequency, so this keeps the date the sequence was first stored.
                _LogDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LogDate");
                OnLogDateChanged();
            }
        }
        private global::System.DateTime _LogDate;
        partial void OnLogDateChanging(global::System.DateTime value);
        partial void OnLogDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> SystemGUID
        {
            get
            {
                return _SystemGUID;
            }
            set
            {
                OnSystemGUIDChanging(value);
                ReportPropertyChanging("SystemGUID");
                // The column is nullable, so rows can be saved without this value. SELLARIOProcess
                // never sets it, so its rows keep it null.
                _SystemGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SystemGUID");
                OnSystemGUIDChanged();
            }
        }
        private Nullable<global::System.Guid> _SystemGUID;
        partial void OnSystemGUIDChanging(Nullable<global::System.Guid> value);
        partial void OnSystemGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> ApplicationGUID
        {
            get
            {
                return _ApplicationGUID;
            }
            set
            {
                OnApplicationGUIDChanging(value);
                ReportPropertyChanging("ApplicationGUID");
                // The column is nullable, and SELLARIOProcess inserts rows without setting it.
                _ApplicationGUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationGUID");
                OnApplicationGUIDChanged();
            }
        }
        private Nullable<global::System.Guid> _ApplicationGUID;
        partial void OnApplicationGUIDChanging(Nullable<global::System.Guid> value);
        partial void OnApplicationGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Frequency
        {
            get
            {
                return _Frequency;
            }
            set
            {
                OnFrequencyChanging(value);
                ReportPropertyChanging("Frequency");
                // SELLARIOProcess adds 1 to this value for each repeat of a sequence. It is an int, so
                // its upper limit is int.MaxValue (2147483647).
                _Frequency = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                // ReportPropertyChanged is what marks an attached row as modified, so the
                // Frequency + 1 in SELLARIOProcess is written by the SaveChanges that follows it.
                ReportPropertyChanged("Frequency");
                OnFrequencyChanged();
            }
        }
        /// <summary>
        /// Starts at 0 on a new object; SELLARIOProcess inserts with 1.
        /// </summary>
        private int _Frequency;
        partial void OnFrequencyChanging(int value);
        partial void OnFrequencyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid Form1GUID
        {
            get
            {
                return _Form1GUID;
            }
            set
            {
                // Form1GUID to Form3GUID are not nullable, so every row holds at least three
                // entries. SELLARIOProcess fills them oldest first from a window in
                // SELLARIOWorkflowInstance.
                OnForm1GUIDChanging(value);
                ReportPropertyChanging("Form1GUID");
                _Form1GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form1GUID");
                OnForm1GUIDChanged();
            }
        }
        private global::System.Guid _Form1GUID;
        partial void OnForm1GUIDChanging(global::System.Guid value);
        partial void OnForm1GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid Form2GUID
        {
            get
            {
                return _Form2GUID;
            }
            set
            {
                // Rows are matched on Form1GUID to Form3GUID together, so the same entries in
                // another order form another row.
                OnForm2GUIDChanging(value);
                ReportPropertyChanging("Form2GUID");
                _Form2GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form2GUID");
                OnForm2GUIDChanged();
            }
        }
        private global::System.Guid _Form2GUID;
        partial void OnForm2GUIDChanging(global::System.Guid value);
        partial void OnForm2GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid Form3GUID
        {
            get
            {
                return _Form3GUID;
            }
            set
            {
                // For a four-entry sequence A, B, C, D this holds C and Form4GUID holds D; the
                // three-entry row for A, B, C is a separate row.
                OnForm3GUIDChanging(value);
                ReportPropertyChanging("Form3GUID");
                _Form3GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form3GUID");
                OnForm3GUIDChanged();
            }
        }
        private global::System.Guid _Form3GUID;
        partial void OnForm3GUIDChanging(global::System.Guid value);
        partial void OnForm3GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> Form4GUID
        {
            get
            {
                return _Form4GUID;
            }
            set
            {
                // A null here marks a row as a three-entry sequence; SELLARIOProcess writes a
                // value only from CreateItemAsync4 and CreateItemAsync5.
                OnForm4GUIDChanging(value);
                ReportPropertyChanging("Form4GUID");
                _Form4GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form4GUID");
                OnForm4GUIDChanged();
            }
        }
        /// <summary>
        /// Nullable backing field; a new object starts with null.
        /// </summary>
        private Nullable<global::System.Guid> _Form4GUID;
        partial void OnForm4GUIDChanging(Nullable<global::System.Guid> value);
        partial void OnForm4GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> Form5GUID
        {
            get
            {
                return _Form5GUID;
            }
            set
            {
                // Null on three- and four-entry rows; only CreateItemAsync5 writes a value here.
                OnForm5GUIDChanging(value);
                ReportPropertyChanging("Form5GUID");
                _Form5GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form5GUID");
                OnForm5GUIDChanged();
            }
        }
        private Nullable<global::System.Guid> _Form5GUID;
        partial void OnForm5GUIDChanging(Nullable<global::System.Guid> value);
        partial void OnForm5GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> Form6GUID
        {
            get
            {
                return _Form6GUID;
            }
            set
            {
                OnForm6GUIDChanging(value);
                ReportPropertyChanging("Form6GUID");
                // SELLARIOProcess never sets Form6GUID to Form10GUID, so the rows it writes keep these
                // null.
                _Form6GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form6GUID");
                OnForm6GUIDChanged();
            }
        }
        private Nullable<global::System.Guid> _Form6GUID;
        partial void OnForm6GUIDChanging(Nullable<global::System.Guid> value);
        partial void OnForm6GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> Form7GUID
        {
            get
            {
                return _Form7GUID;
            }
            set
            {
                OnForm7GUIDChanging(value);
                ReportPropertyChanging("Form7GUID");
                _Form7GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form7GUID");
                OnForm7GUIDChanged();
            }
        }
        private Nullable<global::System.Guid> _Form7GUID;
        partial void OnForm7GUIDChanging(Nullable<global::System.Guid> value);
        partial void OnForm7GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> Form8GUID
        {
            get
            {
                return _Form8GUID;
            }
            set
            {
                OnForm8GUIDChanging(value);
                ReportPropertyChanging("Form8GUID");
                _Form8GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form8GUID");
                OnForm8GUIDChanged();
            }
        }
        private Nullable<global::System.Guid> _Form8GUID;
        partial void OnForm8GUIDChanging(Nullable<global::System.Guid> value);
        partial void OnForm8GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> Form9GUID
        {
            get
            {
                return _Form9GUID;
            }
            set
            {
                OnForm9GUIDChanging(value);
                ReportPropertyChanging("Form9GUID");
                _Form9GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form9GUID");
                OnForm9GUIDChanged();
            }
        }
        private Nullable<global::System.Guid> _Form9GUID;
        partial void OnForm9GUIDChanging(Nullable<global::System.Guid> value);
        partial void OnForm9GUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> Form10GUID
        {
            get
            {
                return _Form10GUID;
            }
            set
            {
                OnForm10GUIDChanging(value);
                ReportPropertyChanging("Form10GUID");
                _Form10GUID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Form10GUID");
                OnForm10GUIDChanged();
            }
        }
        /// <summary>
        /// Form10GUID is the last of ten form columns, so a row can hold up to ten entries, while
        /// SELLARIOProcess writes at most five.
        /// </summary>
        private Nullable<global::System.Guid> _Form10GUID;
        partial void OnForm10GUIDChanging(Nullable<global::System.Guid> value);
        partial void OnForm10GUIDChanged();

        #endregion

    
    }

}
#pragma warning restore 1591
