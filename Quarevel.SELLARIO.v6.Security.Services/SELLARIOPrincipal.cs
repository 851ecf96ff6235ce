/*
 * Maps rows of the tblMandant table in the security database to SELLARIOPrincipal objects and
 * offers static operations to read, create, insert, update and delete them. Each operation opens
 * its own context from SELLARIOSecurityContext.GetContext, and the write methods reread the row by
 * GUID through GetPrincipal before passing it to the shared GlobalSecurityConfiguration instance
 * as a notification. The mandant key kept in SecScmd is read by fixed character positions: one
 * 12-character slice is checked with SELLARIOSecureHashing, and 4-character slices go to
 * SELLARIOThisHelper.CalculateQuerySumme to get counts. Validate then compares that count with the
 * number of users whose own key matches.
 */
#region -----Using-----
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
#endregion

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// SELLARIO Principal Class for a Mandant
    /// </summary>
    public class SELLARIOPrincipal : SELLARIOBaseObject
    {
        /// <summary>
        /// Captured once, when the type is first used, and shared by every static and instance
        /// method that sends create, update or delete notifications.
        /// </summary>
        private static GlobalSecurityConfiguration config = GlobalSecurityConfiguration.Instance;

        #region -----Properties-----
        private string _Domain;
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        /// <summary>
        /// Holds the mandant key. It is stored in and loaded from the SecScmdVal column, and the
        /// GetKey, GetPW, GetCount and date helpers below slice it by position.
        /// </summary>
        private string _SecScmd;
        public string SecScmd
        {
            get { return _SecScmd; }
            set { _SecScmd = value; }
        }
        /// <summary>
        /// None of the queries in this class fill this property, so principals loaded here leave it
        /// null.
        /// </summary>
        private string _LocalLicenceFileName;
        public string LocalLicenceFileName
        {
            get { return _LocalLicenceFileName; }
            set { _LocalLicenceFileName = value; }
        }
        #endregion

        #region -----Methods------
        /// <summary>
        /// Projects every tblMandant row into a principal. GUID, Title and Description are
        /// base-class members filled from GUID, Name and Description. A null context or any
        /// exception gives an empty list rather than null, so callers such as CreatePrincipal can
        /// count over the result without a null check.
        /// </summary>
        public static List<SELLARIOPrincipal> GetAllPrincipal()
        {
            try
            {
                using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
                {
                    if (security != null)
                    {
                        var query = from mandant in security.tblMandant
                                    select new SELLARIOPrincipal {
                                                                GUID = mandant.GUID,
                                                                Title = mandant.Name,
                                                                Description = mandant.Description,
                                                                Domain = mandant.Domain,
                                                                SecScmd = mandant.SecScmdVal
                                                            };

                        return query.ToList<SELLARIOPrincipal>();
                    }
                }
                return new List<SELLARIOPrincipal>();
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while getting all principals", "Get all Principal");
                return new List<SELLARIOPrincipal>();
            }
         }
        /// <summary>
        /// Name match is done by the database query. If several rows share the name, FirstOrDefault
        /// returns one of them. No match, a null context or an exception all return null.
        /// </summary>
        public static SELLARIOPrincipal GetPrincipalByName(string name)
        {
            try
            {
                using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
                {
                    if (security != null)
                    {
                        var query = from mandant in security.tblMandant where mandant.Name == name
                                    select new SELLARIOPrincipal {
                                                                GUID = mandant.GUID,
                                                                Title = mandant.Name,
                                                                Description = mandant.Description,
                                                                Domain = mandant.Domain,
                                                                SecScmd = mandant.SecScmdVal
                                                            };

                        return query.FirstOrDefault<SELLARIOPrincipal>();
                    }
                }
                SELLARIOLogging.WriteError("Error while getting principal by name.", "Get Principal by Name");
                return null;
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while getting principal by name.", "Get Principal by Name");
                return null;
            }
        }
        /// <summary>
        /// No match or a null context returns null. An exception instead returns the demo principal
        /// from GetDemo. Callers that test for null, like DeletePrincipal, therefore see a non-null
        /// result when the read fails.
        /// </summary>
        public static SELLARIOPrincipal GetPrincipal(Guid guid)
        {
            try
            {
                using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
                {
                    if (security != null)
                    {
                        var query = from mandant in security.tblMandant
                                    where mandant.GUID == guid
                                    select new SELLARIOPrincipal
                                                {
                                                    GUID = mandant.GUID,
                                                    Title = mandant.Name,
                                                    Description = mandant.Description,
                                                    Domain = mandant.Domain,
                                                    SecScmd = mandant.SecScmdVal
                                                };

                        return query.FirstOrDefault<SELLARIOPrincipal>();
                    }
                }
                SELLARIOLogging.WriteError("Error while get principal", "Get Principal");
                return null;
            }
            catch (Exception ex)
            {
                SELLARIOLogging.WriteError("Error while get principal", "Get Principal");
                return GetDemo();
            }
        }
        /// <summary>
        /// Requires a non-null key. Keys shorter than 48 characters must contain at least two
        /// non-empty dash-separated segments, because element [1] is read. Keys of 48 or more
        /// characters have their characters 36 to 47 checked instead, the same slice GetPW uses.
        /// Any failed hash check returns null before the database is touched.
        /// </summary>
        public static SELLARIOPrincipal CreatePrincipal(string name, string description, string domain, string key)
        {
            string chk;
	        if (key.Length < 48)
	        {
		        chk = key.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1].ToString();
		        if (SELLARIOSecureHashing.ValidatePasswordType1(chk) != SELLARIOSecureHashing.GetValidatedString()) { return null; }
	        }
	        else
	        {
		        if (SELLARIOSecureHashing.ValidatePasswordType1(key.Substring(36, 12)) != SELLARIOSecureHashing.GetValidatedString()) { return null; }
	        }

	        //check if maximal count reached
	        int count = GetAllPrincipal().Where(user => user.SecScmd == key).Count();
	        // The number of principals already carrying this exact key must stay below the value
	        // computed from key characters 4 to 7. For example, if that value is 3 and two
	        // principals hold the key, 2 < 3 and creation goes on; with three holders it returns
	        // null. GetAllPrincipal returns an empty list on failure, so the count is then 0.
	        if (!(count < Convert.ToInt32(SELLARIOThisHelper.CalculateQuerySumme(key.Substring(4, 4)))))
	        {
		        return null;
	        }

	        using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
	        {
		        if (security != null)
		        {
			        // If a mandant with this name already exists, nothing is added and control
			        // falls through to the error log and a null return.
			        tblMandant tblmandant = security.tblMandant.Where(query => query.Name == name).FirstOrDefault();

			        Guid guid = Guid.NewGuid();
			        if (tblmandant == null)
			        {
				        tblmandant = new tblMandant { GUID = guid, Name = name, Description = description, Domain = domain, SecScmdVal = key };
				        security.tblMandant.AddObject(tblmandant);
				        security.SaveChanges();

				        // Rereads the saved row so the notification and the return value carry
				        // what the database stored.
				        SELLARIOPrincipal principal = GetPrincipal(guid);

				        //Notify GlobalConfig
				        config.NotifyNewItem("New Principal", principal, guid);

				        return principal;
			        }
		        }
	        }
            SELLARIOLogging.WriteError("Error while creating secure principal", "Creating Secure Principal");
            return null;
        }

        /// <summary>
        /// Inserts a row with the given GUID. Name and Domain are both set to the domain, the
        /// description is empty and the key is a fixed string. The GUID is not checked for
        /// duplicates first.
        /// </summary>
        public static SELLARIOPrincipal CreateLocalPrincipal(Guid guid, string domain)
        {
            using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
            {
                if (security != null)
                {
                    tblMandant tblmandant = new tblMandant { GUID = guid, Name = domain, Description = string.Empty, Domain = domain, SecScmdVal = "<local-principal-key>" };

                    security.tblMandant.AddObject(tblmandant);
                    security.SaveChanges();

                    SELLARIOPrincipal principal = GetPrincipal(guid);
                    config.NotifyNewItem("New Principal", principal, guid);
                    return principal;
                }
                else
                {
                    // This path writes to a file through SELLARIOErrorLogging instead of
                    // SELLARIOLogging. It then returns null below.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("context", "log", "Error: Security Context is null.");             
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps the caller's GUID, title, description and domain, but takes the key from the key
        /// parameter rather than principal.SecScmd. If a row with that GUID already exists, nothing
        /// is written, and the method logs an error and returns null.
        /// </summary>
        public static SELLARIOPrincipal InsertPrincipal(SELLARIOPrincipal principal, string key)
        {
            using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
            {
                if (security != null)
                {
                    //check if principal already exist
                    if (security.tblMandant.Where(query => query.GUID == principal.GUID).FirstOrDefault() == null)
                    {
                        tblMandant tblmandant = new tblMandant { GUID = principal.GUID, Name = principal.Title, Description = principal.Description, Domain = principal.Domain, SecScmdVal = key };

                        security.tblMandant.AddObject(tblmandant);
                        security.SaveChanges();

                        SELLARIOPrincipal _principal = GetPrincipal(principal.GUID);
                        config.NotifyNewItem("Insert Principal", _principal, principal.GUID);
                        return _principal;
                    }
                }
            }
            SELLARIOLogging.WriteError("Error while inserting principal", "Insert Principal");
            return null;
        }

        /// <summary>
        /// Removes dependent data through the owning classes first: references, groups, users,
        /// permission levels, permissions and log-ins. Only then is the mandant row deleted. It
        /// returns true only if a reread by GUID finds nothing afterwards.
        /// </summary>
        public static bool DeletePrincipal(Guid guid)
        {
            using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
            {
                if (security != null)
                {
                    tblMandant tblmandant = security.tblMandant.Where(query => query.GUID == guid).FirstOrDefault();
                    if (tblmandant != null)
                    {
                        #region -----Delete-References-----
                        //References
                        SELLARIOSecurityReference.DeleteItemByMandant(tblmandant.GUID);
                        //Groups
                        foreach (var gup in tblmandant.tblGroup.Select(fup => fup.GUID))
                        {
                            SELLARIOGroup.DeleteItem(gup);
                        }
                        //Users
                        foreach (var gup in tblmandant.tblUser.Select(fup => fup.GUID))
                        {
                            SELLARIOUser.DeleteItem(gup);
                        }
                        //PermissionLevel
                        foreach (var gup in tblmandant.tblPermissionLevel.Select(fup => fup.GUID))
                        {
                            SELLARIOLevel.DeleteItem(gup);
                        }
                        //Permission
                        foreach (var gup in tblmandant.tblPermission.Select(fup => fup.GUID))
                        {
                            SELLARIOPermission.DeleteItem(gup);
                        }
                        //LogIns
                        foreach (var login in tblmandant.tblLogIns)
                        {
                            SELLARIOLogIn.DeleteLogIn(login.GUID);
                        }
                        #endregion
                        // StoreWins reloads the entity's values from the database, overwriting the
                        // in-memory copy after the dependent rows were removed by the other
                        // classes' methods.
                        security.Refresh(RefreshMode.StoreWins, tblmandant);
                        security.DeleteObject(tblmandant);
                        security.SaveChanges();
                        // GetPrincipal returns the demo principal when it throws, so a failed
                        // reread counts as "still present" and the method returns false without
                        // sending a notification.
                        if (GetPrincipal(guid) == null)
                        {
                            //Notify GlobalConfig
                            config.NotifyDeleteItem("Delete Principal", true, guid);
                            return true;
                        }
                    }
                }
            }
            SELLARIOLogging.WriteError("Error while deleting principal", "Deleting Principal");
            return false;
        }

        /// <summary>
        /// Only Name, Description and Domain are copied to the row; the key column is left
        /// unchanged, and UpdateKey is the method that changes it. An unknown GUID or a null
        /// context logs an error and returns null.
        /// </summary>
        public static SELLARIOPrincipal UpdatePrincipal(SELLARIOPrincipal principal)
        {
            using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
            {
                if (security != null)
                {
                    tblMandant tblmandant = security.tblMandant.Where(query => query.GUID == principal.GUID).FirstOrDefault();
                    if (tblmandant != null)
                    {
                        tblmandant.Name = principal.Title;
                        tblmandant.Description = principal.Description;
                        tblmandant.Domain = principal.Domain;
                        security.SaveChanges();

                        SELLARIOPrincipal _principal = GetPrincipal(principal.GUID);

                        //Notify GlobalConfig
                        config.NotifyUpdateItem("Update Principal", _principal, principal.GUID);

                        return _principal;
                    }
                }
            }
            SELLARIOLogging.WriteError("Error while updating principal", "Update Principal");
            return null;
        }
        /// <summary>
        /// Returns XAML for a list item: a grid with three auto rows and two columns. Title appears
        /// bold at size 14 in row 0, column 0, and Description appears in row 1 across both
        /// columns. Both text blocks are trimmed with an ellipsis.
        /// </summary>
        public static string GetListTemplate()
        {
            string tempStr = string.Empty;
            tempStr = "<DataTemplate><Border><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Grid.ColumnSpan='2' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";
            return tempStr;
        }

        /// <summary>
        /// Get Demo Principal
        /// </summary>
        /// <returns>SELLARIOPrincipal</returns>
        public static SELLARIOPrincipal GetDemo()
        {
            // The demo principal has a fixed GUID and no key, so the key helpers below cannot
            // slice its SecScmd.
            return new SELLARIOPrincipal
            {
                GUID = new System.Guid("7ffe1491-7949-4ba1-badb-52406898980d"),
                Title = "Demo Mandant",
                Description = "Demo Mandant Description",
                Domain = "demo.demo"
            };
        }
        /// <summary>
        /// Picks any mandant whose GUID differs from the demo GUID. The query has no ordering, so
        /// the database decides which row comes first. With no other mandant it falls back to
        /// GetDemo. The context is used without a null check.
        /// </summary>
        public static SELLARIOPrincipal GetPrincipalExpress()
        {
            Guid guidOfDemo = SELLARIOPrincipal.GetDemo().GUID; 
            using (sellario6securityEntities security = SELLARIOSecurityContext.GetContext())
            {
                var query = from mandant in security.tblMandant
                            where mandant.GUID != guidOfDemo
                            select new SELLARIOPrincipal
                            {
                                GUID = mandant.GUID,
                                Title = mandant.Name,
                                Description = mandant.Description,
                                Domain = mandant.Domain,
                                SecScmd = mandant.SecScmdVal
                            };

                var principal = query.FirstOrDefault<SELLARIOPrincipal>();
                if (principal == null)
                {
                    return GetDemo();
                }
                else
                {
                    return principal;
                }               
            }           
        }
        #endregion

        #region -----SELLARIOMandantKey-----
        #region -----Extensions-----
        public string GetKey()
        {
            return this.SecScmd;
        }
        /// <summary>
        /// Returns characters 36 to 47 of the key. This is the same slice CreatePrincipal checks
        /// for keys of at least 48 characters, so shorter keys make Substring throw here.
        /// </summary>
        public string GetPW()
        {
            return this.SecScmd.Substring(36, 12);
        }
        /// <summary>
        /// Converts the value computed from key characters 12 to 15. Validate compares this number
        /// with the count of matching users.
        /// </summary>
        public int GetCount()
        {
            return Convert.ToInt32(SELLARIOThisHelper.CalculateQuerySumme(GetKey().Substring(12, 4)));
        }
        /// <summary>
        /// Year comes from key characters 22 to 25 and month from characters 20 and 21, with the
        /// day fixed at 1.
        /// </summary>
        private DateTime GetAccountFromDate()
        {
            return new DateTime(Convert.ToInt32(GetKey().Substring(22, 4)), Convert.ToInt32(GetKey().Substring(20, 2)), 1);
        }
        /// <summary>
        /// Year comes from characters 28 to 31 and month from characters 26 and 27. Day 28 exists
        /// in every month, so only the month and year digits can make the constructor fail.
        /// </summary>
        private DateTime GetAccountToDate()
        {
            return new DateTime(Convert.ToInt32(GetKey().Substring(28, 4)), Convert.ToInt32(GetKey().Substring(26, 2)), 28);
        }
        /// <summary>
        /// Get End Date
        /// </summary>
        /// <returns>DateTime End Date</returns>
        public DateTime GetED()
        {
            return new DateTime(Convert.ToInt32(this.SecScmd.Substring(28, 4)), Convert.ToInt32(this.SecScmd.Substring(26, 2)), 28);
        }
       
        /// <summary>
        /// Returns true only if the password slice passes the hash check and the number of users
        /// whose key equals this key is exactly GetCount. For example, with GetCount 5, five
        /// matching users give true, while four or six give false.
        /// </summary>
        public bool Validate()
        {
            if (SELLARIOSecureHashing.ValidatePasswordType1(GetPW()) == SELLARIOSecureHashing.GetValidatedString())
            {
                List<SELLARIOUser> users = SELLARIOUser.GetAllItems();
                int count = users.Where(user => user.GetKey() == this.GetKey()).Count();
                if (count == this.GetCount())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes the new key to the row with this principal's GUID, rereads the principal and
        /// sends an update notification. It returns the key on success, or an empty string if no
        /// row has this GUID.
        /// </summary>
        public string UpdateKey(string key)
        {
            string returnValue = string.Empty;
            sellario6securityEntities security = SELLARIOSecurityContext.GetContext();
                tblMandant tblmandant = security.tblMandant.Where(query => query.GUID == this.GUID).FirstOrDefault();
                if (tblmandant != null)
                {
                    tblmandant.SecScmdVal = key;
                    security.SaveChanges();
                    SELLARIOPrincipal principal = GetPrincipal(this.GUID);
                    //Notify GlobalConfig
                    config.NotifyUpdateItem("Update Principal", principal, this.GUID);
                    return returnValue = key;
                }
            return returnValue;
        }
        #endregion
        #endregion
    }
}
