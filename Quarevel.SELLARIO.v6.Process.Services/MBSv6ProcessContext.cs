using System;
using System.Data.EntityClient;
using System.Data.SqlClient;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Process.Services
{
    /// <summary>
    /// Builds Entity Framework contexts for the process database from two process-wide settings,
    /// which the programs set from the Process server and database of the start-up configuration.
    /// </summary>
    public class MBSv6ProcessContext
    {
        private static string _Server = @".\SQLEXPRESS";
        private static string _Database = "sellario6workflow";

        public static string Server
        {
            get { return _Server; }
            set { _Server = value; }
        }

        public static string Database
        {
            get { return _Database; }
            set { _Database = value; }
        }

        /// <summary>
        /// Windows authentication is used unless both a user name and a password are configured.
        /// The connection is returned unopened.
        /// </summary>
        public static EntityConnection BuildConnectionString(string server, string db)
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = server;
            sqlBuilder.InitialCatalog = db;
            sqlBuilder.IntegratedSecurity = true;

            if (!String.IsNullOrEmpty(GlobalSecurityConfiguration.GetUserName()) && !String.IsNullOrEmpty(GlobalSecurityConfiguration.GetPassword()))
            {
                sqlBuilder.UserID = GlobalSecurityConfiguration.GetUserName();
                sqlBuilder.Password = GlobalSecurityConfiguration.GetPassword();
                sqlBuilder.IntegratedSecurity = false;
            }

            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = "System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = sqlBuilder.ToString();
            entityBuilder.Metadata = @"res://*/sellario6processEntities.csdl|res://*/sellario6processEntities.ssdl|res://*/sellario6processEntities.msl";

            return new EntityConnection(entityBuilder.ToString());
        }

        /// <summary>
        /// Each call creates a new context that the caller owns and disposes. A failure is logged
        /// and gives null.
        /// </summary>
        internal static sellario6processEntities GetContext()
        {
            try
            {
                sellario6processEntities context = new sellario6processEntities(BuildConnectionString(Server, Database));
                context.CommandTimeout = 60;
                return context;
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("context", "log", "Error: Process Context is null. " + ex.Message);
                return null;
            }
        }
    }
}
