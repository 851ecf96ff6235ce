/*
 * Marker attribute with no data; its presence on a target is the whole signal.
 */
using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class GeneralExportImportMark : System.Attribute
    {
        public GeneralExportImportMark()
        {

        }
    }
}
