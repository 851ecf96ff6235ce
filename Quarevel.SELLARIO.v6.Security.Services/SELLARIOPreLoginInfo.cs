/*
 * Carries two strings, a principal and a user, as a serializable pair with plain get and set
 * properties and no checks.
 */
using System;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// Lets runtime serializers that honor this attribute include both backing fields.
    /// </summary>
    [Serializable]
    public class SELLARIOPreLoginInfo 
    {
        private string _Principal;
       
        public string Principal
        {
            get { return _Principal; }
            set { _Principal = value; }
        }
        private string _User;

        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
    }
}
