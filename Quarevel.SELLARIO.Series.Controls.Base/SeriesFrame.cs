/*
 * Keeps a context object as this border's DataContext. The Context property reaches DataContext
 * only when the template is applied, while SetContext writes DataContext directly and first passes
 * any displaced object to SeriesBaseHelper.DisposeKnownContext. GetContext reads it back.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    public class SeriesFrame : SeriesBorderBase,Quarevel.SELLARIO.Series.Infrastructure.ISeriesFrame
    {
        private IContextMinimal _context;
        public IContextMinimal Context { get { return _context; } set { _context=value; } }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A Context assigned after the template is applied does not reach DataContext until
            // OnApplyTemplate runs again.
            if (Context != null)
                DataContext = Context;
        }
        public void SetContext(IContextMinimal ctx, bool replace = false)
        {
            if (DataContext == null)
                DataContext = ctx;
            else
                if(replace)
                {
                    try {object userState = DataContext; SeriesBaseHelper.DisposeKnownContext(userState);}catch(Exception e){}
                    DataContext = ctx;
                }
                else
                {
                    // Without replace, the old context is displaced only when the runtime types
                    // differ. A same-type ctx is ignored, and ctx must not be null here.
                    var t = ctx.GetType();
                    if (DataContext.GetType() != t)
                    { 
                        try {object userState = DataContext; SeriesBaseHelper.DisposeKnownContext(userState);} catch(Exception e){}
                        DataContext = ctx;
                    }
                }
        }
        public IContextMinimal GetContext()
        {
            if (DataContext != null)
            {
                // Returns null if DataContext is unset or not an IContextMinimal.
                IContextMinimal c = DataContext as IContextMinimal;
                if (c != null)
                    return c;
            }
            return null;
        }
    }
}
