/*
 * Builds Entity Framework connections for the content database and hands out object contexts over
 * them. Server and Database are static settings shared across the process. GetContext reads them
 * on every call, so a change applies to contexts created afterwards. BuildConnectionString wraps a
 * SQL Server connection string in an entity connection string that also names the provider and the
 * model metadata resources.
 */
using System;
using System.Data.EntityClient;
using System.Data.SqlClient;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    public class SELLARIOContentContext
    {
        /// <summary>
        /// The defaults point at a local SQL Express named instance and the content catalog; the
        /// public setters overwrite these process-wide values.
        /// </summary>
        private static string _Server = @".\SQLEXPRESS";
        private static string _Database = "sellario6content";

        public static string Server
        {
            set { _Server = value; }
            get { return _Server; }
        }

        public static string Database
        {
            set { _Database = value; }
            get { return _Database; }
        }

        /// <summary>
        /// Assembles an entity connection for a MySQL-backed model. The provider invariant name is
        /// MySql.Data.MySqlClient, the inner string is formatted by SqlConnectionStringBuilder with
        /// an explicit user and password, and the metadata names the MySQLAdapterEntities
        /// resources.
        /// </summary>
        private static EntityConnection BuildMySQLConnectionString(
            string server = "localhost",
            string db = "test",
            string user = "root",
            string password = "<password>")
        {
            var entityString = "MySql.Data.MySqlClient";

            var sqlConnectionSb = new SqlConnectionStringBuilder
                                               {
                                                   DataSource = server,
                                                   InitialCatalog = db,
                                                   UserID = user,
                                                   Password = password,
                                                   IntegratedSecurity = false
                                               };

            var sqlConnection = sqlConnectionSb.ToString();

            var entityConnectionSb = new EntityConnectionStringBuilder
                                                   {
                                                       Provider = entityString,
                                                       ProviderConnectionString = sqlConnection,
                                                       Metadata = @"res://*/MySQLAdapterEntities.csdl|
                            res://*/MySQLAdapterEntities.ssdl|
                            res://*/MySQLAdapterEntities.msl"
                                                   };

            return new EntityConnection(entityConnectionSb.ToString());
        }


        public static EntityConnection BuildConnectionString(String server, String db)
        {
            var provider = "System.Data.SqlClient";
            var dataSource = server;
            var initialcatalog = db;

            var sqlConnectionSb = new SqlConnectionStringBuilder
                                      {
                                          DataSource = dataSource,
                                          InitialCatalog = initialcatalog,
                                          IntegratedSecurity = true,
                                      };

            // Windows integrated security is the default. It switches to a SQL login only when
            // both the user name and the password from GlobalSecurityConfiguration are non-empty;
            // if either one is empty, both are ignored.
            if (!string.IsNullOrEmpty(GlobalSecurityConfiguration.GetUserName())
                &&
                !string.IsNullOrEmpty(GlobalSecurityConfiguration.GetPassword()))
            {
                sqlConnectionSb.UserID = GlobalSecurityConfiguration.GetUserName();
                sqlConnectionSb.Password = GlobalSecurityConfiguration.GetPassword();
                sqlConnectionSb.IntegratedSecurity = false;
            }

            var sqlConnection = sqlConnectionSb.ToString();

            var entityConnectionSb = new EntityConnectionStringBuilder
                                         {
                                             Provider = provider,
                                             ProviderConnectionString = sqlConnection,
                                             Metadata = @"res://*/sellario6content.csdl|
                            res://*/sellario6content.ssdl|
                            res://*/sellario6content.msl"
                                         };

            return new EntityConnection(entityConnectionSb.ToString());
        }


        /// <summary>
        /// Each call returns a new context over a new EntityConnection built from the current
        /// Server and Database, with a 60-second command timeout. Disposing it is left to the
        /// caller, as CreateColumnAsync does.
        /// </summary>
        internal static sellario6contentEntities GetContext()
        {
            var context = new sellario6contentEntities(BuildConnectionString(Server, Database))
                              {
                                  CommandTimeout = 60
                              };

            return context;
        }
    }
}
