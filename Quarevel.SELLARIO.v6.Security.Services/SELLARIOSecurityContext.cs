using System;
using System.Linq;
using System.Data.EntityClient;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Data.SqlClient;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// This SELLARIOSecurityContext instanziates all functions and collections
    /// that are needed for security aspects at SELLARIO applications.
    /// 
    /// This class ist part of SELLARIO.SecurityServices.DLL
    /// </summary>
    public class SELLARIOSecurityContext
    {

        #region Private Fields
        /// <summary>
        /// These static defaults are shared by every caller, so setting Server or Database changes
        /// the store used by every later GetContext call.
        /// </summary>
        private static string _Server = @".\SQLEXPRESS";
        private static string _Database = "sellario6security";
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the server: default is @".\SQLEXPRESS";
        /// </summary>
        public static string Server
        {
            get { return SELLARIOSecurityContext._Server; }
            set { SELLARIOSecurityContext._Server = value; }
        }

        /// <summary>
        /// Gets or sets the database: default is "sellario6security";
        /// </summary>
        public static string Database
        {
            get { return SELLARIOSecurityContext._Database; }
            set { SELLARIOSecurityContext._Database = value; }
        }
        #endregion


        #region Static Functions

        /// <summary>
        /// Constructs the connection string.
        /// </summary>
        /// <returns></returns>
        public static EntityConnection BuildConnectionString(string server, string db)
        {

            string providerName = "System.Data.SqlClient";
            string serverName = server;
            string databaseName = db;


            // Initialize the connection string builder for the underlying provider.
            SqlConnectionStringBuilder sqlBuilder =
                new SqlConnectionStringBuilder();

            // Set the properties for the data source.
            sqlBuilder.DataSource = serverName;
            sqlBuilder.InitialCatalog = databaseName;
            
            // Set these values explicitly.
            sqlBuilder.IntegratedSecurity = true;


            // if security configurations Password and Username are available
            // they will be used for sql server authentification. By default
            // the sql connection gets done by integrated securtiy.
            if (!String.IsNullOrEmpty(GlobalSecurityConfiguration.GetUserName()) && !String.IsNullOrEmpty(GlobalSecurityConfiguration.GetPassword()))
            {
                sqlBuilder.UserID = GlobalSecurityConfiguration.GetUserName();
                sqlBuilder.Password = GlobalSecurityConfiguration.GetPassword();
                // Integrated security must be switched off here, or SqlClient would ignore the
                // user ID and password. The login is used only when both user name and password
                // are non-empty; otherwise the Windows login stays in effect.
                sqlBuilder.IntegratedSecurity = false;
            }


            // Build the SqlConnection connection string.
            string providerString = sqlBuilder.ToString();


            // Initialize the EntityConnectionStringBuilder.
            EntityConnectionStringBuilder entityBuilder =
                new EntityConnectionStringBuilder();

            //Set the provider name.
            entityBuilder.Provider = providerName;

            // Set the provider-specific connection string.
            entityBuilder.ProviderConnectionString = providerString;

            // Set the Metadata location to the embedded resources.
            entityBuilder.Metadata = @"res://*/sellario6securityEntities.csdl|res://*/sellario6securityEntities.ssdl|res://*/sellario6securityEntities.msl";


            // Despite its name this returns an unopened EntityConnection, not a string. The
            // metadata names must match the embedded model resources or the context cannot load
            // its mapping.
            return new EntityConnection(entityBuilder.ToString());
        }

        internal static sellario6securityEntities GetContext()
        {
            try
            {
                // Every command on this context times out after 30 seconds.
                return new sellario6securityEntities(SELLARIOSecurityContext.BuildConnectionString(SELLARIOSecurityContext.Server, SELLARIOSecurityContext.Database)) { CommandTimeout = 30 };
            }
            catch (Exception ex)
            {
                // Failure is logged to two files and null is returned instead of an exception, so
                // every caller must check for null.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("context", "log", "Error: Security Context is null.");
                SELLARIOException.WriteFileErrorLog("Context was: 'NULL' - " + ex.Message);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// This method prepares a predefined demo user inside the database sellario6security. 
        /// This functions exists for promote SELLARIO6 to other programmers. SELLARIO6 can be used after
        /// including SELLARIO6-Security-DLL without initializing a SELLARIO6 security instance.
        /// Next to it this functions insert a demo principal to Security Database.
        /// </summary>
        public static void prepareDemo(string key)
        {
            // The demo principal is inserted only when its GUID is not found, so repeated calls do
            // not add duplicates.
            SELLARIOPrincipal principal = SELLARIOPrincipal.GetPrincipal(SELLARIOPrincipal.GetDemo().GUID);

            //
            // - Demo Principal preparation
            //
            if (principal == null)
            {
                principal = SELLARIOPrincipal.InsertPrincipal(SELLARIOPrincipal.GetDemo(), key);
            }


            // If the insert returned null, the current mandant keeps its previous value.
            if (principal != null)
            {
                GlobalSecurityConfiguration.Instance.CurrentMandant = principal;
            }

            //
            // - Demo User preparation
            //
            SELLARIOUser user = SELLARIOUser.GetItem(SELLARIOUser.GetDemo().GUID);

            if (user == null)
            {
                user = SELLARIOUser.InsertItem(SELLARIOUser.GetDemo(), key);
            }

            if (user != null)
            {
                // UpdateItem runs whether the demo user was just found or just inserted.
                SELLARIOUser.UpdateItem(user);
                GlobalSecurityConfiguration.Instance.CurrentUser = user;
            }

          
        }


        /// <summary>
        /// This Method clears clear all User rows and the demo principal and 
        /// assignment from the current database. This functions should be used 
        /// after dome done and demo data are not needed anymore.
        /// </summary>
        public static void postumeDemo()
        {
            // Every user returned by GetAllItems is deleted, not only the demo user; only the
            // principal deletion is limited to the demo GUID.
            foreach (SELLARIOUser user in SELLARIOUser.GetAllItems())
            {
                SELLARIOUser.DeleteItem(user.GUID);
            }

            SELLARIOPrincipal.DeletePrincipal(SELLARIOPrincipal.GetDemo().GUID);
            // Clearing these afterwards keeps the global configuration from pointing at deleted
            // rows.
            GlobalSecurityConfiguration.Instance.CurrentUser = null;
            GlobalSecurityConfiguration.Instance.CurrentMandant = null;
        }





    }


}
