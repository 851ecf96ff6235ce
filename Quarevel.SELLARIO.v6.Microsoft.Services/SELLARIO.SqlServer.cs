using Microsoft.SqlServer.Management.Smo;
using System;
using Microsoft.SqlServer.Management.Common;
using Quarevel.SELLARIO.General.Infrastructure;
using Microsoft.Win32;
using System.Data;
using System.Collections.Generic;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    /// <summary>
    /// class contains sql server methodes
    /// </summary>
    public static class SELLARIOSqlServer
    {
        /// <summary>
        /// create a server instance
        /// </summary>
        /// <param name="name">server name</param>
        /// <returns>server object</returns>
        public static Server GetServer(string name)
        {
            try
            {
                // The SMO Server constructor does not connect. Connection errors surface later, on
                // the first property read by the caller.
                return new Server(name);
            }
            catch (SELLARIOException exc)
            {
                SELLARIOLogging.WriteError("SQL Server not found", "SQL Server Services Error");
                exc.WriteFileErrorLog();
                return null;
            }
        }

        /// <summary>
        /// check server version
        /// </summary>
        /// <param name="name">server name</param>
        /// <returns>true if the server version is 2008 (major version 10, build 1600 or higher), false otherwise</returns>
        public static bool CheckServer(string name)
        {
            try
            {
                Server srv = GetServer(name);
                // Reading EngineEdition makes SMO connect, so an unreachable server ends in the
                // catch below.
                Edition edtn = srv.EngineEdition;
                int majorVersion = srv.Version.Major;
                int build = srv.Version.Build;

                // Needs major version exactly 10 and build at least 1600. For example, 10.0.1600
                // and 10.50.1600 pass, while any 9.x or 11.x fails.
                if (majorVersion == 10)
                    if (build >= 1600)
                        return true;

                return false;
            }
            catch
            {
                // Any failure, including an unreachable server, becomes false.
                SELLARIOLogging.WriteError("SQL Server Edition not available", "SQL Server Services Error");

                return false;
            }
        }

        /// <summary>
        /// check server available
        /// </summary>
        /// <param name="name">server name</param>
        /// <returns>true if the server is available, false if server not available</returns>
        public static bool CheckServerIsAvailable(string name)
        {
            try
            {
                Server srv = GetServer(name);
                // The read only forces a connection; reaching the next line means the server
                // answered.
                Edition edtn = srv.EngineEdition;

                return true;
            }
            catch
            {
                SELLARIOLogging.WriteError("SQL Server not available", "SQL Server Services Error");

                return false;
            }
        }

        /// <summary>
        /// check server version
        /// </summary>
        /// <param name="name">server name</param>
        /// <param name="sqlEdition">sql server edition</param>
        /// <returns>true if the server has the given edition and its version is higher or equal 2005, false otherwise</returns>
        public static bool CheckServerVersion(string name, Edition sqlEdition)
        {
            try
            {
                Server srv = GetServer(name);
                Edition edtn = srv.EngineEdition;
                int majorVersion = srv.Version.Major;
                int build = srv.Version.Build;

                // Edition must match; a major above 9 passes whatever its build, major 9 needs
                // build 1399 or higher.
                if (edtn == sqlEdition)
                    if (majorVersion > 9 || (majorVersion == 9 && build >= 1399))
                        return true;

                return false;
            }
            catch
            {
                SELLARIOLogging.WriteError("SQL Server Version not available", "SQL Server Services Error");

                return false;
            }
        }

        /// <summary>
        /// check server version
        /// </summary>
        /// <param name="name">server name</param>
        /// <returns>true if the server version is higher or equal 2012, false if server version is lower</returns>
        public static bool CheckServer2012Version(string name)
        {
            try
            {
                Server srv = GetServer(name);
                int majorVersion = srv.Version.Major;
                int build = srv.Version.Build;

                // Only the major version decides: 11 or higher returns true whatever the build.
                if (majorVersion >= 11)
                    return true;

                return false;
            }
            catch
            {
                SELLARIOLogging.WriteError("SQL Server Version not available", "SQL Server Services Error");

                return false;
            }
        }
        /// <summary>
        /// get server edition
        /// </summary>
        /// <param name="name">server name</param>
        /// <returns>server edition, if server edition not available return unknow server edition</returns>
        public static Edition GetServerEdition(string name)
        {
            try
            {
                Server srv = GetServer(name);
                return srv.EngineEdition;
            }
            catch (Exception)
            {
                SELLARIOLogging.WriteError("SQL Server Edition unknown", "SQL Server Services Error");

                // Returns the zero value of the Edition enum.
                return default(Edition);
            }
        }
        /// <summary>
        /// check installed server in registry
        /// </summary>
        /// <returns>true if a server found, false if no server installed</returns>
        public static bool CheckServerInstalled()
        {
            try
            {
                RegistryKey regKey = Registry.LocalMachine;
                // Only the presence of the key counts. OpenSubKey returns null when it is missing.
                regKey = regKey.OpenSubKey(@"SOFTWARE\MICROSOFT\Microsoft SQL Server");

                if (regKey != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Registry errors such as denied access count as installed.
                return true;
            }
        }
        /// <summary>
        /// check an available sql server
        /// </summary>
        /// <returns></returns>
        public static bool CheckAvailableSQLServer()
        {
            try
            {
                // The network search can take several seconds. An empty table makes Rows[0] throw,
                // so "none found" reaches the catch and returns false with an error logged.
                DataTable ServersTable = SmoApplication.EnumAvailableSqlServers();

                if (ServersTable.Rows[0] != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                SELLARIOLogging.WriteError("SQL Server not available", "SQL Server Services Error");

                return false;
            }
        }
        /// <summary>
        /// get all available sql server
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllAvailableSQLServer()
        {
            List<string> serverList = new List<string>();
            serverList.Clear();

            try
            {
                // false means the search also covers the network, not only the local machine.
                DataTable ServersTable = SmoApplication.EnumAvailableSqlServers(false);

                foreach (DataRow row in ServersTable.Rows)
                {
                    string name = row["Server"].ToString();
                    // Default instances have an empty Instance and yield "HOST"; named ones yield
                    // "HOST\INSTANCE", the form Data Source expects.
                    if (row["Instance"] != null && row["Instance"].ToString().Length > 0) name += "\\" + row["Instance"].ToString();

                    serverList.Add(name);
                }
            }
            catch
            {
                // Returns whatever was collected before the failure, possibly empty but never
                // null.
                SELLARIOLogging.WriteError("Available SQL Servers not found", "SQL Server Services Error");
            }

            return serverList;
        }
        /// <summary>
        /// check connection to a server
        /// </summary>
        /// <param name="server">server name</param>
        /// <returns>true if connection is alive, false is connection perdu</returns>
        public static bool CheckServerConnection(string server)
        {
            try
            {
                // Opens and closes a connection to master with Windows authentication; success
                // means the login works.
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection("Data Source=" + server + ";Initial Catalog=master;Integrated Security=SSPI;");

                try
                {
                    if (con.State != System.Data.ConnectionState.Open)
                    {
                        con.Open();
                    }
                }
                catch (Exception exc)
                {
                    SELLARIOLogging.WriteError("SQL Server Connection could not established", "SQL Server Services Error");
                    SELLARIOException.WriteFileErrorLog(exc.Message);
                    return false;
                }
                finally
                {
                    con.Close();
                }

                return true;
            }
            catch (SELLARIOException exc)
            {
                exc.WriteFileErrorLog();
                return false;
            }
        }
    }
}
