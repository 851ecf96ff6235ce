/*
 * Base entity holding an identity GUID, an optional parent GUID, title, description, template text
 * and creator/modifier audit fields, with LINQ to SQL Column attributes mapping most of them to
 * table columns. The GUID, Title and Description setters go through NotifyItemValueChanged, which
 * sets NeedsToSave and raises ItemPropertyChanged; the other setters store silently. CompareTo
 * orders by GUID and then ordinal Title, while Compare orders by GUID alone. Handlers are added
 * and removed with a lock-free compare-and-swap loop, so several threads can subscribe without a
 * lock.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Data.Linq.Mapping;
    using System.Windows;

    using Quarevel.SELLARIO.v5.Infrastructure;

    public class SELLARIOBaseObject : IMBSBaseObject, IBaseMetadata, IComparable, IComparer<IMBSBaseObject>, IChangeable
    {

        /// <summary>
        /// BaseTitle impelmentation
        /// </summary>
        private string _Title = string.Empty;

        /// <summary>
        /// Description impelmentation
        /// </summary>
        private string _Description = string.Empty;

        /// <summary>
        /// ChangesNotifier impelmentation
        /// </summary>
        private bool _NeedsToSave = false;

        /// <summary>
        /// GUID impelmentation
        /// </summary>
        private Guid _GUID;

        /// <summary>
        /// ParentGUID impelmentation
        /// </summary>
        private Guid? _ParentGUID;

        /// <summary>
        /// MetaDataCreatedBy impelmentation
        /// </summary>
        private Guid _CreatedBy;

        /// <summary>
        /// MetaDataCreatedAt impelmentation
        /// </summary>
        private DateTime _CreatedAt;

        /// <summary>
        /// MetaDataModifiedBy impelmentation
        /// </summary>
        private Guid _ModifiedBy;

        /// <summary>
        /// MetaDataModifiedAt impelmentation
        /// </summary>
        private DateTime _ModifiedAt;

        /// <summary>
        /// Template has no Column attribute, so LINQ to SQL does not map it to any column.
        /// </summary>
        private string _Template;

        /// <summary>
        /// Primary key of the mapped table, declared as a non-null uniqueidentifier.
        /// </summary>
        [Column(IsPrimaryKey = true, Name = "GUID", Storage = "GUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid GUID
        {
            get
            {
                return this._GUID;
            }

            // There is no equality check, so assigning the current value still sets NeedsToSave
            // and raises the event. For example, setting Title to the same text twice notifies
            // twice.
            set
            {
                Guid _oldValue = this._GUID;
                this._GUID = value;
                this.NotifyItemValueChanged(_oldValue, _GUID, typeof(Guid));
            }
        }

        /// <summary>
        /// The column is NOT NULL, but the setter accepts null; ToString handles a null Title.
        /// </summary>
        [Column(Name = "Title", Storage = "Title", DbType = "nvarchar(500) NOT NULL")]
        public string Title
        {
            get
            {
                return this._Title;
            }

            set
            {
                string _oldValue = this._Title;
                this._Title = value;
                this.NotifyItemValueChanged(_oldValue, _Title, typeof(string));
            }
        }
         
        [Column(Name = "Description", Storage = "Description", DbType = "nvarchar(2000) NULL")]
        public string Description
        {
            get
            {
                return this._Description;
            }

            set
            {
                string _oldValue = this._Description;
                this._Description = value;
                this.NotifyItemValueChanged(_oldValue, _Description, typeof(string));
            }
        }

        [Column(Name = "ParentGUID", Storage = "ParentGUID", DbType = "UniqueIdentifier NULL")]
        public Guid? ParentGUID
        {
            get
            {
                return this._ParentGUID;
            }

            // Unlike the GUID, Title and Description setters, this one does not notify, so
            // NeedsToSave is left unchanged. The same holds for CreatedBy, CreatedAt, ModifiedBy,
            // ModifiedAt and Template.
            set
            {
                this._ParentGUID = value;                
            }
        }

        /// <summary>
        /// Returns the Title, or an empty string when Title is null, so the result is never null.
        /// </summary>
        public override string ToString()
        {
            if (Title != null)
            {
                return Title.ToString();
            }           

            return string.Empty;
        }

        [Column(Name = "CreatedBy", Storage = "CreatedBy", DbType = "UniqueIdentifier NOT NULL")]
        public Guid CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }

            set
            {
                this._CreatedBy = value;
            }
        }

        [Column(Name = "CreatedAt", Storage = "CreatedAt", DbType = "datetime NOT NULL")]
        public DateTime CreatedAt
        {
            get
            {
                return this._CreatedAt;
            }

            set
            {
                this._CreatedAt = value;
            }
        }

        /// <summary>
        /// The column names are spelled "ModyfiedBy" and "ModyfiedAt" and must match
        /// the table, even though the property name differs.
        /// </summary>
        [Column(Name = "ModyfiedBy", Storage = "ModifiedBy", DbType = "UniqueIdentifier NOT NULL")]
        public Guid ModifiedBy
        {
            get
            {
                return this._ModifiedBy;
            }

            set
            {
                this._ModifiedBy = value;
            }
        }

        [Column(Name = "ModyfiedAt", Storage = "ModifiedAt", DbType = "datetime NOT NULL")]
        public DateTime ModifiedAt
        {
            get
            {
                return this._ModifiedAt;
            }

            set
            {
                this._ModifiedAt = value;
            }
        }

        public string Template
        {
            get
            {
                return this._Template;
            }

            set
            {
                this._Template = value;
            }
        }


        /// <summary>
        /// Placeholder entry with Guid.Empty. The object initializer runs the GUID and Title
        /// setters, so the returned instance already has NeedsToSave set to true.
        /// </summary>
        public static SELLARIOBaseObject GetEmpty()
        {
            return new SELLARIOBaseObject()
            {
                 GUID = Guid.Empty,
                 Title = "--- no status ---"
            };
        }


       /// <summary>
       /// Compare by GUID and Title
       /// </summary>
       /// <param name="obj"></param>
       /// <returns></returns>
        public int CompareTo(object obj)
        {
            // If obj is null or does not implement IMBSBaseObject, the as-cast yields null and the
            // next line throws NullReferenceException.
            IMBSBaseObject _second = obj as IMBSBaseObject;
            // Orders by GUID first, then by Title.
            int _result = this.GUID.CompareTo(_second.GUID);
            if (_result == 0)
            {
                // The ordinal comparison uses UTF-16 code values, so it is case-sensitive and
                // culture-independent: "B" (66) sorts before "a" (97). Compare looks only at GUID,
                // so two objects with one GUID and different titles are equal there but not here.
                _result = string.CompareOrdinal(this.Title, _second.Title);
            }

            return _result;
        }

        /// <summary>
        /// Compare implementation
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(IMBSBaseObject x, IMBSBaseObject y)
        {
            // Orders by GUID; equal GUIDs give 0.
            return x.GUID.CompareTo(y.GUID);
        }

        ///<summary>
        ///ItemPropertyChangedEvent implementation. Event is fired if DataObject property value is changed
        ///</summary>
        private ItemChangedEventHandler _ItemPropertyChanged;
        public event ItemChangedEventHandler ItemPropertyChanged
        {
            // Takes a snapshot of the handler list, builds a new combined delegate (delegates are
            // immutable) and installs it only if the field still holds the snapshot. Otherwise
            // CompareExchange returns the newer list and the loop retries with it, so no
            // concurrent subscription is lost.
            add
            {
                ItemChangedEventHandler _oldEvent = _ItemPropertyChanged;
                ItemChangedEventHandler _assumed;
                do
                {
                    _assumed = _oldEvent;
                    ItemChangedEventHandler _new = (ItemChangedEventHandler)System.Delegate.Combine(_assumed, value);
                    _oldEvent = System.Threading.Interlocked.CompareExchange(ref _ItemPropertyChanged, _new, _assumed);
                }
                while (_oldEvent != _assumed);
            }

            remove
            {
                // Removal uses the same retry loop. Delegate.Remove returns the list unchanged for
                // a handler that was never added, and returns null when the last handler is
                // removed.
                ItemChangedEventHandler _oldEvent = _ItemPropertyChanged;
                ItemChangedEventHandler _assumed;
                do
                {
                    _assumed = _oldEvent;
                    ItemChangedEventHandler _new = (ItemChangedEventHandler)System.Delegate.Remove(_assumed, value);
                    _oldEvent = System.Threading.Interlocked.CompareExchange(ref _ItemPropertyChanged, _new, _assumed);
                }
                while (_oldEvent != _assumed);
            }

        }

        /// <summary>
        /// Notifies listeners that event is fired
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="type"></param>
        private void NotifyItemValueChanged(Object oldValue, Object newValue, Type type)
        {
            // NeedsToSave is set before the subscriber check, so the object is flagged even when
            // nobody listens.
            this.NeedsToSave = true;
            if (this._ItemPropertyChanged != null)
            {
                // Arguments are built only when at least one handler is subscribed.
                ItemPropertyValueEventArgs _args = new ItemPropertyValueEventArgs(oldValue, newValue, type);
                _args.OldValue = oldValue;
                _args.NewValue = newValue;
                _args.ChangeType = type;
                _ItemPropertyChanged(this, _args);

            }
        }

        ///<summary>
        ///ChangesNotifier implementation
        ///</summary>
        public bool NeedsToSave
        {
            get 
            { 
                return this._NeedsToSave;
            }

            // Writing NeedsToSave raises no event, so clearing it notifies no one.
            set
            {
                this._NeedsToSave = value;                
            }
        }

        /// <summary>
        /// Returns a new instance with default fields; no value of this object is carried over.
        /// Being virtual, it lets derived types supply their own copy.
        /// </summary>
        public virtual IMBSBaseObject Copy()
        {
            return new SELLARIOBaseObject();
        }
    }
}
