/*
 * Eight self-service kinds, Board = 0 to Employee = 7. The underscores are part of the names, so
 * ToString keeps them.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesSelfServiceTypes
    {
        Board_Self_Service,
        Management_Self_Service,
        Lead_Self_Service,
        Finance_Self_Service,
        HCM_Self_Service,
        Supervisor_Self_Service,
        Specialist_Self_Service,
        Employee_Self_Service
    }
}
