/*
 * Plain data holder for a month and year with business-day and cumulative-sum figures, all zero by
 * default.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class MBSDTOMonthYear
    {
        public int Month = 0;
        public int Year = 0;
        public decimal BusinessDays = 0;
        public decimal CummulateSum = 0;
    }
}
