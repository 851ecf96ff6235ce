/*
 * Issues and redeems one-time log-in tokens kept as rows in the security database's log-in table.
 * CreateLogIn checks a user's password hash and inserts a row whose new GUID becomes the token,
 * and AuthenticateUser wraps that token in an object. CheckToken copies the user, mandant and
 * app-config GUIDs out of the row and then removes it through DeleteToken, so a token succeeds
 * only once. Each method opens and disposes its own context and skips its database work when the
 * context is null.
 */
using System;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Threading;
namespace Quarevel.SELLARIO.v6.Security.Services
{
    public class SELLARIOLogIn : SELLARIOBaseObject
    {
        public Guid Token { get; set; }
        /// <summary>
        /// Token is Guid.Empty when the user is unknown, the password is empty or wrong, or no
        /// context could be obtained.
        /// </summary>
        public static SELLARIOLogIn AuthenticateUser(Guid userGuid, string password, Guid mandantGUID, Guid? appConfigGUID = null)
        {
            SELLARIOLogIn logIn = new SELLARIOLogIn();
            logIn.Token = CreateLogIn(userGuid, password, mandantGUID, appConfigGUID);
            return logIn;
        }
        /// <summary>
        /// The arguments go into a SELLARIOLogInAsync because a ParameterizedThreadStart takes a
        /// single object; this method returns as soon as the thread starts and does not wait for
        /// it.
        /// </summary>
        public static void AuthenticateLoggingAsync(Guid userGUID, string password, Guid mandantGUID, Guid applicationGUID, Guid systemGUID)
        {
            SELLARIOLogInAsync logIn = new SELLARIOLogInAsync();
            logIn.userGUID = userGUID;
            logIn.password = password;
            logIn.mandantGUID = mandantGUID;
            logIn.applicationGUID = applicationGUID;
            logIn.systemGUID = systemGUID;
            Thread t = new Thread(new ParameterizedThreadStart(AuthenticateLoggingAsyncDo));
            t.Start(logIn);
        }

        private static void AuthenticateLoggingAsyncDo(object obj)
        {
            // The as-cast yields null for any argument that is not a SELLARIOLogInAsync.
            SELLARIOLogInAsync logIn = obj as SELLARIOLogInAsync;
            if (logIn != null)
            {
            }
        }
        

        public static Guid CreateLogIn(Guid userGuid, string password, Guid mandantGUID, Guid? appConfigGUID = null)
        {
            using (sellario6securityEntities sellarioSecurity = SELLARIOSecurityContext.GetContext())
            {
                if (sellarioSecurity != null)
                {
                    // As the log-on window does: the typed password must hash to the user's stored one.
                    var user = sellarioSecurity.tblUser.Where(query => query.GUID == userGuid).FirstOrDefault();
                    // An unknown user, an empty password and a hash mismatch all return the same
                    // Guid.Empty.
                    if (user == null || string.IsNullOrEmpty(password) || SELLARIOPasswordGenerator.HashPassword(password) != user.Password)
                        return Guid.Empty;
                    // The fresh GUID is both the row key and the token handed back to the caller.
                    var logInId = Guid.NewGuid();
                    var tblLogIn = new tblLogIns
                    {
                        GUID = logInId,
                        LogInDate = DateTime.Now.AddMinutes(1),
                        UserGUID = userGuid,
                        MandantGUID = mandantGUID,
                        AppConfigGUID = appConfigGUID
                    };
                    
                    sellarioSecurity.tblLogIns.AddObject(tblLogIn);
                    sellarioSecurity.SaveChanges();
                    return logInId;
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// On success the three ref values are overwritten with the row's values. When the token is
        /// unknown they keep whatever the caller passed in.
        /// </summary>
        public static bool CheckToken(Guid token, ref Guid userGUID, ref Guid principalGUID,
            ref Guid? appConfigGUID)
        {
            using (sellario6securityEntities sellarioSecurority = SELLARIOSecurityContext.GetContext())
            {
                if (sellarioSecurority != null)
                {
                    var login = sellarioSecurority.tblLogIns.Where(query => query.GUID == token).FirstOrDefault();
                    if (login != null)
                    {
                        userGUID = login.UserGUID;
                        principalGUID = login.MandantGUID;
                        appConfigGUID = login.AppConfigGUID;
                        // DeleteToken removes the row and calls CheckToken again. That inner call
                        // finds nothing and reaches the final DeleteToken, which also finds
                        // nothing and returns false. The inner CheckToken then returns false, and
                        // DeleteToken returns true. That result is ignored here, and this call
                        // still returns true.
                        DeleteToken(token, ref userGUID, ref principalGUID, ref appConfigGUID);
                        return true;
                    }
                }
            }
            // Reached when the context is null or the token has no row. DeleteToken then finds
            // nothing and returns false, which ends the recursion.
            DeleteToken(token, ref userGUID, ref principalGUID, ref appConfigGUID);
            return false;
        }
        private static bool DeleteToken(Guid token, ref Guid userGUID, ref Guid principalGUID,
            ref Guid? appConfigGUID)
        {
            using (sellario6securityEntities sellarioSecurority = SELLARIOSecurityContext.GetContext())
            {
                if (sellarioSecurority != null)
                {
                    var sellarioLogIn = sellarioSecurority.tblLogIns.Where(query => query.GUID == token).FirstOrDefault();
                    if (sellarioLogIn != null)
                    {
                        // The deletion must be saved before the CheckToken call below, or
                        // CheckToken would find the row again and the two methods would recurse
                        // without end.
                        sellarioSecurority.tblLogIns.DeleteObject(sellarioLogIn);
                        sellarioSecurority.SaveChanges();
                        // Returns true only when the follow-up check no longer finds the token.
                        if (!CheckToken(token, ref userGUID, ref principalGUID, ref appConfigGUID))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes a log-in row by GUID without the ref outputs or the follow-up check. A missing
        /// row or a null context does nothing.
        /// </summary>
        internal static void DeleteLogIn(Guid guid)
        {
            using (sellario6securityEntities sellarioSecurity = SELLARIOSecurityContext.GetContext())
            {
                if (sellarioSecurity != null)
                {
                    var sellarioLogIn = sellarioSecurity.tblLogIns.Where(query => query.GUID == guid).FirstOrDefault();
                    if (sellarioLogIn != null)
                    {
                        sellarioSecurity.tblLogIns.DeleteObject(sellarioLogIn);
                        sellarioSecurity.SaveChanges();
                    }
                }
            }
        }
    }

    /// <summary>
    /// A plain bundle of fields that carries the log-in arguments to the worker thread as its
    /// single object parameter.
    /// </summary>
    public class SELLARIOLogInAsync
    {
        public Guid userGUID;
        public string password;
        public Guid mandantGUID;
        public Guid applicationGUID;
        public Guid systemGUID;
    }
}
