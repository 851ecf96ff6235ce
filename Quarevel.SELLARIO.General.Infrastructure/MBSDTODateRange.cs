/*
 * Plain data holder for a start and end date with an hours figure that defaults to zero.
 */
using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class MBSDTODateRange
    {
        public DateTime StartDate;
        public DateTime EndDate;
        public decimal Hours=0;
    }
}
