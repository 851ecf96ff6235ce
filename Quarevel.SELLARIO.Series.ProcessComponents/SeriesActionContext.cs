/*
 * Holds the editable condition and the true and false texts of one decision step, raising change
 * notifications for binding. Whenever one of the three texts changes, all three are copied back
 * into the step, which is then passed to MBSv6ProcessItem.UpdateDecisionItem. Dispose stops this
 * write-back.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesActionContext : SeriesBaseContext, IContext
    {
        private MBSv6ProcessItem _Step = null;
        private string _Condition = null;
        private string _True = null;
        private string _False = null;

        public MBSv6ProcessItem Step
        {
            get
            {
                return _Step;
            }
            set
            {
                // Assigning a non-null step loads its condition and branch texts through the
                // property setters. After construction, this means the change handler writes them
                // straight back to the step.
                _Step = value;
                if (value != null)
                {
                    this.Condition = value.Condition;
                    this.True = value.TruePart;
                    this.False = value.FalsePart;
                }
                // A null step clears only the step reference; the three texts keep their previous
                // values.
                this.NotifyPropertyChanged("Step");
            }
        }

        public string Condition
        {
            get
            {
                return _Condition;
            }
            set
            {
                _Condition = value;
                this.NotifyPropertyChanged("Condition");
            }
        }

        public string True
        {
            get
            {
                return _True;
            }
            set
            {
                _True = value;
                this.NotifyPropertyChanged("True");
            }
        }

        public string False
        {
            get
            {
                return _False;
            }
            set
            {
                _False = value;
                this.NotifyPropertyChanged("False");
            }
        }

        public SeriesActionContext(Guid principalGUID, Guid userGUID, MBSv6ProcessItem step) : base(principalGUID, userGUID) 
        {
            // The step is loaded before the handler is attached, so the first copy of its texts
            // does not trigger a write back to the step.
            this.Step = step;
            this.PropertyChanged += new PropertyChangedEventHandler(SeriesActionContext_PropertyChanged);
        }
        
        ~SeriesActionContext()
        {
            this.PropertyChanged -= new PropertyChangedEventHandler(SeriesActionContext_PropertyChanged);
        }

        private void SeriesActionContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any of the three text edits copies all three values to the step, so the step always
            // holds the current trio. Changes to Step itself are ignored here.
            if (e.PropertyName == "Condition" || e.PropertyName == "True" || e.PropertyName == "False")
            {
                MBSv6ProcessItem item = this.Step;
                item.Condition = this.Condition;
                item.TruePart = this.True;
                item.FalsePart = this.False;
                MBSv6ProcessItem.UpdateDecisionItem(item);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // After disposal, edits to the texts stay on this context and no longer reach the
            // step.
            this.PropertyChanged -= new PropertyChangedEventHandler(SeriesActionContext_PropertyChanged);
        }
    }
}
