/*
 * Maps rows of the user table to SELLARIOUser objects and provides static operations that read,
 * create, update and delete users, their images, group memberships and direct permissions. Each
 * data-access method gets a fresh entity context from SELLARIOSecurityContext inside a using
 * block. It materialises its results before that block ends, and returns null, false or an empty
 * list when the context is null or the target row is missing, many of them also logging an error.
 * Successful writes re-read the row through GetItem and report it through a Notify call on the
 * shared GlobalSecurityConfiguration. Instance members cut fixed character ranges out of the
 * stored key in SecScmd, and Validate checks a downloaded, decrypted and deserialized file against
 * those parts, deactivating the user on failure.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Objects;
using System.Windows;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.General.Controls;
using Microsoft.Win32;

namespace Quarevel.SELLARIO.v6.Security.Services
{
	/// <summary>
	/// SecurityService.User
	/// data object instance that represents a row in the table 'tblUser'
	/// </summary>
	public class SELLARIOUser : SELLARIOBaseObject, IUserObject
	{
        /// <summary>
        /// Shared configuration singleton, captured once when the type is initialised. Its
        /// CurrentMandant supplies the GUID that scopes most queries and that every newly created
        /// row receives. Its NotifyNewItem, NotifyUpdateItem and NotifyDeleteItem methods are
        /// called after successful writes. The parameterless GetAllItems returns an empty list when
        /// CurrentMandant is null.
        /// </summary>
        private static GlobalSecurityConfiguration config = GlobalSecurityConfiguration.Instance;

        #region Properties
        /// <summary>
        /// UpdateItem forces this to true for the row whose user name is "sa", whatever value the
        /// caller passes. InsertItem always stores false, and Validate clears it and persists the
        /// change when its checks fail.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="IsFarmAdmin", Storage="IsFarmAdmin", DbType="bit NOT NULL")]
        public bool IsFarmAdmin
        {
            get { return this._IsFarmAdmin; }
            set {this._IsFarmAdmin=value;}
        }
        private bool _IsFarmAdmin;

        /// <summary>
        /// UpdateItem refuses a change when another user of the same mandant already has this
        /// address. The create methods skip creation when any row in the table has it, because
        /// their lookup has no mandant filter.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="EMail", Storage="EMail", DbType="nvarchar(500) NOT NULL")]
        public string EMail
        {
            get { return _EMail; }
            set {
                    _EMail = value;
                }
        }
        private string _EMail;

        [System.Data.Linq.Mapping.ColumnAttribute(Name="Domain", Storage="Domain", DbType="nvarchar(50) NOT NULL")]
        public string Domain
        {
            get { return _Domain; }
            set {
                
                _Domain = value;
            }
        }
        private string _Domain;

        /// <summary>
        /// Maps to the entity's Username column, and the read projections do the renaming.
        /// UpdateItem refuses a name that another user of the same mandant already has, and it
        /// never changes the stored value "sa".
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="UserName", Storage="UserName", DbType="nvarchar(50) NOT NULL")]
        public string UserName
        {
            get { return _UserName; }
            set { 
                
                _UserName = value; 
            }
        }
        private string _UserName;

        /// <summary>
        /// Every write method rebuilds this as LastName + ", " + FirstName, so first name "A" and
        /// last name "B" give "B, A". The name search in GetAllItems(string) runs against it, and
        /// the read projections also copy it into Title.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="FullName", Storage="FullName", DbType="nvarchar(500) NULL")]
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }
        private string _FullName;

        [System.Data.Linq.Mapping.ColumnAttribute(Name="FirstName", Storage="FirstName", DbType="nvarchar(200) NOT NULL")]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        private string _FirstName;

        /// <summary>
        /// Only UpdateItem writes this column, and the create and insert methods leave it unset.
        /// GetItem and GetUserExpress append it as a third part of Description.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="SecondName", Storage="SecondName", DbType="nvarchar(100) NOT NULL")]
        public string SecondName
        {
            get { return _SecondName; }
            set { _SecondName = value; }
        }
        private string _SecondName;

        [System.Data.Linq.Mapping.ColumnAttribute(Name="LastName", Storage="LastName", DbType="nvarchar(200) NOT NULL")]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        private string _LastName;

		/// <summary>
		/// The read projections also copy this value into ParentGUID. The create and insert methods
		/// take it from config.CurrentMandant, never from their arguments.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Name="MandantGUID", Storage="MandantGUID", DbType="uniqueidentifier NOT NULL")]
        public Guid MandantGUID
        {
            get { return this._MandantGUID; }
            set{this._MandantGUID=value;}
        }
        private Guid _MandantGUID;

		/// <summary>
		/// CreateItem and the local-user methods take this from a parameter that defaults to true.
		/// InsertItem always stores true, and Validate sets it to false on failure.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Name="IsActive", Storage="IsActive", DbType="bit NOT NULL")]
        public bool IsActive
        {
            get { return this._IsActive; }
            set{this._IsActive=value;}
        }
        private bool _IsActive;

        /// <summary>
        /// SetPassword stores the result of SELLARIOPasswordGenerator.HashPassword here, not the
        /// text it was given. UpdateItem never writes this column.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="Password", Storage="Password", DbType="nvarchar(500) NULL")]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private string _Password;

        /// <summary>
        /// Private and backed by the entity column SecScmdVal. It holds the key given to
        /// CreateItem, InsertItem or UpdateKey. GetPW, GetCount and the date helpers read fixed
        /// character ranges from it, so a value shorter than a range makes Substring throw. For
        /// example, the date helpers need at least 32 characters because they read characters
        /// 28–31.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="SecScmd", Storage="SecScmd", DbType="nvarchar(500) NOT NULL")]
        private string SecScmd
        {
            get { return _SecScmd; }
            set { _SecScmd = value; }
        }
        private string _SecScmd;

        /// <summary>
        /// Defaults to an empty string so that an instance built in code without this value is not
        /// null. The read projections overwrite it with the column value, which the mapping allows
        /// to be NULL.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="AboutMe", Storage="AboutMe", DbType="nvarchar(2000) NULL")]
        public string AboutMe
        {
            get { return _AboutMe; }
            set { _AboutMe = value; }
        }
        private string _AboutMe = string.Empty;

        /// <summary>
        /// Null means the user sits on no business hierarchy node. GetAllItemsByBusinessHierarchy
        /// matches that case explicitly when it is given a null node.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="BusinessHierarchyGUID", Storage="BusinessHierarchyGUID", DbType="uniqueidentifier NULL")]
        public Guid? BusinessHierarchyGUID
        {
            get { return this._BusinessHierarchyGUID; }
            set { this._BusinessHierarchyGUID = value; }
        }
        private Guid? _BusinessHierarchyGUID = null;

        [System.Data.Linq.Mapping.ColumnAttribute(Name="Position", Storage="Position", DbType="nvarchar(500) NULL")]
        public string Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        private string _Position = string.Empty;
        
        [System.Data.Linq.Mapping.ColumnAttribute(Name="Function", Storage="Function", DbType="nvarchar(500) NULL")]
        public string Function
        {
            get { return _Function; }
            set { _Function = value; }
        }
        private string _Function = string.Empty;

        [System.Data.Linq.Mapping.ColumnAttribute(Name="BusinessAddress", Storage="BusinessAddress", DbType="nvarchar(2000) NULL")]
        public string BusinessAddress
        {
            get { return _BusinessAddress; }
            set { _BusinessAddress = value; }
        }
        private string _BusinessAddress = string.Empty;

        [System.Data.Linq.Mapping.ColumnAttribute(Name="Phone", Storage="Phone", DbType="nvarchar(50) NULL")]
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }
        private string _Phone = string.Empty;

        [System.Data.Linq.Mapping.ColumnAttribute(Name="Mobile", Storage="Mobile", DbType="nvarchar(50) NULL")]
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }
        private string _Mobile = string.Empty;

		/// <summary>
		/// The create and insert methods set this to the current date at midnight plus three years.
		/// AddYears moves 29 February to 28 February when the target year has no leap day.
		/// </summary>
		[System.Data.Linq.Mapping.ColumnAttribute(Name="ExpirationDate", Storage="ExpirationDate", DbType="datetime NULL")]
        public DateTime? ExpirationDate
        {
            get { return this._ExpirationDate; }
            set{ this._ExpirationDate=value;}
        }
        private DateTime? _ExpirationDate;

        /// <summary>
        /// CreateItem and both local-user methods store an empty string here. InsertItem copies the
        /// value from the user object it is given.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="AccountID", Storage="AccountID", DbType="nvarchar(500) NULL")]
        public string AccountID
        {
            get { return this._AccountID; }
            set{this._AccountID=value;}
        }
        private string _AccountID;

        /// <summary>
        /// Not mapped by a column attribute here. Only GetUserImageByUser's projection fills it, so
        /// it stays null on every object that the list and GetItem reads return.
        /// </summary>
        public byte[] UserImage { get { return _UserImage; } set {_UserImage = value; } }
        private byte[] _UserImage;
        /// <summary>
        /// Filled only by GetTitleImageByUser. Every other read leaves it null.
        /// </summary>
        public byte[] TitleImage { get { return _TitleImage; } set {_TitleImage = value; } }
        private byte[] _TitleImage;

        #endregion

        #region Manager

        /// <summary>
        /// Returns every user of the current mandant. The projection is part of the query, so it
        /// runs as SQL, building Description as "Last, First" and setting ParentGUID to the mandant
        /// GUID. The license-count checks in CreateItem, InsertItem and Validate count over this
        /// method's result, so its mandant filter limits those counts too.
        /// </summary>
        public static List<SELLARIOUser> GetAllItems()
        {
            // Without a current mandant there is nothing to scope the query to, so an empty list
            // is returned before any context is opened.
            if (config.CurrentMandant == null) return new List<SELLARIOUser>();

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // ToList runs inside the using block, so the rows are read before the context
                    // is disposed. Returning the unexecuted query would leave it bound to a
                    // disposed context.
                    return context.tblUser
                        .Where(query => query.MandantGUID == config.CurrentMandant.GUID)
                        .Select(query => new SELLARIOUser() //return all Items
                    {
                        GUID = query.GUID,
                        Title = query.FullName,
                        Domain = query.Domain,
                        UserName = query.Username,
                        FullName = query.FullName,
                        FirstName = query.FirstName,
                        SecondName = query.SecondName,
                        LastName = query.LastName,
                        AccountID = query.AccountID,
                        ExpirationDate = query.ExpirationDate,
                        Description = query.LastName + ", " + query.FirstName,
                        IsFarmAdmin = query.IsFarmAdmin,
                        MandantGUID = query.MandantGUID,
                        ParentGUID = query.MandantGUID,
                        EMail = query.EMail,
                        IsActive = query.IsActive,
                        Password = query.Password,
                        SecScmd = query.SecScmdVal,
                        AboutMe = query.AboutMe,
                        BusinessHierarchyGUID = query.BusinessHierarchyGUID,
                        Position = query.Position,
                        Function = query.Function,
                        BusinessAddress = query.BusinessAddress,
                        Phone = query.Phone,
                        Mobile = query.Mobile,
                    }).ToList();
                }

                // Reached only when GetContext returned null.
                return new List<SELLARIOUser>();
            }
        }

        /// <summary>
        /// Case-insensitive substring search on FullName within the current mandant. When nothing
        /// matches, the method falls back to the full mandant list, so the result is empty only
        /// when there is no mandant, no context, or no user in the mandant. For example, "ER"
        /// matches "Baker, Tom" once both sides are lowered; "xyz" matching nobody returns every
        /// user.
        /// </summary>
        public static List<SELLARIOUser> GetAllItems(string name)
        {
            List<SELLARIOUser> resList = new List<SELLARIOUser>();
            IQueryable<SELLARIOUser> userQuery;

            // Returns the empty resList when no mandant is set; no context is opened.
            if (config.CurrentMandant == null) return resList;

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    //Search for named Items
                    userQuery = context.tblUser
                        .Where(query1 => query1.MandantGUID == config.CurrentMandant.GUID && query1.FullName.ToLower().Contains(name.ToLower()))
                        .Select(query => new SELLARIOUser() //return all Items
                    {
                        GUID = query.GUID,
                        Title = query.FullName,
                        Domain = query.Domain,
                        UserName = query.Username,
                        FullName = query.FullName,
                        FirstName = query.FirstName,
                        SecondName = query.SecondName,
                        LastName = query.LastName,
                        AccountID = query.AccountID,
                        ExpirationDate = query.ExpirationDate,
                        Description = query.LastName + ", " + query.FirstName,
                        IsFarmAdmin = query.IsFarmAdmin,
                        MandantGUID = query.MandantGUID,
                        ParentGUID = query.MandantGUID,
                        EMail = query.EMail,
                        IsActive = query.IsActive,
                        Password = query.Password,
                        SecScmd = query.SecScmdVal,
                        AboutMe = query.AboutMe,
                        BusinessHierarchyGUID = query.BusinessHierarchyGUID,
                        Position = query.Position,
                        Function = query.Function,
                        BusinessAddress = query.BusinessAddress,
                        Phone = query.Phone,
                        Mobile = query.Mobile,
                    });

                    // First execution of the filtered query; its count decides whether the
                    // fallback runs.
                    resList = userQuery.ToList();

                    //if Name not found, give back all elements
                    if (resList.Count == 0)
                    {
                        // Same projection as above without the name condition. The query is built
                        // and executed on the same open context.
                        userQuery = context.tblUser
                            .Where(query1 => query1.MandantGUID == config.CurrentMandant.GUID)
                            .Select(query2 => new SELLARIOUser() //return all Items
                        {
                            GUID = query2.GUID,
                            Title = query2.FullName,
                            Domain = query2.Domain,
                            UserName = query2.Username,
                            FullName = query2.FullName,
                            FirstName = query2.FirstName,
                            SecondName = query2.SecondName,
                            LastName = query2.LastName,
                            AccountID = query2.AccountID,
                            ExpirationDate = query2.ExpirationDate,
                            Description = query2.LastName + ", " + query2.FirstName,
                            IsFarmAdmin = query2.IsFarmAdmin,
                            MandantGUID = query2.MandantGUID,
                            ParentGUID = query2.MandantGUID,
                            EMail = query2.EMail,
                            IsActive = query2.IsActive,
                            Password = query2.Password,
                            SecScmd = query2.SecScmdVal,
                            AboutMe = query2.AboutMe,
                            BusinessHierarchyGUID = query2.BusinessHierarchyGUID,
                            Position = query2.Position,
                            Function = query2.Function,
                            BusinessAddress = query2.BusinessAddress,
                            Phone = query2.Phone,
                            Mobile = query2.Mobile,
                        });

                        resList = userQuery.ToList();
                    }
                }
            }

            // Holds the filtered matches, the fallback list, or the empty list created at the
            // start if the context was null.
            return resList;
        }

        /// <summary>
        /// Uses the principalGUID argument instead of config, so it works for any mandant. The
        /// second alternative in the filter handles a null hierarchyGUID explicitly, so that a null
        /// argument selects the users whose BusinessHierarchyGUID is NULL. A non-null argument
        /// selects only users on that node.
        /// </summary>
        public static List<SELLARIOUser> GetAllItemsByBusinessHierarchy(Guid principalGUID, Guid? hierarchyGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<SELLARIOUser> userQuery = context.tblUser
                        .Where(query1 => query1.MandantGUID == principalGUID && (query1.BusinessHierarchyGUID == hierarchyGUID || (hierarchyGUID == null && query1.BusinessHierarchyGUID == null)))
                        .Select(query => new SELLARIOUser() //return all Items
                    {
                        GUID = query.GUID,
                        Title = query.FullName,
                        Domain = query.Domain,
                        UserName = query.Username,
                        FullName = query.FullName,
                        FirstName = query.FirstName,
                        SecondName = query.SecondName,
                        LastName = query.LastName,
                        AccountID = query.AccountID,
                        ExpirationDate = query.ExpirationDate,
                        Description = query.LastName + ", " + query.FirstName,
                        IsFarmAdmin = query.IsFarmAdmin,
                        MandantGUID = query.MandantGUID,
                        ParentGUID = query.MandantGUID,
                        EMail = query.EMail,
                        IsActive = query.IsActive,
                        Password = query.Password,
                        SecScmd = query.SecScmdVal,
                        AboutMe = query.AboutMe,
                        BusinessHierarchyGUID = query.BusinessHierarchyGUID,
                        Position = query.Position,
                        Function = query.Function,
                        BusinessAddress = query.BusinessAddress,
                        Phone = query.Phone,
                        Mobile = query.Mobile,
                    });

                    return userQuery.ToList();
                }

                // Reached only when no context could be obtained.
                return new List<SELLARIOUser>();
            }
        }

        /// <summary>
        /// Looks up the group by GUID and then projects its tblUser navigation collection in
        /// memory. There is no mandant filter, so membership alone decides the result. An unknown
        /// group GUID or a missing context yields an empty list.
        /// </summary>
        public static List<SELLARIOUser> GetAllItems(Guid groupGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // find the group we want the userlist from
                    tblGroup group = context.tblGroup.Where(item => item.GUID.Equals(groupGUID)).FirstOrDefault();

                    // A group GUID that matches no row skips the projection and falls through to
                    // the empty list.
                    if (group != null)
                    {
                        IEnumerable<SELLARIOUser> query = group.tblUser
                            .Select(query1 => new SELLARIOUser() //return all Items
                        {
                            GUID = query1.GUID,
                            Title = query1.FullName,
                            Domain = query1.Domain,
                            UserName = query1.Username,
                            EMail = query1.EMail,
                            FullName = query1.FullName,
                            FirstName = query1.FirstName,
                            SecondName = query1.SecondName,
                            LastName = query1.LastName,
                            AccountID = query1.AccountID,
                            ExpirationDate = query1.ExpirationDate,
                            Description = query1.LastName + ", " + query1.FirstName,
                            IsFarmAdmin = query1.IsFarmAdmin,
                            MandantGUID = query1.MandantGUID,
                            ParentGUID = query1.MandantGUID,
                            IsActive = query1.IsActive,
                            Password = query1.Password,
                            SecScmd = query1.SecScmdVal,
                            AboutMe = query1.AboutMe,
                            BusinessHierarchyGUID = query1.BusinessHierarchyGUID,
                            Position = query1.Position,
                            Function = query1.Function,
                            BusinessAddress = query1.BusinessAddress,
                            Phone = query1.Phone,
                            Mobile = query1.Mobile,
                        });

                        // The collection is enumerated here, while the context is still open.
                        return query.ToList();
                    }
                }
            }

            return new List<SELLARIOUser>();
        }

        /// <summary>
        /// Same projection as GetAllItems without a mandant check: the mandant comes from
        /// SelectedPrincipal.GUID instead of config.CurrentMandant.
        /// </summary>
        public static List<SELLARIOUser> GetAllUsersByPrincipal(SELLARIOPrincipal SelectedPrincipal)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<SELLARIOUser> query;

                    query = context.tblUser
                        .Where(query1 => query1.MandantGUID == SelectedPrincipal.GUID)
                        .Select(query2 => new SELLARIOUser() //return all Items
                    {
                        GUID = query2.GUID,
                        Title = query2.FullName,
                        Domain = query2.Domain,
                        UserName = query2.Username,
                        FullName = query2.FullName,
                        FirstName = query2.FirstName,
                        SecondName = query2.SecondName,
                        LastName = query2.LastName,
                        AccountID = query2.AccountID,
                        ExpirationDate = query2.ExpirationDate,
                        Description = query2.LastName + ", " + query2.FirstName,
                        IsFarmAdmin = query2.IsFarmAdmin,
                        MandantGUID = query2.MandantGUID,
                        ParentGUID = query2.MandantGUID,
                        EMail = query2.EMail,
                        IsActive = query2.IsActive,
                        Password = query2.Password,
                        SecScmd = query2.SecScmdVal,
                        AboutMe = query2.AboutMe,
                        BusinessHierarchyGUID = query2.BusinessHierarchyGUID,
                        Position = query2.Position,
                        Function = query2.Function,
                        BusinessAddress = query2.BusinessAddress,
                        Phone = query2.Phone,
                        Mobile = query2.Mobile,
                    });

                    return query.ToList();
                }
            }

            return new List<SELLARIOUser>();
        }

        /// <summary>
        /// Runs raw SQL that walks user → user-to-group link → group → security reference. It keeps
        /// users whose group is attached to referenceGUID, and it requires the reference, the group
        /// and the user to all belong to principalGUID. The {0} and {1} placeholders are bound as
        /// parameters by ExecuteStoreQuery, and {1} reuses the same parameter three times.
        /// </summary>
        public static List<SELLARIOUser> GetAllUsersByReference(Guid referenceGUID, Guid principalGUID)
        {
            //it is a cross check over all three tabels to avoid an orphaned user
            string cmd =
                " SELECT us.GUID as GUID, " +
                " us.Domain as Domain, " +
                " us.Username as UserName, " +
                " us.FullName as FullName, " +
                " us.FirstName as FirstName, " +
                " us.SecondName as SecondName, " +
                " us.LastName as LastName, " +
                " us.MandantGUID as MandantGUID, " +
                " us.EMail as EMail, " +
                " us.IsFarmAdmin as IsFarmAdmin, " +
                " us.IsActive as IsActive, " +
                " us.[Password] as [Password], " +
                " us.[SecScmdVal] as [SecScmdVal], " +
                " us.[BusinessHierarchyGUID] as [BusinessHierarchyGUID], " +
                " us.[Function] as [Function], " +
                " us.[Position] as [Position], " +
                " us.[Mobile] as [Mobile], " +
                " us.[Phone] as [Phone], " +
                " us.AccountID as AccountID, " +
                " us.ExpirationDate as ExpirationDate, " +
                " us.[BusinessAddress] as [BusinessAddress], " +
                " us.[AboutMe] as [AboutMe] " +
                " FROM [sellario6security].[dbo].tblUser as us " +
                " join [sellario6security].[dbo].tblUser2Group as u2g ON us.GUID = u2g.UserGUID " +
                " join [sellario6security].[dbo].tblGroup as grp ON u2g.UserGroupGUID = grp.GUID " +
                " join [sellario6security].[dbo].tblSecurityReference as secRef ON grp.GUID = secRef.UserGroupGUID " +
                " WHERE secRef.ReferenceGUID = {0} AND " +
                " secRef.MandantGUID = {1} AND " +
                " grp.MandantGUID = {1} AND " +
                " us.MandantGUID = {1} ";

            // Any exception from running or mapping the store query is logged with a fixed message
            // and turned into an empty list. Callers therefore cannot tell a failure from a
            // reference with no users.
            try
            {
                using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
                {
                    if (context != null)
                    {
                        // ExecuteStoreQuery materialises result columns into SELLARIOUser
                        // properties by name. The Select then builds new objects to add Title,
                        // Description and ParentGUID, which are not columns of the statement.
                        IEnumerable<SELLARIOUser> query = context.ExecuteStoreQuery<SELLARIOUser>(cmd, referenceGUID, principalGUID)
                        .Select(query1 => new SELLARIOUser()
                                    { //return all Items
                                        GUID = query1.GUID,
                                        Title = query1.FullName,
                                        Domain = query1.Domain,
                                        UserName = query1.UserName,
                                        FullName = query1.FullName,
                                        FirstName = query1.FirstName,
                                        SecondName = query1.SecondName,
                                        LastName = query1.LastName,
                                        Description = query1.LastName + ", " + query1.FirstName,
                                        IsFarmAdmin = query1.IsFarmAdmin,
                                        MandantGUID = query1.MandantGUID,
                                        ParentGUID = query1.MandantGUID,
                                        EMail = query1.EMail,
                                        IsActive = query1.IsActive,
                                        Password = query1.Password,
                                        SecScmd = query1.SecScmd,
                                        AboutMe = query1.AboutMe,
                                        Position = query1.Position,
                                        Function = query1.Function,
                                        BusinessAddress = query1.BusinessAddress,
                                        AccountID = query1.AccountID,
                                        ExpirationDate = query1.ExpirationDate,
                                    });

                        // A user who is in several groups attached to the same reference comes
                        // back once per join path. Distinct with this comparer collapses those
                        // rows.
                        IEqualityComparer<SELLARIOUser> userCompare = new UserComparer();
                        // ToList runs inside the try and the using block, so errors are caught and
                        // the context is still open while rows are read.
                        return query.Distinct(userCompare).ToList();
                    }
                }
            }
            catch (Exception)
            {
                SELLARIOLogging.WriteError("Error while reading user by reference.", "Read user by Reference");
            }

            return new List<SELLARIOUser>();
        }
                
        /// <summary>
        /// Projects only GUID, Title and the image, so the other columns are not fetched just to
        /// read one blob. It returns the image of the first row with that GUID.
        /// </summary>
        public static byte[] GetUserImageByUser(Guid userGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var userQuery = context.tblUser
                        .Where(query1 => query1.GUID == userGUID)
                        .Select(query => new SELLARIOUser()
                        { //return all Items
                            GUID = query.GUID,
                            Title = query.FullName,
                            UserImage = query.UserImage,
                        });

                    var item = userQuery.FirstOrDefault();

                    return item.UserImage;
                }

                // Logged only when no context could be obtained.
                SELLARIOLogging.WriteError("Error while getting user image.", "Get User Image by guid");
                return null; 
            }
        }

        /// <summary>
        /// Same pattern as GetUserImageByUser, reading the TitleImage column instead.
        /// </summary>
        public static byte[] GetTitleImageByUser(Guid userGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var userQuery = context.tblUser
                        .Where(query1 => query1.GUID == userGUID)
                        .Select(query => new SELLARIOUser()
                        { //return all Items
                            GUID = query.GUID,
                            Title = query.FullName,
                            TitleImage = query.TitleImage,
                        });

                    var item = userQuery.FirstOrDefault();

                    return item.TitleImage;
                }

                SELLARIOLogging.WriteError("Error while getting title image.", "Get Title Image by guid");
                return null;
            }
        }

        /// <summary>
        /// Loads the tracked entity, replaces its image and saves it. The early return skips the
        /// error log, which is written when the context is null or no user has that GUID.
        /// </summary>
        public static void UpdateUserImage(Guid userGUID, Byte[] userImage)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var query = context.tblUser
                        .Where(query1 => query1.GUID == userGUID);

                    tblUser userentity = query.FirstOrDefault();

                    if (userentity != null)
                    {
                        userentity.UserImage = userImage;
                        context.SaveChanges();

                        return;
                    }
                }

                SELLARIOLogging.WriteError("Error while saving user image.", "Save user image");
            }
        }

        /// <summary>
        /// Counterpart of UpdateUserImage for the TitleImage column, with the same success return
        /// and the same logging when the context or the user is missing.
        /// </summary>
        public static void UpdateTitleImage(Guid userGUID, Byte[] titleImage)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var query = context.tblUser
                        .Where(query1 => query1.GUID == userGUID);

                    tblUser userentity = query.FirstOrDefault();

                    if (userentity != null)
                    {
                        userentity.TitleImage = titleImage;
                        context.SaveChanges();

                        return;
                    }
                }
                SELLARIOLogging.WriteError("Error while saving title image.", "Save title image.");
            }
        }

        /// <summary>
        /// Read an item from the security service by guid
        /// </summary>
        /// <param name="guid">guid of the item</param>
        public static SELLARIOUser GetItem(Guid guid)
        {
            // Reference read used by every write method to return and announce the persisted
            // state. Description here has three parts, "Last, First, Second", unlike the list
            // reads. The image columns are not loaded. An unknown GUID yields null from
            // FirstOrDefault without a log entry, and DeleteItem relies on that null to confirm a
            // deletion.
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var userQuery = context.tblUser
                        .Where(query1 => query1.GUID == guid)
                        .Select(query => new SELLARIOUser()
                        { //return all Items
                            GUID = query.GUID,
                            Title = query.FullName,

                            Domain = query.Domain,
                            UserName = query.Username,
                            EMail = query.EMail,
                            FullName = query.FullName,
                            FirstName = query.FirstName,
                            SecondName = query.SecondName,
                            LastName = query.LastName,
                            Description = query.LastName + ", " + query.FirstName + ", " + query.SecondName,
                            IsFarmAdmin = query.IsFarmAdmin,
                            MandantGUID = query.MandantGUID,
                            ParentGUID = query.MandantGUID,
                            IsActive = query.IsActive,
                            Password = query.Password,
                            SecScmd = query.SecScmdVal,
                            AboutMe = query.AboutMe,
                            BusinessHierarchyGUID = query.BusinessHierarchyGUID,
                            Function = query.Function,
                            Position = query.Position,
                            BusinessAddress = query.BusinessAddress,
                            AccountID = query.AccountID,
                            ExpirationDate = query.ExpirationDate,

                        });

                    return userQuery.FirstOrDefault();
                }
            }

            // Reached and logged only when the context was null.
            SELLARIOLogging.WriteError("Error while getting user", "Get User");
            return null;
        }

        /// <summary>
        /// Creates a user only after three gates pass in order: the key check, the per-key user
        /// count, and a free e-mail address. The two key gates return null without logging. A taken
        /// address or a missing context is logged before null is returned.
        /// </summary>
        public static SELLARIOUser CreateItem(string domain, string username, string firstname, string lastname, string email, string key, bool IsFarmAdmin = false, bool IsActive = true)
        {
            #region validating key

            string pw;

            // Keys shorter than 48 characters are split on "-" with empty pieces dropped, and the
            // second piece is checked. For example, "A--B-C" gives ["A","B","C"] and checks "B". A
            // key with fewer than two pieces makes the index throw. Longer keys instead check the
            // 12 characters starting at index 36.
            if (key.Length < 48)
            {
                pw = key.Split(new String[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1].ToString();

                // The extracted part passes only when ValidatePasswordType1 returns exactly the
                // string that GetValidatedString returns.
                if (SELLARIOSecureHashing.ValidatePasswordType1(pw) != SELLARIOSecureHashing.GetValidatedString())
                { 
                    return null;
                }
            }
            else
                if (SELLARIOSecureHashing.ValidatePasswordType1(key.Substring(36, 12)) != SELLARIOSecureHashing.GetValidatedString())
                {
                    return null;
                }

            #endregion

            #region validating count of user

            // The four characters at index 4 go through CalculateQuerySumme and are converted to
            // an int limit. When the current mandant already has that many users storing this
            // exact key, or more, creation stops. With a limit of 5, four existing users let the
            // call continue and five return null. Keys shorter than 8 characters make Substring
            // throw here.
            if (Convert.ToInt32(SELLARIOThisHelper.CalculateQuerySumme(key.Substring(4, 4))) <= GetAllItems().Where(user => user.SecScmd == key).Count())
            {
                return null;
            }

            #endregion

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Create secure user

                if (context != null)
                {
                    // check if the mail is already in use
                    var query = context.tblUser.Where(query1 => query1.EMail.Equals(email));

                    // The e-mail lookup has no mandant filter, so an address used in any mandant
                    // blocks creation and falls through to the log entry and null.
                    tblUser userEntity = query.FirstOrDefault();

                    // The GUID is generated before the existence check, but it is used only when a
                    // new row is inserted.
                    Guid newGUID = Guid.NewGuid(); ;
                    if (userEntity == null)
                    {
                        userEntity = new tblUser();
                        userEntity.GUID = newGUID;

                        userEntity.FullName = lastname + ", " + firstname;
                        userEntity.FirstName = firstname;
                        userEntity.LastName = lastname;

                        userEntity.Username = username;
                        userEntity.Domain = domain;
                        userEntity.EMail = email;

                        userEntity.IsFarmAdmin = IsFarmAdmin;
                        userEntity.IsActive = IsActive;
                        // The new user always belongs to the current mandant, not to one chosen by
                        // the caller.
                        userEntity.MandantGUID = config.CurrentMandant.GUID;

                        userEntity.AccountID = "";
                        userEntity.ExpirationDate = DateTime.Now.Date.AddYears(3);
                        // Storing the key is what makes this user count toward the key's limit in
                        // later CreateItem, InsertItem and Validate calls.
                        userEntity.SecScmdVal = key;

                        context.tblUser.AddObject(userEntity);

                        // SaveChanges writes the insert. The new row is then read back in a
                        // separate context through GetItem.
                        context.SaveChanges();

                        // Re-reading gives the caller and the notification the projected object,
                        // with Title, Description and ParentGUID filled, rather than the raw
                        // entity.
                        SELLARIOUser user = GetItem(newGUID);

                        // notify users about the new user
                        config.NotifyNewItem("New User", user, newGUID);

                        return user;
                    }
                }

                SELLARIOLogging.WriteError("Error while creating secure user", "Create secure user");
                return null;
                #endregion
            }
        }

        /// <summary>
        /// Variant of CreateItem with a caller-supplied GUID and field values. It accepts only the
        /// long key form, so a key shorter than 48 characters makes Substring throw instead of
        /// returning null. Uniqueness is checked on the GUID, not on the e-mail address.
        /// IsFarmAdmin and IsActive are forced to false and true, and SecondName, Password and the
        /// profile fields of the given object are not copied.
        /// </summary>
        public static SELLARIOUser InsertItem(SELLARIOUser user, string key)
        {
            #region validate key

            if (SELLARIOSecureHashing.ValidatePasswordType1(key.Substring(36, 12)) != SELLARIOSecureHashing.GetValidatedString())
            { 
                return null;
            }

            #endregion

            #region validate counter

            // Same count gate as CreateItem: the limit comes from the characters at index 4, and
            // the call stops when that many users of the mandant already store this key.
            if (Convert.ToInt32(SELLARIOThisHelper.CalculateQuerySumme(key.Substring(4, 4))) <= GetAllItems().Where(clr => clr.SecScmd == key).Count())
            {
                return null;
            }

            #endregion

            #region insert user

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // check if the GUID is already in use
                    tblUser userEntity = context.tblUser
                        .Where(query => query.GUID.Equals(user.GUID)).FirstOrDefault();

                    // An existing row with the same GUID skips the insert and leads to the log
                    // entry and null.
                    if (userEntity == null)
                    {
                        userEntity = new tblUser();

                        userEntity.GUID = user.GUID;

                        userEntity.FullName = user.LastName + ", " + user.FirstName;
                        userEntity.FirstName = user.FirstName;
                        userEntity.LastName = user.LastName;

                        userEntity.Username = user.UserName;
                        userEntity.Domain = user.Domain;
                        userEntity.EMail = user.EMail;

                        // Ignores user.IsFarmAdmin and user.IsActive; every inserted user starts
                        // as an active non-admin.
                        userEntity.IsFarmAdmin = false;
                        userEntity.IsActive = true;
                        userEntity.MandantGUID = config.CurrentMandant.GUID;

                        userEntity.SecScmdVal = key;
                        userEntity.AccountID = user.AccountID;
                        userEntity.ExpirationDate = DateTime.Now.Date.AddYears(3);

                        context.tblUser.AddObject(userEntity);

                        context.SaveChanges();

                        // Read back by the caller's GUID, since that is the key the row was stored
                        // under.
                        SELLARIOUser userNew = GetItem(user.GUID);

                        // notify users about the new user
                        config.NotifyNewItem("Insert User", userNew, user.GUID);

                        return userNew;
                    }
                }
            }

            // Reached when the context is null or the GUID is already taken.
            SELLARIOLogging.WriteError("Error while inserting user", "Insert user");
            return null;
            #endregion
        }

        /// <summary>
        /// Creates a user without any key or count check. The only gate is that no row in any
        /// mandant already has the e-mail address.
        /// </summary>
        public static SELLARIOUser CreateLocalUser(string domain, string username, string firstname, string lastname, string email, bool IsFarmAdmin = false, bool IsActive = true)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Create and insert new User

                if (context != null)
                {
                    // check if the mail is already in use
                    tblUser userEntity = context.tblUser
                        .Where(query => query.EMail.Equals(email))
                        .FirstOrDefault();

                    Guid newGUID = Guid.NewGuid();
                    if (userEntity == null)
                    {
                        userEntity = new tblUser();
                        userEntity.GUID = newGUID;

                        userEntity.FullName = lastname + ", " + firstname;
                        userEntity.FirstName = firstname;
                        userEntity.LastName = lastname;

                        userEntity.Username = username;
                        userEntity.Domain = domain;
                        userEntity.EMail = email;

                        userEntity.IsFarmAdmin = IsFarmAdmin;
                        userEntity.IsActive = IsActive;
                        userEntity.MandantGUID = config.CurrentMandant.GUID;

                        // With an empty key, this user never matches a real key in the count
                        // checks. GetPW and the other key helpers would throw on it, because the
                        // split yields no second piece and the Substring ranges lie beyond the
                        // end.
                        userEntity.SecScmdVal = ""; // leave SecScmd empty, not given !
                        userEntity.AccountID = "";
                        userEntity.ExpirationDate = DateTime.Now.Date.AddYears(3);

                        context.tblUser.AddObject(userEntity);

                        context.SaveChanges();

                        SELLARIOUser user = GetItem(newGUID);

                        // notify users about the new user
                        config.NotifyNewItem("New User", user, newGUID);

                        // Same read-back and notification path as CreateItem.
                        return user;
                    }
                }
            }

            SELLARIOLogging.WriteError("Error while creating local user", "Create local user");
            return null;

            #endregion
        }

        /// <summary>
        /// Like CreateLocalUser, but the caller chooses the GUID and the key column receives the
        /// fixed literal below. Every user created here therefore stores the same SecScmd value,
        /// and key comparisons count them as one group. Only the e-mail address is checked for
        /// duplicates, not the GUID.
        /// </summary>
        public static SELLARIOUser InsertLocalUser(Guid guid, string domain, string username, string firstname, string lastname, string email, bool IsFarmAdmin = false, bool IsActive = true)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Create and insert new User

                if (context != null)
                {
                    // check if the mail is already in use
                    tblUser userEntity = context.tblUser
                        .Where(query => query.EMail.Equals(email))
                        .FirstOrDefault();

                    if (userEntity == null)
                    {
                        userEntity = new tblUser();
                        userEntity.GUID = guid;

                        userEntity.FullName = lastname + ", " + firstname;
                        userEntity.FirstName = firstname;
                        userEntity.LastName = lastname;

                        userEntity.Username = username;
                        userEntity.Domain = domain;
                        userEntity.EMail = email;

                        userEntity.IsFarmAdmin = IsFarmAdmin;
                        userEntity.IsActive = IsActive;
                        userEntity.MandantGUID = config.CurrentMandant.GUID;

                        // The same fixed value is stored on every call; no key argument is taken.
                        userEntity.SecScmdVal = "<LICENCE_KEY>";
                        userEntity.AccountID = "";
                        userEntity.ExpirationDate = DateTime.Now.Date.AddYears(3);

                        context.tblUser.AddObject(userEntity);

                        context.SaveChanges();

                        SELLARIOUser user = GetItem(guid);

                        // notify users about the new user
                        config.NotifyNewItem("New User", user, guid);

                        return user;
                    }
                }
            }

            SELLARIOLogging.WriteError("Error while inserting local user", "Insert local user");
            return null;

            #endregion
        }

        /// <summary>
        /// Delete an item from the security service
        /// </summary>
        /// <param name="guid">guid of the item to be deleted</param>
        public static bool DeleteItem(Guid guid)
        {
            // Deletes a user after first removing its logins and group memberships through
            // SELLARIOLogIn.DeleteLogIn and SELLARIOGroup.RemoveGroup4User. Success is confirmed
            // by a fresh GetItem returning null, and only then is the deletion announced and true
            // returned. A missing user, a missing context or a row that can still be read
            // afterwards leads to the log entry and false.
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region delete the user

                if (context != null)
                {
                    var query = context.tblUser
                        .Where(query1 => query1.GUID == guid);

                    tblUser itemEntity = query.FirstOrDefault();

                    if (itemEntity != null)
                    {
                        // first remove the references of this user to all logins
                        foreach (var value in itemEntity.tblLogIns)
                        {
                            // Removes each login of this user, one GUID at a time, through the
                            // login class.
                            SELLARIOLogIn.DeleteLogIn(value.GUID);
                        }

                        // first remove the references of this user to all UserGroups
                        foreach (var value in itemEntity.tblGroup)
                        {
                            // Removes the link between this user and each of its groups through
                            // the group class, passing the group GUID first and the user GUID
                            // second.
                            SELLARIOGroup.RemoveGroup4User(value.GUID, itemEntity.GUID);
                        }

                        // we need to refresh because of implicit many-2-many relation
                        context.Refresh(RefreshMode.StoreWins, itemEntity);  
                        // Refresh with StoreWins must come first: it overwrites the tracked entity
                        // with the database's current values, so the delete works on what the
                        // loops above left in the store and not on the state loaded earlier.
                        context.DeleteObject(itemEntity);

                        context.SaveChanges();

                        // GetItem opens its own context, so this check reads the committed state
                        // rather than this context's cache.
                        if (GetItem(guid) == null)
                        {
                            // notify users about the deleted user
                            config.NotifyDeleteItem("Delete User", true, guid);

                            return true;
                        }
                    }
                }

                SELLARIOLogging.WriteError("Error while deleting user", "Delete user");
                return false;

                #endregion
            }
        }

        /// <summary>
        /// Updates an item in the security service
        /// </summary>
        /// <param name="item">item to be updated</param>
        public static SELLARIOUser UpdateItem(SELLARIOUser item)
        {
            // Writes the editable fields of item onto the stored row. It first rejects an e-mail
            // address or user name that another user of item.MandantGUID already uses: the message
            // goes into GlobalInstance.Instance.ErrorMessage and the unchanged stored user is
            // returned without a log entry. Password, key, mandant and images are never written
            // here. A missing row leads to the log entry and null.
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Store modified values
                if (context != null)
                {
                    var query = context.tblUser
                        .Where(query1 => query1.GUID == item.GUID);

                    // Loaded before the duplicate checks, but it is only tested for null after
                    // them.
                    tblUser userEntity = query.FirstOrDefault();

                    #region Check for valid items
                    {
                        // Check for concurrency with existing user with the same email exists
                        var query2 = context.tblUser.Where(us => us.EMail == item.EMail && us.MandantGUID == item.MandantGUID);

                        // Finds the first user of the same mandant with this e-mail address, which
                        // may be the edited user itself.
                        tblUser user = query2.FirstOrDefault();

                        if (user != null)
                        {
                            // A match with the same GUID is the edited user itself and is allowed
                            // through.
                            if (user.GUID != item.GUID)
                            {
                                GlobalInstance.Instance.ErrorMessage = "A user with this e-mail already exists.";
                                // Returns the stored state so the caller's view can revert. The
                                // ErrorMessage set just before carries the reason.
                                return GetItem(item.GUID);   // do not update the user, break operation
                            }
                        }

                        // Check for concurrency with an existing user with the same username exists
                        var query3 = context.tblUser.Where(us => us.Username == item.UserName && us.MandantGUID == item.MandantGUID);

                        // Same duplicate check for the user name, again limited to
                        // item.MandantGUID.
                        tblUser user2 = query3.FirstOrDefault();

                        if (user2 != null)
                        {
                            // Only a different user with this name blocks the update.
                            if (user2.GUID != item.GUID)
                            {
                                GlobalInstance.Instance.ErrorMessage = "A user with this username already exists.";
                                return GetItem(item.GUID);   // do not update the user, break operation
                            }
                        }
                    }

                    #endregion

                    #region Update user

                    // Check for protected attributes of farmadmin
                    if (userEntity != null && userEntity.Username == "sa")
                    {
                        // This only sets the message; the update below still runs and simply keeps
                        // the old name.
                        if (userEntity.Username != item.UserName)
                        {
                            GlobalInstance.Instance.ErrorMessage = "It is not contractually allowed to alter the name of the 'sa' farm administrator user.";
                        }
                    }


                    if (userEntity != null)
                    {
                        userEntity.Domain = item.Domain;
                        // A stored "sa" stays "sa". For example, an item renamed to "admin" keeps
                        // the user name "sa" while its other fields are still updated.
                        userEntity.Username = (userEntity.Username == "sa" ? "sa" : item.UserName);
                        userEntity.EMail = item.EMail;

                        userEntity.FullName = item.LastName + ", " + item.FirstName;
                        userEntity.FirstName = item.FirstName;
                        userEntity.SecondName = item.SecondName;
                        userEntity.LastName = item.LastName;
                        // Reads the Username assigned two lines above, so the "sa" user is always
                        // saved as farm admin even when item.IsFarmAdmin is false.
                        userEntity.IsFarmAdmin = (userEntity.Username == "sa") || item.IsFarmAdmin;
                        userEntity.IsActive = item.IsActive;

                        //Global Attributes for V6 and V7
                        userEntity.BusinessHierarchyGUID = item.BusinessHierarchyGUID;
                        userEntity.AboutMe = item.AboutMe;
                        userEntity.Position = item.Position;
                        userEntity.Function = item.Function;
                        userEntity.BusinessAddress = item.BusinessAddress;
                        userEntity.Phone = item.Phone;
                        userEntity.Mobile = item.Mobile;
                        userEntity.AccountID = item.AccountID;
                        // The caller's ExpirationDate is written as given, including null. The
                        // three-year default is applied only at creation.
                        userEntity.ExpirationDate = item.ExpirationDate;

                        context.SaveChanges();
                        // Re-read in a new context so the returned object and the notification
                        // show the saved values.
                        SELLARIOUser user = GetItem(item.GUID);

                        // notify users about the new user data
                        config.NotifyUpdateItem("Update User", user, item.GUID);

                        return user;
                    }

                    #endregion
                }

                // Reached when the context is null or no row has item.GUID.
                SELLARIOLogging.WriteError("Error while updating user", "Update user");
                return null;

                #endregion
            }
        }

        /// <summary>
        /// Set new password for user
        /// </summary>
        /// <param name="userGUID">user guid</param>
        /// <param name="password">password</param>
        public static SELLARIOUser SetPassword(Guid userGUID, string password)
        {
            // Replaces the stored password with the output of
            // SELLARIOPasswordGenerator.HashPassword, saves it, and announces the change as an
            // ordinary user update. It returns the re-read user, or null with a log entry when the
            // context or the user is missing.
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Store modified values
                #region Update user

                if (context != null)
                {
                    var query = context.tblUser
                        .Where(query1 => query1.GUID == userGUID);

                    tblUser userEntity = query.FirstOrDefault();

                    if (userEntity != null)
                    {
                        userEntity.Password = SELLARIOPasswordGenerator.HashPassword(password);

                        context.SaveChanges();
                        SELLARIOUser user = GetItem(userGUID);

                        // notify users about the new user data
                        config.NotifyUpdateItem("Update User", user, userGUID);

                        return user;
                    }
                }

                SELLARIOLogging.WriteError("Error while setting password", "Set Password");
                return null;

                #endregion

                #endregion
            }
        }

        /// <summary>
        /// Adds the group to the user's many-to-many group collection and saves. It then confirms
        /// the link by querying the user again in the same context. Because that query runs in the
        /// same context, the already tracked entity comes back and the check reads the collection
        /// that the Add just changed. The user and the group are not required to share a mandant.
        /// </summary>
        public static bool AssignUser2Group(Guid UserGUID, Guid GroupGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Assign operation
                if (context != null)
                {
                    var query = context.tblUser
                    .Where(query1 => query1.GUID == UserGUID);
                    tblUser userEntity = query.FirstOrDefault();

                    if (userEntity != null)
                    {
                        var query2 = context.tblGroup
                        .Where(query3 => query3.GUID == GroupGUID);
                        tblGroup groupEntity = query2.FirstOrDefault();

                        if (groupEntity != null)
                        {
                            // Add the member in the group
                            userEntity.tblGroup.Add(groupEntity);

                            // Store modified values
                            context.SaveChanges();

                            var query4 = context.tblUser
                            .Where(query5 => query5.GUID == UserGUID);
                            tblUser userEntit = query4.FirstOrDefault();
                            if (userEntit != null)
                            {
                                // True only when the re-read user's groups contain GroupGUID.
                                // Every other path ends in the log entry and false.
                                if (userEntit.tblGroup.Where(item => item.GUID == GroupGUID).FirstOrDefault() != null)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                SELLARIOLogging.WriteError("Error while assign user to group", "Assign user to group");
                return false;

                #endregion
            }
        }

        /// <summary>
        /// Stores at most one row per permission value for a user. When the user already has this
        /// permission, nothing is added and the method falls through to the error log, as it does
        /// for a missing user or context.
        /// </summary>
        public static void AssignUserDirectPermission(Guid UserGUID, DirectUserPermission DirectPermission)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Assign operation
                if (context != null)
                {
                    var query = context.tblUser
                    .Where(query1 => query1.GUID == UserGUID);
                    tblUser userEntity = query.FirstOrDefault();

                    if (userEntity != null)
                    {
                        var query2 = userEntity.tblDirectUserPermission
                        .Where(item => item.PermissionID == (int)DirectPermission);

                        tblDirectUserPermission directUserPermissionEntity = query2.FirstOrDefault();

                        if (directUserPermissionEntity == null)
                        {
                            tblDirectUserPermission directTablePermission = new tblDirectUserPermission();
                            directTablePermission.GUID = Guid.NewGuid();
                            directTablePermission.UserGUID = userEntity.GUID;
                            directTablePermission.PermissionID = (int)DirectPermission;
                            // The stored title is the enum member name with underscores turned
                            // into spaces, so a member named A_B is saved as "A B".
                            var title = DirectPermission.ToString().Replace("_", " ");
                            directTablePermission.Permission = title;

                            // Add the permission to the user
                            userEntity.tblDirectUserPermission.Add(directTablePermission);

                            // Store modified values
                            context.SaveChanges();

                            // Returning here is the only path that skips the error log.
                            return;
                        }
                    }
                }

                SELLARIOLogging.WriteError("Error while Assign user direct permission", "Assign direct permission");
                #endregion
            }
        }

        /// <summary>
        /// Deletes the user's row for this permission value. A permission the user does not have is
        /// logged as an error, just like a missing user or context.
        /// </summary>
        public static void RemoveUserDirectPermission(Guid UserGUID, DirectUserPermission DirectPermission)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                #region Remove operation
                if (context != null)
                {
                    var query = context.tblUser
                    .Where(query1 => query1.GUID == UserGUID);
                    tblUser userEntity = query.FirstOrDefault();

                    if (userEntity != null)
                    {
                        var query2 = userEntity.tblDirectUserPermission
                        .Where(item => item.PermissionID == (int)DirectPermission);

                        tblDirectUserPermission directUserPermissionEntity = query2.FirstOrDefault();

                        if (directUserPermissionEntity != null)
                        {
                            context.DeleteObject(directUserPermissionEntity);

                            // Store modified values
                            context.SaveChanges();

                            return;
                        }
                    }
                }

                SELLARIOLogging.WriteError("Error while removing user direct permission", "Remove user direct permission");
                #endregion
            }
        }

        /// <summary>
        /// Maps each stored permission row back to the enum by casting PermissionID. An int that
        /// matches no enum member still casts, and simply carries that number. An unknown user or a
        /// missing context gives an empty list.
        /// </summary>
        public static List<DTODirectPermission> GetDirectPermissionsByUser(Guid UserGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // find the user we want the permission list from
                    tblUser user = context.tblUser.Where(query => query.GUID.Equals(UserGUID)).FirstOrDefault();

                    if (user != null)
                    {
                        // Enumerates the user's permission collection and projects it in memory;
                        // ToList below runs while the context is open.
                        IEnumerable<DTODirectPermission> query = user.tblDirectUserPermission
                        .Select(list => new DTODirectPermission()
                        { //return all Items
                            GUID = list.GUID,
                            UserGUID = list.UserGUID,
                            Permission = (DirectUserPermission)list.PermissionID,
                            Title = list.Permission
                        });

                        return query.ToList();
                    }
                }
            }

            return new List<DTODirectPermission>();
        }
        
        /// <summary>
        /// Return the datatemplate for the item list control
        /// </summary>
        public static string GetListTemplate()
        {
            // Builds a WPF DataTemplate as a XAML string: full name in bold at the top left, user
            // name at the top right, and the e-mail address across both columns in the second row.
            // The bindings name properties of this class by string, so renaming FullName, UserName
            // or EMail breaks them with no compile error.
            string value = string.Empty;

            value =
                "<DataTemplate>" +
                "   <Border>" +
                "      <Grid>" +
                "         <Grid.RowDefinitions>" +
                "            <RowDefinition Height='Auto'/>" +
                "            <RowDefinition Height='Auto'/>" +
                "            <RowDefinition Height='Auto'/>" +
                "         </Grid.RowDefinitions>" +
                "         <Grid.ColumnDefinitions>" +
                "            <ColumnDefinition Width='*'/>" +
                "            <ColumnDefinition Width='Auto'/>" +
                "         </Grid.ColumnDefinitions>" +                            
                /*col/row*/ "         <TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding FullName}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                /*col/row*/ "         <TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding UserName}' Margin='3' TextTrimming='CharacterEllipsis' VerticalAlignment='Bottom' />" +
                /*col/row*/ "         <TextBlock Grid.Column='0' Grid.Row='1' Grid.ColumnSpan='2' Text='{Binding EMail}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "      </Grid>" +
                "   </Border>" +
                "</DataTemplate>";

            return value;
        }

        /// <summary>
        /// Return the demo user if SecurityDB has not been migrated yet
        /// </summary>
        public static SELLARIOUser GetDemo()
        {
            // Builds an in-memory demo user with a fixed GUID and mandant GUID; it is never
            // written to the database. GetUserExpress uses its GUID both to skip a stored demo row
            // and as its fallback result.
            return new SELLARIOUser()
            {
                GUID = new Guid("0206eb39-da06-4e3a-a538-5bac80a63360"),
                Title = "Demo User",
                Description = "Demo User Description",
                Domain = "demo.demo",
                EMail = "demo@demo.demo",
                FirstName = "Demo",
                FullName = "Demo.Demo",
                LastName = "Demo",
                MandantGUID = new Guid("7ffe1491-7949-4ba1-badb-52406898980d"),
                UserName = "Demo.Demo",
            };
        }

        public static SELLARIOUser GetUserExpress()
        {
            // Returns the first user of the current mandant whose GUID differs from the demo
            // user's, or the demo user itself when no other row exists. The query has no ordering,
            // so which user is "first" depends on the order the database returns. It returns null
            // only when no context could be obtained.
            Guid demoGUID = GetDemo().GUID;

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var userQuery = context.tblUser
                           .Where(query2 => query2.MandantGUID == config.CurrentMandant.GUID && query2.GUID != demoGUID)
                           .Select(query => new SELLARIOUser() //return all Items
                            {
                                GUID = query.GUID,
                                Title = query.FullName,
                                Domain = query.Domain,
                                UserName = query.Username,
                                FullName = query.FullName,
                                FirstName = query.FirstName,
                                SecondName = query.SecondName,
                                LastName = query.LastName,
                                Description = query.LastName + ", " + query.FirstName + ", " + query.SecondName,
                                IsFarmAdmin = query.IsFarmAdmin,
                                MandantGUID = query.MandantGUID,
                                EMail = query.EMail
                            });

                    SELLARIOUser rootUser = userQuery.FirstOrDefault();

                    // An empty result maps to the demo object rather than null, so callers with a
                    // context always get a user.
                    return rootUser == null ? GetDemo() : rootUser;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the stored key unchanged. The other helpers read it through this method, except
        /// GetPW, which reads SecScmd directly.
        /// </summary>
        public string GetKey()
        {
            return SecScmd;
        }

        /// <summary>
        /// Same extraction rule as CreateItem: for keys under 48 characters, the second
        /// "-"-separated piece, so "X-Y-Z" gives "Y"; otherwise the 12 characters from index 36.
        /// </summary>
        public string GetPW()
        {
            if (SecScmd.Length < 48)
            {
                return SecScmd.Split(new String[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1].ToString();
            }
            return SecScmd.Substring(36, 12);
        }

        /// <summary>
        /// Runs the four characters at index 12 through CalculateQuerySumme and converts the result
        /// to an int. Validate requires the number of mandant users storing this key to equal this
        /// value exactly.
        /// </summary>
        public int GetCount()
        {
            return Convert.ToInt32(SELLARIOThisHelper.CalculateQuerySumme(GetKey().Substring(12, 4)));
        }

        /// <summary>
        /// Builds the first day of a month: month from characters 20–21 and year from characters
        /// 22–25. For example, "07" as the month gives July with day 1. Non-digit characters make
        /// Convert.ToInt32 throw, and a month outside 1–12 makes the DateTime constructor throw.
        /// </summary>
        private DateTime GetAccountFromDate()
        {
            return new DateTime(Convert.ToInt32(GetKey().Substring(22, 4)), Convert.ToInt32(GetKey().Substring(20, 2)), 1);
        }

        /// <summary>
        /// Month from characters 26–27 and year from characters 28–31, with the day fixed at 28.
        /// The range therefore ends on the 28th even in months with more days.
        /// </summary>
        private DateTime GetAccountToDate()
        {
            return new DateTime(Convert.ToInt32(GetKey().Substring(28, 4)), Convert.ToInt32(GetKey().Substring(26, 2)), 28);
        }

        /// <summary>
        /// Same computation as GetAccountToDate, exposed publicly.
        /// </summary>
        public DateTime GetED()
        {
            return new DateTime(Convert.ToInt32(GetKey().Substring(28, 4)), Convert.ToInt32(GetKey().Substring(26, 2)), 28);
        }

        /// <summary>
        /// Checks this user's key against a licence file and deactivates the user when the checks
        /// fail. It first tries two download locations in turn, saving the result under the key
        /// name with an .rxml extension, then decrypts it to .hxml. A failed download or decryption
        /// returns false without deactivating the user.
        /// </summary>
        public bool Validate()
        {
            if (!SELLARIOFileIO.DonwloadFile("http://licence-server.example/beta_std_2011/" + GetKey(), GetKey() + ".rxml", "<DOWNLOAD_USER>", "<DOWNLOAD_PASSWORD>"))
                if (!SELLARIOFileIO.DonwloadFile("http://licence-server.example/" + GetKey(), GetKey() + ".rxml", "<DOWNLOAD_USER>", "<DOWNLOAD_PASSWORD>"))
                {
                    // Reached only when both download attempts failed.
                    return false;   // no licence file could be fetched
                }

            if (!SELLARIOFileCryptography.DecryptFileDES(GetKey() + ".rxml", GetKey() + ".hxml"))
            {
                return false;   // decrypting failed
            }

            // Reads the decrypted file by a relative name, which resolves against the process's
            // current directory.
            string datastring = System.IO.File.ReadAllText(GetKey() + ".hxml");

            // Makes sure the text ends with a closing ">" before it is written out again and
            // deserialized.
            if (!datastring.EndsWith(">"))
            {
                datastring = datastring + ">";
            }

            // Writes the text into the execution path, which is where the next line deserializes
            // it from, and which may differ from the current directory used above.
            SELLARIOFileIO.CreateFile(datastring, SELLARIOFileIO.GetExecutionPath(), GetKey(), "hxml");
            SELLARIOLicenceFile dataFile = SELLARIOFileIO.DeSerialize(typeof(SELLARIOLicenceFile), SELLARIOFileIO.GetExecutionPath() + "\\" + GetKey() + ".hxml") as SELLARIOLicenceFile;

            // Concatenates ten fields of the licence file in this fixed order. Reordering them
            // changes the string and its hash, and the comparison below fails.
            string datastring2 = dataFile.CeBcD + dataFile.TeWoP + dataFile.CgHeB + dataFile.CuZtChE + dataFile.CsErG + dataFile.YuFrM + dataFile.YHeTo + dataFile.CtVbA + dataFile.PwOpUeR + dataFile.CvDsC;

            // The same SHA2 hashing object hashes both sides, so the comparison is between like
            // values.
            SELLARIOSecureHashing hash = new SELLARIOSecureHashing(SELLARIOHashType.SHA2);
            if (hash.Hash(datastring2) == hash.Hash(SecScmd))
            {
                // The password part of the key must pass the same check as at creation.
                if (SELLARIOSecureHashing.ValidatePasswordType1(GetPW()) == SELLARIOSecureHashing.GetValidatedString())
                {
                    // Counts users of the current mandant storing this key. It must equal GetCount
                    // exactly, so both fewer and more users fail, and today's date must also fall
                    // between the from and to dates, both inclusive.
                    int count = GetAllItems().Where(user => user.GetKey() == GetKey()).Count();
                    if (count == GetCount())
                        if (GetAccountToDate() >= DateTime.Now.Date && GetAccountFromDate() <= DateTime.Now.Date)
                            return true;
                }
            }

            // admin access failed ?
            IsActive = false;
            // Any failed check after decryption clears both flags on this instance. UpdateItem
            // then persists them through the normal update path, including its duplicate checks
            // and notification.
            IsFarmAdmin = false;
            UpdateItem(this);

            return false;
        }

        /// <summary>
        /// Asks Windows whether the process's identity is in the built-in Administrators role.
        /// Under User Account Control, a non-elevated process of an administrator account usually
        /// gets false.
        /// </summary>
        public static bool IsCurrentWindowsUserAdmin()
        {
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());

            bool isAdmin = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);

            return isAdmin;
        }

        /// <summary>
        /// Writes the given key to this user's row without validating it, saves, and announces the
        /// change. It returns the key on success, or an empty string when no row has this GUID.
        /// </summary>
        public string UpdateKey(string key)
        {
            string newKey = string.Empty;
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                var query = context.tblUser
                        .Where(query1 => query1.GUID == this.GUID);

                tblUser userEntity = query.FirstOrDefault();

                if (userEntity != null)
                {
                    userEntity.SecScmdVal = key;

                    context.SaveChanges();
                    // base.GUID is the same inherited GUID that the query above matched through
                    // this.GUID.
                    SELLARIOUser user = GetItem(base.GUID);

                    // notify users about the new user data
                    config.NotifyUpdateItem("Update User", user, base.GUID);

                    newKey = key;
                    return newKey;
                }

                return newKey;
            }
        }

        public string LocalLicenceFileName { get { return _localLicenceFileName; } set { _localLicenceFileName = value; } }
        private string _localLicenceFileName = string.Empty;

        #endregion
    }
}
