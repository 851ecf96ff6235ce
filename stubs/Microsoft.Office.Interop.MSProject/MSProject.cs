// Stand-in for the Microsoft Office Project COM interop library (Microsoft.Office.Interop.MSProject),
// which no package registry serves; Project itself is a host program. Only the members that the
// project calls, plain: no Project stands behind it, so SaveAs writes no file.
namespace Microsoft.Office.Interop.MSProject
{
    public enum PjSaveType { pjSave = 1 }

    public enum PjFileFormat { pjMPP = 0 }

    public interface _MSProject
    {
        void Quit(PjSaveType saveChanges);
    }

    public class Application : _MSProject
    {
        public bool Visible { get; set; }

        public Projects Projects
        {
            get { return new Projects(); }
        }

        /// <summary>True: the project is closed.</summary>
        public bool DocClose()
        {
            return true;
        }

        public void Quit(PjSaveType saveChanges)
        {
        }
    }

    public class Projects
    {
        public Project Add(object display, object template, object fileNewDialog)
        {
            return new Project();
        }
    }

    public interface _IProjectDoc
    {
        void SaveAs(object name, PjFileFormat format, object backup, object readOnly, object taskInformation,
            object filtered, object table, object userID, object databasePassWord, object formatID, object map,
            object clearBaseline, object clearActuals, object clearResourceRates, object clearFixedCosts);
    }

    public class Project : _IProjectDoc
    {
        public void SaveAs(object name, PjFileFormat format, object backup, object readOnly, object taskInformation,
            object filtered, object table, object userID, object databasePassWord, object formatID, object map,
            object clearBaseline, object clearActuals, object clearResourceRates, object clearFixedCosts)
        {
        }
    }
}
