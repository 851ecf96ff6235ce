/*
 * Checks whether an Office application is registered for COM automation, and creates empty
 * Microsoft Project and Visio files through interop. IsOfficeApplicationInstalled first tries the
 * version-independent ProgID. If that fails, it finds the highest numeric subkey under the current
 * user's Office registry key and tries a version-specific ProgID. The two create methods each
 * start their application by a fixed CLSID, hide it, add a blank document, save it next to the
 * executing assembly under the given name, and quit the application in a finally block. A create
 * method returns false when anything inside its try block throws, but a failure to start the
 * application happens before the try and reaches the caller.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Globalization;
using MSProject = Microsoft.Office.Interop.MSProject;
using Visio = Microsoft.Office.Interop.Visio;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    /// <summary>
    /// Helper methods for Microsoft Office applications
    /// </summary>
    public static class SELLARIOOfficeHelper
    {
        #region Public methods

        #region Public Office methods

        /// <summary>
        /// Method for determine if the "app" is installed
        /// </summary>
        /// <param name="AppType"></param>
        /// <returns></returns>
        public static bool IsOfficeApplicationInstalled(SELLARIO5OfficeApp AppType)
        {
            // The enum member's name becomes the ProgID prefix; for example, Excel gives
            // "Excel.Application".
            string app = AppType.ToString();

            // With throwOnError false, an unregistered ProgID yields null instead of an exception,
            // which sends control into the registry fallback.
            Type tNewApp = Type.GetTypeFromProgID(app + ".Application", false);

            if (tNewApp == null)
            {
                RegistryKey regVersions = null;

                try
                {
                    regVersions = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);

                    if (regVersions != null)
                    {
                        double maxVersion = 0;
                        double tempVersion = 0;
                        // Subkey names are expected to look like "12.0" or "14.0", but other names
                        // such as "Common" can also appear.
                        string[] officeVersions = regVersions.GetSubKeyNames();

                        for (int i = 0; i <= officeVersions.Length - 1; i++)
                        {
                            tempVersion = 0;
                            try
                            {
                                // Parsing with en-US number format reads "14.0" as 14 in any
                                // current culture; a name that is not a number throws, the
                                // exception is swallowed, and the value stays 0.
                                tempVersion = Convert.ToDouble(officeVersions[i], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
                            }
                            catch
                            {
                            }

                            // Given the subkeys "12.0", "14.0" and "Common", the loop leaves
                            // maxVersion at 14.
                            if (tempVersion > maxVersion)
                                maxVersion = tempVersion;
                        }

                        regVersions.Close();

                        // If no subkey parsed as a number, maxVersion stays 0 and no versioned
                        // ProgID is tried. Otherwise ToString uses the current culture, so the
                        // Replace turns a decimal comma back into a dot; 14 gives
                        // "Excel.Application.14".
                        if (maxVersion != 0)
                            tNewApp = Type.GetTypeFromProgID(app + ".Application." + maxVersion.ToString().Replace(",", "."), false);
                    }
                }
                catch
                {
                    // A registry failure ends the fallback, and the method then returns false
                    // because tNewApp is still null.
                    if (regVersions != null)
                        regVersions.Close();
                }
            }

            return tNewApp != null;
        }

        /// <summary>
        /// Create Project Document
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool CreateProjectDocument(string filename)
        {
            // Project is created from its CLSID outside the try, so a creation failure throws to
            // the caller and neither the false return nor the Quit in finally runs.
            MSProject.Application App = (MSProject.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("36D27C48-A1E8-11D3-BA55-00C04F72F325")));

            try
            {
                object missing = System.Type.Missing;
                object flag = false;
                MSProject.Projects allProjects = null;
                MSProject.Project activeProject = null;

                App.Visible = false; // Hide the Project document window                  
                allProjects = App.Projects;
                //create a project
                activeProject = allProjects.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                // The file goes beside the executing assembly, so that folder must be writable;
                // the extension is ".mpp" to match the MPP format passed.
                object fname = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + filename + ".mpp";
                object fformat = MSProject.PjSaveType.pjSave;
                ((MSProject._IProjectDoc)activeProject).SaveAs(fname, MSProject.PjFileFormat.pjMPP, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                // Closes the saved project before the finally block quits the application.
                bool b = App.DocClose();
            }
            catch
            {
                // Any failure while adding, saving or closing the project gives false; the finally
                // block still quits Project.
                return false;
            }
            finally
            {
                ((MSProject._MSProject)App).Quit(MSProject.PjSaveType.pjSave);
            }

            // Reached only when the save and the close completed without throwing.
            return true;
        }

        /// <summary>
        /// Create Visio Document
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool CreateVisioDocument(string filename)
        {
            // As with Project, Visio is created outside the try, so a failure here propagates
            // instead of returning false.
            Visio.Application App = (Visio.Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00021A20-0000-0000-C000-000000000046")));

            try
            {
                Visio.Document doc = null;

                App.Visible = false; // Hide the Visio application window
                // An empty template name adds a blank drawing.
                doc = App.Documents.Add("");
                // The drawing is saved next to the executing assembly with a ".vsd" extension, so
                // that folder must be writable.
                string fname = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + filename + ".vsd";
                doc.SaveAs(fname);
                doc.Close();
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on both the success path and the false path, so no hidden Visio instance is
                // left running.
                App.Quit();
            }

            return true;
        }

        #endregion

        #endregion

        #region Public Enums

        /// <summary>
        /// List of SELLARIO supported applications that can be automated using Office Interop components.
        /// </summary>
        public enum SELLARIO5OfficeApp
        {
            /// <summary>
            /// IsOfficeApplicationInstalled uses these names verbatim as ProgID prefixes.
            /// </summary>
            Word,
            Excel,
            Project,
            Outlook,
            TeamFoundationServer,
            SharePointServer,
        }

        #endregion
    }
}
