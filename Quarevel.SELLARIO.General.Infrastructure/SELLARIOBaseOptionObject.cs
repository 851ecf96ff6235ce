/*
 * Selectable item holding display text, an integer key, a GUID, an arbitrary object reference and
 * a checked flag. Only Checked raises PropertyChanged, so bindings refresh for it alone; changes
 * to Value, Key, GUID or Obj are not announced. Handlers for PropertyChanged are added and removed
 * with a lock-free compare-and-swap loop, and NotifyPropertyChanged calls whatever handlers are
 * registered at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class SELLARIOBaseOptionObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Value implementation
        /// </summary>
        private string _Value = string.Empty;

        /// <summary>
        /// Defaults to 0, so an unset key cannot be told apart from an explicit 0.
        /// </summary>
        private int _Key = 0;

        /// <summary>
        /// GUID implementation
        /// </summary>
        private Guid _GUID = Guid.Empty;

        /// <summary>
        /// Obj implementation
        /// </summary>
        private Object _object = null;

        /// <summary>
        /// Checked implementation
        /// </summary>
        private Boolean _Checked = false;

        /// <summary>
        /// Value implementation
        /// </summary>
        public string Value
        {
            get
            {
                return this._Value;
            }

            set
            {
                this._Value = value;
            }
        }


        public int Key
        {
            get
            {
                return this._Key;
            }

            set
            {
                this._Key = value;
            }
        }


        /// <summary>
        /// GUID implementation
        /// </summary>
        public Guid GUID
        {
            get
            {
                return this._GUID;
            }

            set
            {
                this._GUID = value;
            }
        }

        /// <summary>
        /// Obj implementation
        /// </summary>
        public Object Obj
        {
            get
            {
                return this._object;
            }

            // Stores the reference as given, so the object is shared with the caller and not
            // copied.
            set
            {
                this._object = value;
            }
        }


       /// <summary>
       /// Checked implementation
       /// </summary>
        public bool Checked
        {
            get 
            {
                return this._Checked;
            }
            // Raises PropertyChanged on every assignment, even when the value does not change.
            set
            {
                this._Checked = value;
                // The string must match the property name exactly, because bindings listen for
                // "Checked" and ignore any other name.
                this.NotifyPropertyChanged("Checked");

            }
        }
        /// <summary>
        /// PropertyChanged implementation
        /// </summary>
        private PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // This is the same lock-free pattern as in SELLARIOBaseObject. The loop retries
                // until CompareExchange confirms that no other thread replaced the handler list
                // between reading it and storing the combined one.
                PropertyChangedEventHandler _old = _PropertyChanged;
                PropertyChangedEventHandler _lock;
                do
                {
                    _lock = _old;
                    PropertyChangedEventHandler _new = (PropertyChangedEventHandler)System.Delegate.Combine(_lock, value);
                    _old = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, _new, _lock);
                }
                while (_old != _lock);
            }

            remove
            {
                PropertyChangedEventHandler _old = _PropertyChanged;
                PropertyChangedEventHandler _lock;
                do
                {
                    _lock = _old;
                    PropertyChangedEventHandler _new = (PropertyChangedEventHandler)System.Delegate.Remove(_lock, value);
                    _old = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, _new, _lock);
                }
                while (_old != _lock);
            }
        }

        /// <summary>
        /// Notifies listeners that event is fired
        /// </summary>
        /// <param name="info"></param>
       
            private void NotifyPropertyChanged(String info)
            {
                // With no subscribers the field is null and nothing is raised.
                if (_PropertyChanged != null)
                {
                    _PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }
    }
}
