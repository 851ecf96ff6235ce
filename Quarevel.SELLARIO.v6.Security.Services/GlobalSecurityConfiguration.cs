using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.v5.Infrastructure;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// Process-wide security state: the signed-in mandant and user, the user's direct permissions,
    /// and the SQL login that the service contexts use instead of Windows authentication when both
    /// user name and password are set. Security objects report created, updated and deleted items
    /// through it.
    /// </summary>
    public class GlobalSecurityConfiguration
    {
        private static readonly GlobalSecurityConfiguration _Instance = new GlobalSecurityConfiguration();

        private static string _UserName = string.Empty;
        private static string _Password = string.Empty;

        private SELLARIOPrincipal _CurrentMandant;
        private SELLARIOUser _CurrentUser;
        private List<DTODirectPermission> _DirectUserPermissions = new List<DTODirectPermission>();

        public static GlobalSecurityConfiguration Instance
        {
            get { return _Instance; }
        }

        public SELLARIOPrincipal CurrentMandant
        {
            get { return _CurrentMandant; }
            set { _CurrentMandant = value; }
        }

        /// <summary>
        /// Setting the user also loads the user's direct permissions; no user means none.
        /// </summary>
        public SELLARIOUser CurrentUser
        {
            get { return _CurrentUser; }
            set
            {
                _CurrentUser = value;
                _DirectUserPermissions = value == null ? new List<DTODirectPermission>() : SELLARIOUser.GetDirectPermissionsByUser(value.GUID);
            }
        }

        public List<DTODirectPermission> DirectUserPermissions
        {
            get { return _DirectUserPermissions; }
        }

        public static string GetUserName()
        {
            return _UserName;
        }

        public static void SetUserName(string userName)
        {
            _UserName = userName;
        }

        public static string GetPassword()
        {
            return _Password;
        }

        public static void SetPassword(string password)
        {
            _Password = password;
        }

        public event NewItemEventHandler NewItem;
        public event UpdateItemEventHandler UpdateItem;
        public event DeleteItemEventHandler DeleteItem;

        public void NotifyNewItem(string command, object item, Guid guid)
        {
            if (NewItem != null)
            {
                NewItem(this, new NewItemEventArgs(command, item, guid));
            }
        }

        public void NotifyUpdateItem(string command, object item, Guid guid)
        {
            if (UpdateItem != null)
            {
                UpdateItem(this, new UpdateItemEventArgs(command, item, guid));
            }
        }

        public void NotifyDeleteItem(string command, bool success, Guid guid)
        {
            if (DeleteItem != null)
            {
                DeleteItem(this, new DeleteItemEventArgs(command, success, guid));
            }
        }
    }
}
