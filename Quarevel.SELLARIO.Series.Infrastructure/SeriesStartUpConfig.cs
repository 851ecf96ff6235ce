/*
 * Holds a user name, a password and a server and database name for each of ten stores, with
 * defaults that point every store at the local SQLEXPRESS instance. Save serializes the object to
 * a plain temporary file, encrypts it with DES into the config file and deletes the plain copy.
 * Load reverses this: it decrypts into the same temporary name, patches the text, deserializes and
 * deletes the temporary file. Both use the same fixed file names, and any failure during loading
 * yields a default instance.
 */
using System;
using System.IO;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
	[Serializable]
	public class SeriesStartUpConfig
	{
		#region Const
        
        /// <summary>
        /// Both names are relative, so Save() and Load() resolve them against the current working
        /// directory; Load has no overload that takes a folder.
        /// </summary>
        private static string OriginalFileName = "StartUpConfig.original";
		private static string CryptoFileName = "StartUpConfig.config";

		#endregion

		#region Fields

        /// <summary>
        /// Credentials start empty and are only filled by callers before Save.
        /// </summary>
        private string _UserName = string.Empty;
		private string _Password = string.Empty;

		private string _SecurityServer = ".\\SQLEXPRESS";
		private string _SecurityDB = "sellario6security";
		
		private string _FarmServer = ".\\SQLEXPRESS";
		private string _FarmDB = "sellario6Farm";

		private string _StorageServer = ".\\SQLEXPRESS";
		private string _StorageDB = "sellario6Storage";

		private string _ExtensibleServer = ".\\SQLEXPRESS";
		private string _ExtensibleDB = "sellario6Extensible";

		private string _OrganizerServer = ".\\SQLEXPRESS";
		private string _OrganizerDB = "sellario6Organizer";

		private string _SearchServer = ".\\SQLEXPRESS";
		private string _SearchDB = "sellario6Search";

		private string _ContentServer = ".\\SQLEXPRESS";
		private string _ContentDB = "sellario6Content";

		private string _GlobalizationServer = ".\\SQLEXPRESS";
		private string _GlobalizationDB = "sellario6Globalization";
		
		private string _BusinessServer = ".\\SQLEXPRESS";
		private string _BusinessDB = "sellario6Business";

		private string _ProcessServer = ".\\SQLEXPRESS";
		private string _ProcessDB = "sellario6workflow";

		#endregion
		
		#region Propertys

		public string UserName 
		{
			get {return _UserName; }
			set {_UserName = value; }
		}
		
		public string Password 
		{
			get {return _Password; }
			set {_Password = value; }
		}

		public string SecurityServer 
		{
			get {return _SecurityServer; }
			set {_SecurityServer = value; }
		}
		public string SecurityDB 
		{
			get {return _SecurityDB; }
			set {_SecurityDB = value; }
		}
		
		public string FarmServer 
		{
			get {return _FarmServer; }
			set {_FarmServer = value; }
		}
		public string FarmDB 
		{
			get {return _FarmDB; }
			set {_FarmDB = value; }
		}

		public string StorageServer 
		{
			get {return _StorageServer; }
			set {_StorageServer = value; }
		}
		public string StorageDB 
		{
			get {return _StorageDB; }
			set {_StorageDB = value; }
		}

		public string ExtensibleServer 
		{
			get {return _ExtensibleServer; }
			set {_ExtensibleServer = value; }
		}
		public string ExtensibleDB 
		{
			get {return _ExtensibleDB; }
			set {_ExtensibleDB = value; }
		}

		public string OrganizerServer 
		{
			get {return _OrganizerServer; }
			set {_OrganizerServer = value; }
		}
		public string OrganizerDB 
		{
			get {return _OrganizerDB; }
			set {_OrganizerDB = value; }
		}

		public string SearchServer 
		{
			get {return _SearchServer; }
			set {_SearchServer = value; }
		}
		public string SearchDB 
		{
			get {return _SearchDB; }
			set {_SearchDB = value; }
		}

		public string ContentServer 
		{
			get {return _ContentServer; }
			set {_ContentServer = value; }
		}
		public string ContentDB 
		{
			get {return _ContentDB; }
			set {_ContentDB = value; }
		}

		public string GlobalizationServer 
		{
			get {return _GlobalizationServer; }
			set {_GlobalizationServer = value; }
		}
		public string GlobalizationDB 
		{
			get {return _GlobalizationDB; }
			set {_GlobalizationDB = value; }
		}

		public string BusinessServer 
		{
			get {return _BusinessServer; }
			set {_BusinessServer = value; }
		}
		public string BusinessDB 
		{
			get {return _BusinessDB; }
			set {_BusinessDB = value; }
		}

		public string ProcessServer 
		{
			get {return _ProcessServer; }
			set {_ProcessServer = value; }
		}
		public string ProcessDB 
		{
			get {return _ProcessDB; }
			set {_ProcessDB = value; }
		}

		#endregion
		
		#region Save
		
        //加密保存
        public void Save()
        {
            SELLARIOFileIO.Serialize(this, OriginalFileName);
            SELLARIOFileCryptography.EncrypeFileDES(OriginalFileName, CryptoFileName);
            // Runs only if serializing and encrypting both succeed; an exception from either
            // leaves the plain file on disk and propagates to the caller, since Save catches
            // nothing.
            System.IO.File.Delete(OriginalFileName);
        }
        public void Save(string Path)
        {
            // Ensures a trailing separator before concatenation, e.g. "C:\cfg" becomes "C:\cfg\"
            // and the output is "C:\cfg\StartUpConfig.config"; an empty Path becomes "\", the root
            // of the current drive, and a null Path throws.
            if (!Path.EndsWith("\\"))
            {
                Path += "\\";
            }
            SELLARIOFileIO.Serialize(this, Path + OriginalFileName);
            SELLARIOFileCryptography.EncrypeFileDES(Path + OriginalFileName, Path + CryptoFileName);
            System.IO.File.Delete(Path + OriginalFileName);
        }
		#endregion

        #region Load

        //加载程序的配置数据
        public static SeriesStartUpConfig Load()
        {
            // Every exception in the body is caught below, so Load never throws to its caller and
            // falls back to defaults instead.
            try
            {
                if (System.IO.File.Exists(CryptoFileName))
                {
                    //加密文件如果存在则首先解密
                    SELLARIOFileCryptography.DecryptFileDES(CryptoFileName, OriginalFileName);
                    string sText;
                    // If decryption produced no plain file, the text check is skipped and
                    // DeSerialize is still attempted; an exception from it lands in the catch.
                    if (System.IO.File.Exists(OriginalFileName))
                    {
                        sText = System.IO.File.ReadAllText(OriginalFileName);
                        // For example, text ending in "</SeriesStartUpConfig" gets ">" appended
                        // and is written back, so DeSerialize reads the patched file rather than
                        // the in-memory string.
                        if (!sText.EndsWith(">"))//之前写入错误，这里启动的时候进行矫正
                        {
                            sText += ">";
                            System.IO.File.WriteAllText(OriginalFileName, sText);
                        }
                    }
                    SeriesStartUpConfig oConfig = Quarevel.SELLARIO.General.Infrastructure.SELLARIOFileIO.DeSerialize(typeof(SeriesStartUpConfig), OriginalFileName) as SeriesStartUpConfig;
                    // The decrypted plain copy is removed before returning, so only the encrypted
                    // file stays on disk after a successful load.
                    System.IO.File.Delete(OriginalFileName);
                    // A null result, e.g. when DeSerialize returns an object of another type, is
                    // replaced by a default instance rather than returned.
                    if (oConfig != null)
                    {
                        return oConfig;
                    }
                    else
                    {
                        return new SeriesStartUpConfig();
                    }
                }
                else
                {
                    // No encrypted file yet, as on a first run, gives the field defaults above.
                    return new SeriesStartUpConfig();
                }
            }
            catch (Exception)
            {
                // Best-effort cleanup of the decrypted copy; its own errors are swallowed so the
                // default instance is still returned.
                try { System.IO.File.Delete(OriginalFileName); } catch (Exception) { }
                return new SeriesStartUpConfig();
            }
        }

		#endregion
	}

}
