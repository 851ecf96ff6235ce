using System;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// Canvas part "SeriesDesignerCanvas" of the BPMN designer template; it holds the GUID of the
    /// process it shows.
    /// </summary>
    public class DesignerCanvas : Canvas
    {
        private Guid _ProcessGUID = Guid.Empty;
        public Guid ProcessGUID
        {
            get { return _ProcessGUID; }
            set { _ProcessGUID = value; }
        }
    }
}
