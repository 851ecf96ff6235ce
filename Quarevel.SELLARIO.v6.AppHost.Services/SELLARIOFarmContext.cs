using System;
using System.Data.EntityClient;
using System.Data.SqlClient;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Opens the farm database (applications, configurations, modules, forms, columns,
    /// deployments) of the SELLARIO app host.
    /// </summary>
    public class SELLARIOFarmContext
    {
        #region Private Fields
        /// <summary>
        /// Shared by every caller: setting Server or Database changes the store of every later
        /// GetContext call.
        /// </summary>
        private static string _Server = @".\SQLEXPRESS";
        private static string _Database = "sellario6farm";
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the server: default is @".\SQLEXPRESS";
        /// </summary>
        public static string Server
        {
            get { return SELLARIOFarmContext._Server; }
            set { SELLARIOFarmContext._Server = value; }
        }

        /// <summary>
        /// Gets or sets the database: default is "sellario6farm";
        /// </summary>
        public static string Database
        {
            get { return SELLARIOFarmContext._Database; }
            set { SELLARIOFarmContext._Database = value; }
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// Builds an unopened entity connection to the given server and database. Windows login
        /// is used unless both a user name and a password are configured.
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
            entityBuilder.Metadata = @"res://*/sellario6farmEntities.csdl|res://*/sellario6farmEntities.ssdl|res://*/sellario6farmEntities.msl";

            return new EntityConnection(entityBuilder.ToString());
        }

        /// <summary>
        /// Returns a new context that the caller owns and disposes, or null (logged) when it
        /// cannot be built.
        /// </summary>
        internal static sellario6farmEntities GetContext()
        {
            try
            {
                sellario6farmEntities context = new sellario6farmEntities(SELLARIOFarmContext.BuildConnectionString(SELLARIOFarmContext.Server, SELLARIOFarmContext.Database));
                context.CommandTimeout = 30;
                return context;
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("context", "log", "Error: Farm Context is null.");
                SELLARIOException.WriteFileErrorLog("Context was: 'NULL' - " + ex.Message);
                return null;
            }
        }
        #endregion
    }
}
