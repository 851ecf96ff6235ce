using System;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    #region create controls
    #region SeriesTemplateButton
    /// <summary>
    /// Process the Buttons be created by SeriesFunctionPanel.cs
    /// </summary>

    public class SeriesTemplateButton : SeriesButtonBase
    {
        #region Dependency Property

        public static readonly DependencyProperty VisualTypeProperty
            = DependencyProperty.Register("VisualType", typeof(SeriesFunctionButtonTypes),
                typeof(SeriesTemplateButton));
        #endregion DependencyProperty

        #region public property
        public SeriesFunctionButtonTypes VisualType
        {
            get { return (SeriesFunctionButtonTypes)GetValue(VisualTypeProperty); }
            set { SetValue(VisualTypeProperty, value); }
        }
        #endregion public property
        #region ctor
        public SeriesTemplateButton()
        {
        }

        static SeriesTemplateButton()
        {
            // 오버라이드 함수
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTemplateButton),
              new FrameworkPropertyMetadata(typeof(SeriesTemplateButton)));
        }
        #endregion ctor

        #region protected method
        /// <summary>
        /// The base click runs first. Only buttons tagged exactly "Dimension" that have a non-empty
        /// SeriesButtonCommand are then sent to the global worker as RunDimension, with an
        /// all-zero Guid and empty extra arguments.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            if (this.Tag != null)
            {
                if (this.Tag.ToString() == "Dimension")
                {
                    if (!string.IsNullOrEmpty(this.SeriesButtonCommand))
                    {
                        SeriesGlobalContext.ME.RunWorker(WorkerType.RunDimension, this, this.SeriesButtonCommand,null,new Guid(),null,0,string.Empty);
                    }
                }
            }
        }
        #endregion protected method
    }
    #endregion

    #endregion
}
