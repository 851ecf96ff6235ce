/*
 * Builds Entity Framework connections to the business database and hands out object contexts over
 * them. Server and Database are static, so one setting is shared by the whole process and is read
 * again by every GetContext call; a change affects only contexts created afterwards. GetContext
 * passes both values to BuildConnectionString, which wraps a SqlClient connection string in an
 * entity connection string that also names the model metadata.
 */
using System.Data.EntityClient;




namespace Quarevel.SELLARIO.v6.Business.Services
{
    public class MBSv6BusinessContext
    {
        private static string _Server = ".\\SQLEXPRESS";

        public static string Server
        {
            get { return _Server; }
            set { _Server = value; }
        }

        private static string _Database = "sellario6business";

        public static string Database
        {
            get { return _Database; }
            set { _Database = value; }
        }

        public static EntityConnection BuildConnectionString(string server, string db)
        {




            string provider = "System.Data.SqlClient";
            string providerString;
            string serverString = server;
            string dbString = db;
            System.Data.SqlClient.SqlConnectionStringBuilder sqlBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            sqlBuilder.DataSource = serverString;
            sqlBuilder.InitialCatalog = dbString;
            sqlBuilder.IntegratedSecurity = true;

            // SQL login replaces Windows authentication only when both the user name and the
            // password are non-empty; if either is missing, the integrated security set above
            // stays in force.
            if (!string.IsNullOrEmpty(Security.Services.GlobalSecurityConfiguration.GetUserName()) && !string.IsNullOrEmpty(Security.Services.GlobalSecurityConfiguration.GetPassword()))
            {
                sqlBuilder.UserID = Security.Services.GlobalSecurityConfiguration.GetUserName();
                sqlBuilder.Password = Security.Services.GlobalSecurityConfiguration.GetPassword();
                sqlBuilder.IntegratedSecurity = false;

            }

            providerString = sqlBuilder.ToString();
            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = provider;
            entityBuilder.ProviderConnectionString = providerString;
            entityBuilder.Metadata = @"res://*/sellario6businessEntities.csdl|
                            res://*/sellario6businessEntities.ssdl|
                            res://*/sellario6businessEntities.msl";

            return new EntityConnection(entityBuilder.ToString());

        }



        internal static sellario6businessEntities GetContext()
        {

            sellario6businessEntities context = new sellario6businessEntities(BuildConnectionString(Server, Database));
            // CommandTimeout is in seconds, so each command run through this context may take up
            // to a minute before it fails.
            context.CommandTimeout = 60;
            return context;


        }




    }
}
