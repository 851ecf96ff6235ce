// Stand-in for the Microsoft Office Project COM interop library (Microsoft.Office.Interop.MSProject),
// which no package registry serves; Project itself is a host program. Only the members that the
// project calls. Projects live in memory: SaveAs takes the file name but writes no file.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.MSProject
{
    public enum PjSaveType { pjDoNotSave = 0, pjSave = 1, pjPromptSave = 2 }

    public enum PjFileFormat { pjMPP = 0, pjMPX = 2, pjMPT = 7 }

    public interface _MSProject
    {
        void Quit(PjSaveType saveChanges);
    }

    public class Application : _MSProject
    {
        private readonly Projects _Projects = new Projects();

        public bool Visible { get; set; }

        public Projects Projects
        {
            get { return _Projects; }
        }

        /// <summary>Closes the project opened last; false when none is open.</summary>
        public bool DocClose()
        {
            if (_Projects.List.Count == 0)
            {
                return false;
            }
            _Projects.List.RemoveAt(_Projects.List.Count - 1);
            return true;
        }

        public void Quit(PjSaveType saveChanges)
        {
            _Projects.List.Clear();
        }
    }

    public class Projects
    {
        internal readonly List<Project> List = new List<Project>();

        public Project Add(object display, object template, object fileNewDialog)
        {
            Project project = new Project();
            List.Add(project);
            return project;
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
        public string FullName { get; private set; }

        public void SaveAs(object name, PjFileFormat format, object backup, object readOnly, object taskInformation,
            object filtered, object table, object userID, object databasePassWord, object formatID, object map,
            object clearBaseline, object clearActuals, object clearResourceRates, object clearFixedCosts)
        {
            FullName = (string)name;
        }
    }
}
