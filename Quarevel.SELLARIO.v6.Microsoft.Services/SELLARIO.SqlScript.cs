/*
 * Runs SQL against SQL Server in two ways: through an SMO Database object obtained from
 * SELLARIOSqlDatabase.GetDataBase, or through a plain ADO.NET SqlConnection using Windows
 * authentication. The public runners return false on empty input or when a SELLARIOException is
 * caught, and they log that exception with WriteFileErrorLog. The ADO runners flatten the script
 * to one line, drop space-surrounded GO separators and substitute the database-name placeholder
 * before sending everything as a single command. CreateDataBase builds a CREATE DATABASE statement
 * on master, embedding the name through QuoteIdentifier and EscapeLiteral.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections.Specialized;
using Microsoft.SqlServer.Management.Smo;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    /// <summary>
    /// class to execute a sql script file, string or script object
    /// </summary>
    public static class SELLARIOSqlScript
    {
        /// <summary>
        /// run a sql script in a database
        /// </summary>
        /// <param name="server">server name</param>
        /// <param name="db">database name</param>
        /// <param name="filename">script filename</param>
        /// <returns>true or false</returns>
        public static bool RunSqlScript(string server, string db, FileInfo filename)
        {
            // Only SELLARIOException is caught, so any other exception type thrown while reading
            // or executing reaches the caller instead of turning into false.
            try
            {
                string content = SELLARIOErrorLogging.ReadFile(filename);

                // A file that yields null or empty text returns false without contacting the
                // server, so false covers both an empty file and a logged failure.
                if (!String.IsNullOrEmpty(content))
                {
                    Database database = SELLARIOSqlDatabase.GetDataBase(server, db);
                    // The whole text goes to SMO's ExecuteNonQuery in one call; no GO removal or
                    // placeholder replacement happens on this path, unlike the ADO methods.
                    database.ExecuteNonQuery(content);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (SELLARIOException exc)
            {
                exc.WriteFileErrorLog();
                return false;
            }
        }

        /// <summary>
        /// run a sql script in a database
        /// </summary>
        /// <param name="server">server name</param>
        /// <param name="db">database name</param>
        /// <param name="script">sql script</param>
        /// <returns></returns>
        public static bool RunSqlScript(string server, string db, string script)
        {
            try
            {
                // Null or "" returns false before any database object is requested.
                if (!String.IsNullOrEmpty(script))
                {
                    Database database = SELLARIOSqlDatabase.GetDataBase(server, db);
                    database.ExecuteNonQuery(script);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (SELLARIOException exc)
            {
                exc.WriteFileErrorLog();
                return false;
            }
        }
        /// <summary>
        /// runs a sql script in a database
        /// </summary>
        /// <param name="server">server name</param>
        /// <param name="db">database name</param>
        /// <param name="script">sql script</param>
        public static bool RunADOSqlScript(string server, string db, string script)
        {
            try
            {
                if (!String.IsNullOrEmpty(script))
                {
                    // Connects with the Windows identity of the running process; server and db are
                    // concatenated into the connection string as given.
                    SqlConnection con = new SqlConnection("Data Source=" + server + ";Initial Catalog=" + db + ";Integrated Security=SSPI;");

                    try
                    {
                        // Line breaks and tabs become spaces first, so a GO on its own line ends
                        // up surrounded by spaces for the replacement below. Example: "SELECT
                        // 1\r\nGO\r\nSELECT 2" becomes "SELECT 1  GO  SELECT 2", and removing " GO
                        // " leaves only spaces between the two statements.
                        script = script.Replace("\r", " ");
                        script = script.Replace("\n", " ");
                        script = script.Replace("\t", " ");
                        script = script.Replace(" GO ", " ");
                        // Every ###databasename### in the text is replaced with db, so one script
                        // text can be run against whichever database name is passed in.
                        script = script.Replace("###databasename###", db);
                        SqlCommand cmd = new SqlCommand(script, con);
                        cmd.CommandType = System.Data.CommandType.Text;

                        // A newly constructed SqlConnection is closed, so this branch opens it on
                        // each call.
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }

                        // ExecuteScalar runs the whole batch; its first-row, first-column value is
                        // discarded and only success or failure is reported.
                        cmd.ExecuteScalar();
                        
                        
                    }
                    catch (SELLARIOException exc)
                    {
                        // Failures here are recorded twice: in SELLARIOLogging under "SQL Script
                        // Engine" and in the file error log.
                        SELLARIOLogging.WriteError("ADO SQL Script konnte nicht ausgeführt werden. Message: " + exc.Message, "SQL Script Engine");
                        exc.WriteFileErrorLog();
                        return false;
                    }
                    finally
                    {
                        // Runs on success, after a caught failure and when another exception type
                        // escapes, so the connection is closed on every path.
                        con.Close();
                    }
                    // true means the command completed without a SELLARIOException; it says
                    // nothing about rows affected.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (SELLARIOException exc)
            {
                exc.WriteFileErrorLog();
                return false;
            }
        }

        /// <summary>
        /// runs a sql query in a database
        /// </summary>
        /// <param name="server">server name</param>
        /// <param name="db">database name</param>
        /// <param name="script">sql script</param>
        public static bool RunADOSqlQuery(string server, string db, string script)
        {
            try
            {
                if (!String.IsNullOrEmpty(script))
                {
                    SqlConnection con = new SqlConnection("Data Source=" + server + ";Initial Catalog=" + db + ";Integrated Security=SSPI;");

                    try
                    {
                        script = script.Replace("\r", " ");
                        script = script.Replace("\n", " ");
                        script = script.Replace("\t", " ");
                        script = script.Replace(" GO ", " ");
                        script = script.Replace("###databasename###", db);
                        SqlCommand cmd = new SqlCommand(script, con);
                        cmd.CommandType = System.Data.CommandType.Text;

                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }

                        // Preparation matches RunADOSqlScript; the only difference is
                        // ExecuteNonQuery, whose affected-row count is ignored.
                        cmd.ExecuteNonQuery();


                    }
                    catch (SELLARIOException exc)
                    {
                        // Unlike RunADOSqlScript, a failure here goes only to the file error log,
                        // not to SELLARIOLogging.
                        exc.WriteFileErrorLog();
                        return false;
                    }
                    finally
                    {
                        con.Close();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (SELLARIOException exc)
            {
                exc.WriteFileErrorLog();
                return false;
            }
        }
        /// <summary>
        /// generates a sql script from a database
        /// </summary>
        /// <param name="server">server name</param>
        /// <param name="db">database name</param>
        /// <param name="filename">script filename</param>
        /// <returns></returns>
        private static bool GenerateDataBaseScript(string server, string db, string filename)
        {
            try
            {
                Database database = SELLARIOSqlDatabase.GetDataBase(server, db);
                // SMO's Script returns the database's creation statements as a string collection.
                StringCollection coll = database.Script();

                foreach (string str in coll)
                {
                    // Each statement is passed to the append helper in the order SMO returned
                    // them.
                    SELLARIOErrorLogging.CreateAndAppendSimpleTextFile(filename, str);
                }

                return true;
            }
            catch (SELLARIOException exc)
            {
                exc.WriteFileErrorLog();
                return false;
            }
        }
        /// <summary>
        /// create a database
        /// </summary>
        /// <param name="server">server name</param>
        /// <param name="database">database name</param>
        public static void CreateDataBase(string server, string database)
        {
            // The name is bracket-quoted where it is an identifier and quote-escaped where it sits
            // inside the file path literals. Example: "Sales" gives logical names [Sales_Data] and
            // [Sales_Log] and files SalesData.mdf and SalesLog.ldf; data starts at 2 MB capped at
            // 10 MB, log at 1 MB capped at 5 MB, both growing by 10%.
            string source =
                        "CREATE DATABASE " + QuoteIdentifier(database) + " ON PRIMARY " +
                        "(NAME = " + QuoteIdentifier(database + "_Data") + ", " +
                        "FILENAME = 'C:\\Quarevel\\SELLARIO\\v3\\SES\\Database\\" + EscapeLiteral(database) + "Data.mdf', " +
                        "SIZE = 2MB, MAXSIZE = 10MB, FILEGROWTH = 10%) " +
                        "LOG ON (NAME = " + QuoteIdentifier(database + "_Log") + ", " +
                        "FILENAME = 'C:\\Quarevel\\SELLARIO\\v3\\SES\\Database\\" + EscapeLiteral(database) + "Log.ldf', " +
                        "SIZE = 1MB, " +
                        "MAXSIZE = 5MB, " +
                        "FILEGROWTH = 10%)";
            // Connects to master because the target database does not exist yet.
            SqlConnection con = new SqlConnection("Data Source=" + server + ";Initial Catalog=master;Integrated Security=SSPI;");

            try
            {
                // MessageBox.Show is modal, so each call here waits until the user dismisses the
                // box before the next step runs.
                MessageBox.Show("create command");
                SqlCommand cmd = new SqlCommand(source, con);
                cmd.CommandType = System.Data.CommandType.Text;

                if (con.State != System.Data.ConnectionState.Open)
                {
                    MessageBox.Show("open connection");
                    con.Open();
                }

                // Displays the complete generated statement just before it is executed.
                MessageBox.Show(source);
                cmd.ExecuteNonQuery();
            }
            catch (SELLARIOException exc)
            {
                // The method returns nothing, so callers cannot learn from it whether creation
                // succeeded; a caught SELLARIOException only reaches the file log.
                exc.WriteFileErrorLog();
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// quotes a sql identifier
        /// </summary>
        /// <param name="name">identifier</param>
        /// <returns>quoted identifier</returns>
        private static string QuoteIdentifier(string name)
        {
            // Null becomes "[]"; each "]" is doubled so the name cannot end the bracket early,
            // e.g. "a]b" gives "[a]]b]".
            return "[" + (name ?? String.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// escapes a value for a sql string literal
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>escaped value</returns>
        private static string EscapeLiteral(string value)
        {
            // Doubling single quotes keeps the value inside a '...' literal, e.g. "O'Neil" becomes
            // "O''Neil"; null yields "".
            return (value ?? String.Empty).Replace("'", "''");
        }
    }
}
