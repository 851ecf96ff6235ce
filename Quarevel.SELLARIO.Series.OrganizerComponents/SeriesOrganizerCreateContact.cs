/*
 * Shows a contact-creation view for a SeriesAddContactContext: the constructor keeps the context
 * and subscribes to its property changes, and OnApplyTemplate makes it the DataContext. Each
 * change of Item with a non-null item sends that item's Prop3 text to the Search of the template
 * part "placeMap".
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerCreateContact : SeriesControlBase
    {
        private SeriesAddContactContext _ctx;

        public SeriesOrganizerCreateContact(SeriesAddContactContext ctx)
        {
            _ctx = ctx;

            if (_ctx != null)
            {
                _ctx.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
            }
        }

        static SeriesOrganizerCreateContact()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateContact),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateContact)));
        }

        private void OnPropertyChanged(object sender,
                                PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Item")
            {
                // The map part is looked up again on each change. Before a template is applied, or
                // when the part is missing or is not a SeriesBingMapsBase, the change is ignored.
                SeriesBingMapsBase m = Template != null ? Template.FindName("placeMap", this) as SeriesBingMapsBase : null;
                if (m != null)
                {
                    if (_ctx != null)
                    {
                        if (_ctx.Item != null)
                        {
                            string address = _ctx.Item.Prop3;
                            m.Search(address);
                        }
                    }
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (_ctx != null)
                DataContext = _ctx;
        }
    }
}
