using System;
using System.Data.EntityClient;
using System.Data.SqlClient;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Builds Entity Framework contexts for the organizer database from two process-wide settings,
    /// which the programs set from the Organizer server and database of the start-up configuration.
    /// </summary>
    public class SELLARIOOrganizerContext
    {
        private static string _Server = @".\SQLEXPRESS";
        private static string _Database = "sellario6organizer";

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
            entityBuilder.Metadata = @"res://*/sellario6organizerEntities.csdl|res://*/sellario6organizerEntities.ssdl|res://*/sellario6organizerEntities.msl";

            return new EntityConnection(entityBuilder.ToString());
        }

        /// <summary>
        /// Each call creates a new context that the caller owns and disposes. A failure is logged
        /// and gives null.
        /// </summary>
        internal static sellario6organizerEntities GetContext()
        {
            try
            {
                sellario6organizerEntities context = new sellario6organizerEntities(BuildConnectionString(Server, Database));
                context.CommandTimeout = 60;
                return context;
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("context", "log", "Error: Organizer Context is null. " + ex.Message);
                return null;
            }
        }
    }
}
