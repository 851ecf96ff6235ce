using Microsoft.SqlServer.Management.Smo;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    /// <summary>
    /// class contains sql server table methodes
    /// </summary>
    public static class SELLARIOSqlTable
    {
        /// <summary>
        /// creates a table on sql server
        /// </summary>
        /// <param name="server">sql server  name</param>
        /// <param name="db">database name</param>
        /// <param name="table">table name</param>
        /// <returns>returns a server instance</returns>
        public static Table CreateTable(string server, string db, string table)
        {
            try
            {
                Database database = SELLARIOSqlServer.GetServer(server).Databases[db];
                if (database == null)
                    throw new SELLARIOException("Database does not exist.");
                // A null entry means the database has no table of that name.
                Table tbl = database.Tables[table];

                if (tbl == null)
                {
                    // The new table is built on a separate database object fetched through
                    // GetDataBase. A table needs a column to be created: it starts with the GUID
                    // column that the project's tables have; AddColumn adds the others.
                    Table sqlTable = new Table(SELLARIOSqlDatabase.GetDataBase(server, db), table);
                    sqlTable.Columns.Add(new Column(sqlTable, "GUID", DataType.UniqueIdentifier));
                    sqlTable.Create();
                    return sqlTable;
                }
                else
                    throw new SELLARIOException("Database contains a table with the same name.");
            }
            catch (SELLARIOException exc)
            {
                // This also catches the duplicate-name exception thrown above, so a duplicate
                // yields null after logging.
                exc.WriteFileErrorLog();
                return null;
            }
        }

        /// <summary>
        /// get a table from sql server
        /// </summary>
        /// <param name="server">sql server name</param>
        /// <param name="db">database name</param>
        /// <param name="table">sql table name</param>
        /// <returns>sql server instance</returns>
        public static Table GetTable(string server, string db, string table)
        {
            try
            {
                Database database = SELLARIOSqlServer.GetServer(server).Databases[db];
                return database == null ? null : database.Tables[table];
            }
            catch (SELLARIOException exc)
            {
                exc.WriteFileErrorLog();
                return null;
            }
        }

        /// <summary>
        /// set a new column in a table
        /// </summary>
        /// <param name="server">sql server name</param>
        /// <param name="db">database name</param>
        /// <param name="table">sql table name</param>
        /// <param name="column">sql column name</param>
        /// <returns>column instance</returns>
        public static Column AddColumn(string server, string db, string table, string column)
        {
            try
            {
                Database database = SELLARIOSqlServer.GetServer(server).Databases[db];
                Table tbl = database == null ? null : database.Tables[table];
                if (tbl == null)
                    throw new SELLARIOException("Table does not exist.");
                Column col = tbl.Columns[column];

                if (col == null)
                {
                    // Every added column is nvarchar(500). GetTable fetches the table again from a
                    // new server object.
                    Column newCol = new Column(GetTable(server, db, table), column, DataType.NVarChar(500));
                    newCol.Create();
                    return newCol;
                }
                else
                    throw new SELLARIOException("Table contains a column with the same name.");
            }
            catch (SELLARIOException exc)
            {
                // This also catches the duplicate-column exception, so a duplicate yields null
                // after logging.
                exc.WriteFileErrorLog();
                return null;
            }
        }
    }
}
