using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Storage.Services
{
    /// <summary>
    /// A stored file of a principal (MandantGUID) that belongs to an item or user
    /// (ReferenceGUID) and is of one kind (Filter, for example "Image" or "Document"). Lists are
    /// loaded without the content; GetItemWithFileArray loads it into ByteArray. The static
    /// members load and store it through tblFile.
    /// </summary>
    [Serializable]
    public class SELLARIOFile : SELLARIOBaseObject, IPrincipal
    {
        #region Properties
        private Guid _MandantGUID;
        public Guid MandantGUID { get { return _MandantGUID; } set { _MandantGUID = value; } }

        private Guid _ReferenceGUID;
        public Guid ReferenceGUID { get { return _ReferenceGUID; } set { _ReferenceGUID = value; } }

        private Guid _UserGUID;
        public Guid UserGUID { get { return _UserGUID; } set { _UserGUID = value; } }

        private string _FileName = string.Empty;
        public string FileName { get { return _FileName; } set { _FileName = value; } }

        private string _FileExtension = string.Empty;
        public string FileExtension { get { return _FileExtension; } set { _FileExtension = value; } }

        /// <summary>
        /// The MIME type of the file, for example "image/png".
        /// </summary>
        private string _FileType = string.Empty;
        public string FileType { get { return _FileType; } set { _FileType = value; } }

        private string _Filter = string.Empty;
        public string Filter { get { return _Filter; } set { _Filter = value; } }

        private string _OriginalFullFileName = string.Empty;
        public string OriginalFullFileName { get { return _OriginalFullFileName; } set { _OriginalFullFileName = value; } }

        private byte[] _ByteArray;
        public byte[] ByteArray { get { return _ByteArray; } set { _ByteArray = value; } }

        private string _Prop1, _Prop2, _Prop3, _Prop4, _Prop5, _Prop6;
        public string Prop1 { get { return _Prop1; } set { _Prop1 = value; } }
        public string Prop2 { get { return _Prop2; } set { _Prop2 = value; } }
        public string Prop3 { get { return _Prop3; } set { _Prop3 = value; } }
        public string Prop4 { get { return _Prop4; } set { _Prop4 = value; } }
        public string Prop5 { get { return _Prop5; } set { _Prop5 = value; } }
        public string Prop6 { get { return _Prop6; } set { _Prop6 = value; } }
        #endregion

        #region Queries
        /// <summary>
        /// Every column but the content.
        /// </summary>
        private static readonly Expression<Func<tblFile, SELLARIOFile>> Projection =
            query => new SELLARIOFile
            {
                GUID = query.GUID,
                Title = query.Name,
                Description = query.Description,
                MandantGUID = query.PrincipalGUID,
                ReferenceGUID = query.ReferenceGUID,
                ParentGUID = query.ReferenceGUID,
                UserGUID = query.UserGUID,
                CreatedBy = query.UserGUID,
                CreatedAt = query.CreatedAt,
                FileName = query.FileName,
                FileExtension = query.FileExtension,
                FileType = query.FileType,
                Filter = query.Filter,
                OriginalFullFileName = query.OriginalFullFileName,
                Prop1 = query.Prop1,
                Prop2 = query.Prop2,
                Prop3 = query.Prop3,
                Prop4 = query.Prop4,
                Prop5 = query.Prop5,
                Prop6 = query.Prop6
            };
        private static readonly Func<tblFile, SELLARIOFile> ProjectionFunc = Projection.Compile();

        /// <summary>
        /// The files of the principal for the reference (any for Guid.Empty) and kind (any for an
        /// empty filter) whose title or file name contains the matchcode.
        /// </summary>
        private static IQueryable<tblFile> Query(sellario6storageEntities context, Guid referenceGUID, Guid principalGUID, string filter, string matchcode)
        {
            IQueryable<tblFile> query = context.tblFile.Where(file => file.PrincipalGUID == principalGUID);
            if (referenceGUID != Guid.Empty)
            {
                query = query.Where(file => file.ReferenceGUID == referenceGUID);
            }
            if (!string.IsNullOrEmpty(filter))
            {
                query = query.Where(file => file.Filter == filter);
            }
            if (!string.IsNullOrEmpty(matchcode))
            {
                query = query.Where(file => file.Name.Contains(matchcode) || file.FileName.Contains(matchcode));
            }
            return query;
        }

        /// <summary>
        /// One page of files, newest first.
        /// </summary>
        public static SELLARIOFile[] GetAllItemsByReference(Guid referenceGUID, Guid principalGUID, string filter, int pageSize, int currentPage = 1, string matchcode = "")
        {
            using (sellario6storageEntities context = SELLARIOStorageContext.GetContext())
            {
                if (context != null)
                {
                    int skip = pageSize * (Math.Max(currentPage, 1) - 1);
                    return Query(context, referenceGUID, principalGUID, filter, matchcode).OrderByDescending(file => file.CreatedAt).Skip(skip).Take(pageSize).Select(Projection).ToArray();
                }
            }
            return new SELLARIOFile[0];
        }

        public static int GetAllItemsSizeByReference(Guid referenceGUID, Guid principalGUID, string filter, string matchcode = "")
        {
            using (sellario6storageEntities context = SELLARIOStorageContext.GetContext())
            {
                if (context != null)
                {
                    return Query(context, referenceGUID, principalGUID, filter, matchcode).Count();
                }
            }
            return 0;
        }

        /// <summary>
        /// The files the user uploaded whose title or file name contains the matchcode, by title.
        /// </summary>
        public static List<SELLARIOFile> GetAllItems(Guid principalGUID, string matchcode, Guid userGUID)
        {
            using (sellario6storageEntities context = SELLARIOStorageContext.GetContext())
            {
                if (context != null)
                {
                    return Query(context, Guid.Empty, principalGUID, null, matchcode).Where(file => file.UserGUID == userGUID).OrderBy(file => file.Name).Select(Projection).ToList();
                }
            }
            return new List<SELLARIOFile>();
        }

        /// <summary>
        /// The file with its content; null when it does not exist or belongs to another principal.
        /// </summary>
        public static SELLARIOFile GetItemWithFileArray(Guid guid, Guid principalGUID)
        {
            using (sellario6storageEntities context = SELLARIOStorageContext.GetContext())
            {
                if (context != null)
                {
                    tblFile row = context.tblFile.Where(file => file.GUID == guid && file.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (row != null)
                    {
                        SELLARIOFile item = ProjectionFunc(row);
                        item.ByteArray = row.FileData;
                        return item;
                    }
                }
            }
            return null;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Stores the file found at the path; its name, extension and MIME type are taken from the
        /// path, the title is the file name. Null when the file cannot be read or saved.
        /// </summary>
        public static SELLARIOFile UploadFile(string fullFileName, Guid principalGUID, Guid referenceGUID, string filter, string description, Guid userGUID)
        {
            try
            {
                FileInfo info = new FileInfo(fullFileName);
                if (!info.Exists)
                {
                    return null;
                }
                byte[] content = SELLARIOFileIO.LoadByteArray4HD(fullFileName);
                return Store(content, info.Name, info.Name, info.Extension, fullFileName, principalGUID, referenceGUID, filter, description, userGUID, null, null, null, null, null, null);
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Stores content given as bytes under the title. The extension is taken from the title
        /// when none is given; prop1 ... prop6 are extra values (for example the source address).
        /// Null when saving fails.
        /// </summary>
        public static SELLARIOFile UploadFile(byte[] content, string title, Guid principalGUID, Guid referenceGUID, string filter, string description, Guid userGUID, string fileExtension, string prop1, string prop2, string prop3, string prop4, string prop5, string prop6)
        {
            try
            {
                string extension = string.IsNullOrEmpty(fileExtension) ? Path.GetExtension(title ?? string.Empty) : fileExtension;
                return Store(content, title, title, extension, null, principalGUID, referenceGUID, filter, description, userGUID, prop1, prop2, prop3, prop4, prop5, prop6);
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// UploadFile on a worker thread; failures are logged there. The task ends when the file is stored.
        /// </summary>
        public static Task UploadFileAsync(string fullFileName, Guid principalGUID, Guid referenceGUID, string filter, string description, Guid userGUID)
        {
            return Task.Run(() => UploadFile(fullFileName, principalGUID, referenceGUID, filter, description, userGUID));
        }

        private static SELLARIOFile Store(byte[] content, string title, string fileName, string extension, string originalFullFileName, Guid principalGUID, Guid referenceGUID, string filter, string description, Guid userGUID, string prop1, string prop2, string prop3, string prop4, string prop5, string prop6)
        {
            using (sellario6storageEntities context = SELLARIOStorageContext.GetContext())
            {
                if (context == null)
                {
                    return null;
                }
                tblFile row = new tblFile();
                row.GUID = Guid.NewGuid();
                row.PrincipalGUID = principalGUID;
                row.ReferenceGUID = referenceGUID;
                row.UserGUID = userGUID;
                row.Name = title ?? string.Empty;
                row.Description = description;
                row.FileName = fileName ?? string.Empty;
                row.FileExtension = extension;
                row.FileType = SELLARIOMimeTypeHelper.GetMimeType(row.FileName);
                row.Filter = filter;
                row.OriginalFullFileName = originalFullFileName;
                row.FileData = content;
                row.CreatedAt = DateTime.Now;
                row.Prop1 = prop1;
                row.Prop2 = prop2;
                row.Prop3 = prop3;
                row.Prop4 = prop4;
                row.Prop5 = prop5;
                row.Prop6 = prop6;
                context.tblFile.AddObject(row);
                context.SaveChanges();
                return GetItemWithFileArray(row.GUID, principalGUID);
            }
        }

        /// <summary>
        /// Writes title, description, kind and the extra values; the content stays. Null when the
        /// file is not found for item.MandantGUID.
        /// </summary>
        public static SELLARIOFile UpdateItem(SELLARIOFile item)
        {
            using (sellario6storageEntities context = SELLARIOStorageContext.GetContext())
            {
                if (context != null)
                {
                    tblFile row = context.tblFile.Where(file => file.GUID == item.GUID && file.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                    if (row != null)
                    {
                        row.Name = item.Title ?? string.Empty;
                        row.Description = item.Description;
                        row.Filter = item.Filter;
                        row.Prop1 = item.Prop1;
                        row.Prop2 = item.Prop2;
                        row.Prop3 = item.Prop3;
                        row.Prop4 = item.Prop4;
                        row.Prop5 = item.Prop5;
                        row.Prop6 = item.Prop6;
                        context.SaveChanges();
                        return GetItemWithFileArray(item.GUID, item.MandantGUID);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True only when a fresh read no longer finds the file.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            using (sellario6storageEntities context = SELLARIOStorageContext.GetContext())
            {
                if (context != null)
                {
                    tblFile row = context.tblFile.Where(file => file.GUID == guid && file.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (row != null)
                    {
                        context.DeleteObject(row);
                        context.SaveChanges();
                        return GetItemWithFileArray(guid, principalGUID) == null;
                    }
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// List item: title in bold, then file name and type.
        /// </summary>
        public static string GetListTemplate()
        {
            return "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Grid.ColumnSpan='2' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding FileName}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding FileType}' Margin='3' /></Grid></Border></DataTemplate>";
        }
    }
}
