/*
 * Builds Entity Framework contexts for the workflow database from a server name and a database
 * name held in static fields. GetContext passes those fields to BuildConnectionString, which makes
 * a SQL Server connection string and wraps it in an entity connection with the model's metadata.
 * GetContext then returns a new context with a longer command timeout.
 */
using System;
using System.Data.Objects;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Workflow.Services
{
    public class SELLARIOWorkflowContext
    {
        /// <summary>
        /// Defaults read by GetContext; the setters change them for every context created
        /// afterwards, on any thread.
        /// </summary>
        static System.String _Server = @".\SQLEXPRESS";
        static System.String _Database = @"sellario6workflow";

        public static String Server
        {
            get { return _Server; }
            set { _Server = value; }
        }

        public static String Database
        {
            get { return _Database; }
            set { _Database = value; }
        }

        public static System.Data.EntityClient.EntityConnection BuildConnectionString(string server, string db)
        {
            String valueProvider = @"System.Data.SqlClient";
            String valueServer = server;
            String valueDB = db;
            System.Data.SqlClient.SqlConnectionStringBuilder sqlBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            sqlBuilder.DataSource = valueServer;
            sqlBuilder.InitialCatalog = valueDB;
            sqlBuilder.IntegratedSecurity = true;

            // A SQL login is used only when GlobalSecurityConfiguration returns both a non-empty
            // user name and a non-empty password; otherwise integrated Windows security stays on.
            if (!string.IsNullOrEmpty(GlobalSecurityConfiguration.GetUserName()))
            {
                if (!string.IsNullOrEmpty(GlobalSecurityConfiguration.GetPassword()))
                {
                    sqlBuilder.UserID = GlobalSecurityConfiguration.GetUserName();
                    sqlBuilder.Password = GlobalSecurityConfiguration.GetPassword();
                    sqlBuilder.IntegratedSecurity = false;
                }
            }
            var sqlConnectionString = sqlBuilder.ToString();

            System.Data.EntityClient.EntityConnectionStringBuilder entityBuilder = new System.Data.EntityClient.EntityConnectionStringBuilder();
            entityBuilder.Provider = valueProvider;
            entityBuilder.ProviderConnectionString = sqlConnectionString;
            // The three resources are the conceptual, storage and mapping parts of the model,
            // looked up in any loaded assembly.
            entityBuilder.Metadata = @"res://*/sellario6workflowEntities.csdl|
                            res://*/sellario6workflowEntities.ssdl|
                            res://*/sellario6workflowEntities.msl";
            var entityConnection = entityBuilder.ToString();
            return new System.Data.EntityClient.EntityConnection(entityConnection);
        }

        public static sellario6workflowEntities GetContext()
        {
            // Each call returns a new context that the caller owns; CommandTimeout is in seconds.
            return new sellario6workflowEntities(BuildConnectionString(_Server, _Database)) { CommandTimeout = 60 };

        }

    }
}
