using System;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    /// <summary>
    /// The old and new value of a changed item property and the type of the change.
    /// </summary>
    public class ItemPropertyValueEventArgs : EventArgs
    {
        private object _OldValue;
        private object _NewValue;
        private Type _ChangeType;

        public ItemPropertyValueEventArgs(object oldValue, object newValue, Type changeType)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
            this.ChangeType = changeType;
        }

        public object OldValue
        {
            get { return _OldValue; }
            set { _OldValue = value; }
        }

        public object NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; }
        }

        public Type ChangeType
        {
            get { return _ChangeType; }
            set { _ChangeType = value; }
        }
    }
}
