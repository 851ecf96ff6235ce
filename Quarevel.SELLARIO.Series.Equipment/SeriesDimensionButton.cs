using System;
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// Header button of the master page (Profile, Options, Trash, Help ...). A click sends its
    /// SeriesButtonCommand to the dimension worker, which the application reads to open the
    /// matching page. LabelID names the button's caption in the language pack.
    /// </summary>
    public class SeriesDimensionButton : SeriesButtonBase
    {
        public static readonly DependencyProperty LabelIDProperty =
            DependencyProperty.Register("LabelID", typeof(string), typeof(SeriesDimensionButton), new PropertyMetadata(string.Empty));

        public string LabelID
        {
            get { return (string)GetValue(LabelIDProperty); }
            set { SetValue(LabelIDProperty, value); }
        }

        protected override void OnClick()
        {
            base.OnClick();

            if (!string.IsNullOrEmpty(this.SeriesButtonCommand))
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.RunDimension, this, this.SeriesButtonCommand, null, Guid.Empty, null, 0, string.Empty);
            }
        }
    }
}
