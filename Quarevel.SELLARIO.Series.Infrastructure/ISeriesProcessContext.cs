/*
 * A process context with two lists of IMBSBaseObject, roles and steps. Each list is an
 * ObservableCollection, so bound views see added and removed items, and each has its own selected
 * item and a Load method named for it.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System.Collections.ObjectModel;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesProcessContext
    {
        ObservableCollection<IMBSBaseObject> RoleItems { get; set; }
        IMBSBaseObject SelectedRole { get; set; }
        void LoadRoles();

        ObservableCollection<IMBSBaseObject> StepItems { get; set; }
        IMBSBaseObject SelectedStep { get; set; }
        void LoadSteps();
    }
}
