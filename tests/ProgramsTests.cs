/*
 * Tests the parts of the setup that run without a SQL Server. The database scripts are read from
 * the setup project on disk and matched against the entity classes of each data context, which are
 * found by reflection. The user statement and the security installation work on static fields of
 * SeriesSetupContext, so each such test saves those fields first and restores them in finally. The
 * error state is reached by calling the private completion handler directly, and the server
 * helpers are pointed at a port where no server answers.
 */
using System;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Setup;
using Quarevel.SELLARIO.v6.Microsoft.Services;
using Microsoft.SqlServer.Management.Smo;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    /// <summary>
    /// The steps of the setup that need no SQL Server. The starts of the three programs (argument
    /// handling in SeriesApplication.OnStartup) run in WPF Application types and are not reachable
    /// here.
    /// </summary>
    public class ProgramsTests
    {
        /// <summary>
        /// The process and workflow contexts share the workflow script, so that script has to hold
        /// the tables of both.
        /// </summary>
        [Fact]
        public void EveryDatabaseScriptCreatesTheTablesOfItsEntitySetsInOneBatch()
        {
            // context of each database (the business one is internal, so all are named) and its script
            string[,] scripts = {
                { "Business.Services.sellario6businessEntities", "business" },
                { "Content.Services.sellario6contentEntities", "content" },
                { "Extensible.Services.sellario6extensibleEntities", "extensible" },
                { "AppHost.Services.sellario6farmEntities", "farm" },
                { "Globalization.Services.sellario6globalizationEntities", "globalization" },
                { "Organizer.Services.sellario6organizerEntities", "organizer" },
                { "Search.Services.sellario6searchEntities", "search" },
                { "Security.Services.sellario6securityEntities", "security" },
                { "Storage.Services.sellario6storageEntities", "storage" },
                { "Process.Services.sellario6processEntities", "workflow" },
                { "Workflow.Services.sellario6workflowEntities", "workflow" } };

            // Walks up from the test output folder to the folder that holds the setup project, so
            // the scripts are read from the source tree.
            DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(root.FullName, "Quarevel.SELLARIO.Series.Setup")))
            {
                root = root.Parent;
            }

            for (int i = 0; i < scripts.GetLength(0); i++)
            {
                // Passing true for throwOnError makes a misspelled context name fail the test at
                // once rather than yield null.
                Type context = typeof(SeriesStartUpConfig).Assembly.GetType("Quarevel.SELLARIO.v6." + scripts[i, 0], true);
                string script = File.ReadAllText(Path.Combine(root.FullName, "Quarevel.SELLARIO.Series.Setup", "Skripte", "1_Express", scripts[i, 1] + ".sql"));
                // RunADOSqlScript sends the file as one batch with its line breaks flattened.
                Assert.StartsWith("USE [###databasename###]", script);
                // With the line breaks flattened, a -- comment would swallow all of the script
                // after it.
                Assert.DoesNotContain("--", script);
                // GO is a batch separator of the SQL tools, not a T-SQL statement. Splitting on
                // spaces and line breaks matches only a standalone GO word, so names that contain
                // those letters still pass.
                Assert.DoesNotContain("GO", script.Split(new char[] { ' ', '\r', '\n' }));

                foreach (PropertyInfo set in context.GetProperties())
                {
                    // Only ObjectSet<T> properties are entity sets; any other property of the
                    // context is skipped.
                    if (!set.PropertyType.IsGenericType || set.PropertyType.GetGenericTypeDefinition() != typeof(ObjectSet<>)) continue;
                    Type entity = set.PropertyType.GetGenericArguments()[0];
                    // The table name comes from the entity's EdmEntityType attribute, which may
                    // differ from the class name.
                    string table = ((EdmEntityTypeAttribute)entity.GetCustomAttributes(typeof(EdmEntityTypeAttribute), false)[0]).Name;
                    int start = script.IndexOf("CREATE TABLE [dbo].[" + table + "] (");
                    Assert.True(start >= 0, scripts[i, 1] + ".sql lacks " + table);
                    // The table text runs up to the first line that starts with ')', so a column
                    // of a later table cannot satisfy the check.
                    string columns = script.Substring(start, script.IndexOf("\n)", start) - start);
                    foreach (PropertyInfo column in entity.GetProperties())
                    {
                        if (column.IsDefined(typeof(EdmScalarPropertyAttribute), false))
                        {
                            // The closing bracket and the space require the name to be followed by
                            // its type, as in a column definition.
                            Assert.Contains("[" + column.Name + "] ", columns);
                        }
                    }
                }
            }
        }

        [Fact]
        public void UserStatementQuotesLoginPasswordAndDatabase()
        {
            string user = SeriesSetupContext.UserName;
            string password = SeriesSetupContext.Password;
            SeriesSetupContext.UserName = "O'Neil]";
            SeriesSetupContext.Password = "pa'ss";
            try
            {
                string sql = SeriesSetupContext.GetCreateUserStatement("sellario6farm");

                // In string literals a single quote is doubled: O'Neil] becomes 'O''Neil]'.
                Assert.Contains("WHERE name = 'O''Neil]'", sql);
                // In bracketed names the closing bracket is doubled instead: O'Neil] becomes
                // [O'Neil]]], while the quote stays single.
                Assert.Contains("CREATE LOGIN [O'Neil]]] WITH PASSWORD = N'pa''ss'", sql);
                Assert.Contains("USE [sellario6farm]", sql);
                Assert.Contains("CREATE USER [O'Neil]]] FOR LOGIN [O'Neil]]]", sql);
                // sp_addrolemember takes the login as a string, so the literal form applies there.
                Assert.Contains("sp_addrolemember N'db_owner', N'O''Neil]'", sql);
            }
            finally
            {
                SeriesSetupContext.UserName = user;
                SeriesSetupContext.Password = password;
            }
        }

        [Fact]
        public void SecurityInstallationWritesTheStartUpConfigOfTheInstallServerAndAccount()
        {
            // Both paths are put together as the setup does, so they hold on any file system.
            string source = SELLARIOFileIO.GetExecutionPath() + "\\Files\\Security";
            // The trailing backslash is needed because the file names are appended to target by
            // plain concatenation.
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "\\";
            // hadSource records whether the source folder already existed, so finally removes it
            // only if this test created it.
            bool hadSource = Directory.Exists(source);
            string path = SeriesSetupContext.SecurityFilePath;
            string server = SeriesSetupContext.Server;
            string user = SeriesSetupContext.UserName;
            string password = SeriesSetupContext.Password;
            Directory.CreateDirectory(source);
            SeriesSetupContext.SecurityFilePath = target;
            SeriesSetupContext.Server = "db01\\SERIES";
            SeriesSetupContext.UserName = "series";
            SeriesSetupContext.Password = "secret";
            try
            {
                SeriesSetupContext.SecurityInstallation();

                Assert.False(File.Exists(target + "StartUpConfig.original"));
                // The written config is encrypted; it is decrypted to check.xml and then
                // deserialized so its values can be read.
                Assert.True(SELLARIOFileCryptography.DecryptFileDES(target + "StartUpConfig.config", target + "check.xml"));
                SeriesStartUpConfig config = (SeriesStartUpConfig)SELLARIOFileIO.DeSerialize(typeof(SeriesStartUpConfig), target + "check.xml");
                Assert.Equal("series", config.UserName);
                Assert.Equal("secret", config.Password);
                Assert.Equal("db01\\SERIES", config.SecurityServer);
                // The security, farm and process servers all take the one server given to the
                // setup.
                Assert.Equal("db01\\SERIES", config.FarmServer);
                Assert.Equal("db01\\SERIES", config.ProcessServer);
                Assert.Equal("sellario6workflow", config.ProcessDB);
            }
            finally
            {
                SeriesSetupContext.SecurityFilePath = path;
                SeriesSetupContext.Server = server;
                SeriesSetupContext.UserName = user;
                SeriesSetupContext.Password = password;
                File.Delete(target + "StartUpConfig.config");
                File.Delete(target + "check.xml");
                // Directory.Delete without recursion needs an empty folder, which is why the two
                // files are deleted first.
                if (Directory.Exists(target)) Directory.Delete(target);
                if (!hadSource) Directory.Delete(source);
            }
        }

        // An installation that throws ends on the error page with its message, not as finished.
        [Fact]
        public void InstallationThatThrowsEndsInTheErrorState()
        {
            // GetUninitializedObject skips the constructor, so no WPF state is built; the handler
            // is reached by reflection because it is private.
            SeriesSetupContext context = (SeriesSetupContext)FormatterServices.GetUninitializedObject(typeof(SeriesSetupContext));
            MethodInfo completed = typeof(SeriesSetupContext).GetMethod("OnInstallCompleted", BindingFlags.Instance | BindingFlags.NonPublic);

            // The arguments are those of a BackgroundWorker that ended with an error: no result,
            // the exception, and not cancelled.
            completed.Invoke(context, new object[] { null, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("The farm database could not be built."), false) });

            Assert.Equal("Error", context.CurrentState);
            Assert.Equal("The farm database could not be built.", context.ErrorMessage);
        }

        // No SQL Server answers at localhost,1, so each connection fails: the setup's connection
        // check answers false and the edition read Unknown, and neither throws.
        [Fact]
        public void ServerChecksAnswerFalseAndUnknownForAServerThatCannotBeReached()
        {
            // host,port is the SQL Server form for an explicit port; at port 1 no server answers.
            Assert.False(SELLARIOSqlServer.CheckServerConnection("localhost,1"));
            Assert.Equal(Edition.Unknown, SELLARIOSqlServer.GetServerEdition("localhost,1"));
        }

        // The database is not found there, so no backup is made and the earlier one stays.
        [Fact]
        public void BackupThatFindsNoDatabaseKeepsTheEarlierBackup()
        {
            string folder = Path.GetTempPath();
            string id = Guid.NewGuid().ToString();
            // The earlier backup is named from the database name and the id that are passed to
            // BackupDatabase.
            string earlier = folder + "Sales-" + id + ".bak";
            File.WriteAllText(earlier, "earlier backup");
            try
            {
                Assert.False(SELLARIOSqlDatabase.BackupDatabase("localhost,1", "Sales", id, folder));
                Assert.Equal("earlier backup", File.ReadAllText(earlier));
            }
            finally
            {
                File.Delete(earlier);
            }
        }
    }
}
