/*
 * Reads and writes the rows of dbContext.tblConnections, each holding a tenant, a process, the two
 * step GUIDs it joins, an optional role, and two anchor points with orientation strings.
 * GetAllItems and GetItem build new MBSv6Connection objects from the rows. CreateItem and
 * InsertItem add a row and then read it back through GetItem. UpdateItem writes only the anchor
 * coordinates and orientations. DeleteItem removes one row of a tenant. Each method asks
 * MBSv6ProcessContext.GetContext for its own context, and errors in the write methods are logged
 * to an "errors" text file and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Xml.Linq;
using System.Windows;

namespace Quarevel.SELLARIO.v6.Process.Services
{
    /// <summary>
    /// Plain holder object whose names differ from the columns: MandantGUID carries PrincipalGUID,
    /// LeftGUID carries PreStepGUID, RightGUID carries PostStepGUID and StartRoleGUID carries
    /// RoleGUID. The inherited GUID, Title and Description are filled in by the projections below.
    /// </summary>
    public class MBSv6Connection : SELLARIOBaseObject, IPrincipal
    {
        private Guid _MandantGUID;
        private Guid _ProcessGUID;
        private Guid _LeftGUID;
        private Guid _RightGUID;
        /// <summary>
        /// Nullable because the role column may be empty, and CreateItem and InsertItem accept a
        /// null roleGUID.
        /// </summary>
        private Guid? _StartRoleGUID;
        /// <summary>
        /// Orientation names stored as text in SinkPos and SourcePos, such as the default "Bottom"
        /// that CreateItem uses.
        /// </summary>
        private String _SinkPosition;
        private String _SourcePosition;
        /// <summary>
        /// Whole-number coordinates, because the write methods cast the incoming Point values to
        /// int before storing them.
        /// </summary>
        private int _SinkLeft = 0;
        private int _SinkTop = 0;
        private int _SourceLeft = 0;
        private int _SourceTop = 0;
        private Boolean _IsAvailable = false;

        public Guid MandantGUID
        {
            get
            {
                return this._MandantGUID;
            }

            set
            {
                this._MandantGUID = value;
            }
        }

        public Guid ProcessGUID
        {
            get
            {
                return this._ProcessGUID;
            }

            set
            {
                this._ProcessGUID = value;
            }
        }

        public Guid LeftGUID
        {
            get
            {
                return this._LeftGUID;
            }

            set
            {
                this._LeftGUID = value;
            }
        }

        public Guid RightGUID
        {
            get
            {
                return this._RightGUID;
            }

            set
            {
                this._RightGUID = value;
            }
        }

        public Guid? StartRoleGUID
        {
            get
            {
                return this._StartRoleGUID;
            }

            set
            {
                this._StartRoleGUID = value;
            }
        }

        public String SinkPosition
        {
            get
            {
                return this._SinkPosition;
            }

            set
            {
                this._SinkPosition = value;
            }
        }

        public String SourcePosition
        {
            get
            {
                return this._SourcePosition;
            }

            set
            {
                this._SourcePosition = value;
            }
        }

        public int SinkLeft
        {
            get
            {
                return this._SinkLeft;
            }

            set
            {
                this._SinkLeft = value;
            }
        }

        public int SinkTop
        {
            get
            {
                return this._SinkTop;
            }

            set
            {
                this._SinkTop = value;
            }
        }

        public int SourceLeft
        {
            get
            {
                return this._SourceLeft;
            }

            set
            {
                this._SourceLeft = value;
            }
        }

        public int SourceTop
        {
            get
            {
                return this._SourceTop;
            }

            set
            {
                this._SourceTop = value;
            }
        }

        public bool IsAvailable
        {
            get
            {
                return this._IsAvailable;
            }

            set
            {
                this._IsAvailable = value;
            }
        }


        /// <summary>
        /// Returns every connection that matches both the tenant and the process, or an empty list
        /// when no context is available.
        /// </summary>
        public static List<MBSv6Connection> GetAllItems(Guid principalGUID, Guid processGUID)
        {
            sellario6processEntities dbContext;
            IQueryable<MBSv6Connection> results;

            // The context is fetched before the using block, and C# allows using on a null
            // reference: nothing is disposed in that case, so the null check inside still routes
            // to the empty-list return.
            dbContext = MBSv6ProcessContext.GetContext();

            using (dbContext)
            {
                if (dbContext != null)
                {
                    results =
                        from query in dbContext.tblConnections
                        where
                        query.PrincipalGUID == principalGUID &&
                        query.ProcessGUID == processGUID
                        select new MBSv6Connection()
                        {
                            // Title and Description are constants here and not columns, so every
                            // connection reads back as "Connection" with an empty description.
                            GUID = query.GUID
                            ,
                            Title = "Connection"
                            ,
                            Description = ""
                            ,
                            MandantGUID = query.PrincipalGUID
                            ,
                            ProcessGUID = query.ProcessGUID
                            ,
                            LeftGUID = query.PreStepGUID
                            ,
                            RightGUID = query.PostStepGUID
                            ,
                            StartRoleGUID = query.RoleGUID
                            ,
                            SinkPosition = query.SinkPos
                            ,
                            SourcePosition = query.SourcePos
                            ,
                            SinkLeft = query.SinkLeft
                            ,
                            SinkTop = query.SinkTop
                            ,
                            SourceLeft = query.SourceLeft
                            ,
                            SourceTop = query.SourceTop
                        };
                    // ToList runs the deferred query while the context is still open; returning
                    // the IQueryable itself would only run it after the using block had disposed
                    // the context.
                    return results.ToList<MBSv6Connection>();
                }
            }

            // Reached only when GetContext returned null.
            return new List<MBSv6Connection>();
        }

        /// <summary>
        /// Adds a row under a freshly generated GUID and returns it as read back by GetItem. Both
        /// orientations default to "Bottom" when left out.
        /// </summary>
        public static MBSv6Connection CreateItem(string name, string description,
            Guid principalGUID, Guid processGUID, Guid? roleGUID, Guid left, Guid right,
            Point sink, Point source, string sinkOrientation = "Bottom", string sourceOrientation = "Bottom")
        {

            Guid cntGUID;
            cntGUID = Guid.NewGuid();

            // Any failure while building or saving the row is logged with its stack trace and then
            // skipped, so the method still ends in the GetItem lookup. That lookup finds no row
            // for the new GUID and returns null, which is how a failed create shows up to the
            // caller.
            try
            {
                sellario6processEntities context = MBSv6ProcessContext.GetContext();
                tblConnection cnt = new tblConnection();
                cnt.GUID = cntGUID;
                cnt.PrincipalGUID = principalGUID;
                cnt.ProcessGUID = processGUID;
                cnt.PreStepGUID = left;
                cnt.PostStepGUID = right;
                cnt.RoleGUID = roleGUID;
                cnt.SourcePos = sourceOrientation;
                cnt.SinkPos = sinkOrientation;
                // Y maps to Top and X maps to Left, and the int cast truncates toward zero: a sink
                // of (40.9, 12.7) is stored as SinkLeft 40, SinkTop 12, and -3.9 becomes -3.
                cnt.SinkTop = (int)sink.Y;
                cnt.SinkLeft = (int)sink.X;
                cnt.SourceTop = (int)source.Y;
                cnt.SourceLeft = (int)source.X;
                context.tblConnections.AddObject(cnt);
                context.SaveChanges();
                context.Dispose();
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }

            // Reads the row back so the caller gets the same projection that GetItem and
            // GetAllItems produce.
            return GetItem(cntGUID);
        }

        /// <summary>
        /// Same steps as CreateItem, except that the caller supplies the GUID and both
        /// orientations, with no defaults.
        /// </summary>
        public static MBSv6Connection InsertItem(Guid guid, string name, string description,
            Guid principalGUID, Guid processGUID, Guid? roleGUID, Guid left, Guid right,
            Point sink, Point source, string sinkOrientation, string sourceOrientation)
        {


            // If the save fails, the error is only logged, and GetItem(guid) then returns whatever
            // row already holds that GUID. A non-null result therefore does not prove that this
            // insert stored anything.
            try
            {
                sellario6processEntities context = MBSv6ProcessContext.GetContext();
                tblConnection cnt = new tblConnection();
                cnt.GUID = guid;
                cnt.PrincipalGUID = principalGUID;
                cnt.ProcessGUID = processGUID;
                cnt.PreStepGUID = left;
                cnt.PostStepGUID = right;
                cnt.RoleGUID = roleGUID;
                cnt.SourcePos = sourceOrientation;
                cnt.SinkPos = sinkOrientation;
                cnt.SinkTop = (int)sink.Y;
                cnt.SinkLeft = (int)sink.X;
                cnt.SourceTop = (int)source.Y;
                cnt.SourceLeft = (int)source.X;
                context.tblConnections.AddObject(cnt);
                context.SaveChanges();
                context.Dispose();
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }

            return GetItem(guid);
        }

        /// <summary>
        /// Removes the connection only when both the GUID and the tenant match, and does nothing
        /// when there is no such row.
        /// </summary>
        public static void DeleteItem(Guid guid, Guid principalGUID)
        {
            sellario6processEntities dbContext;
            tblConnection item;

            try
            {
                dbContext = MBSv6ProcessContext.GetContext();
                item =
                    (from query in dbContext.tblConnections
                     where
                        query.GUID == guid &&
                        query.PrincipalGUID == principalGUID
                     select query).FirstOrDefault();
                // The context is disposed only when a row was found; when nothing matches, the
                // lookup ends without disposing it. Both the GUID and principalGUID must match,
                // so only a row of the given tenant is removed.
                if (item != null) { dbContext.DeleteObject(item); dbContext.SaveChanges(); dbContext.Dispose(); }
            }
            catch (Exception ex)
            {
                // Failures are logged with the stack trace and not passed on, so a caller cannot
                // tell a failed delete from a successful one.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Looks a connection up by GUID alone, with no tenant filter, and returns null when no row
        /// matches or no context is available.
        /// </summary>
        public static MBSv6Connection GetItem(Guid guid)
        {
            sellario6processEntities dbContext;
            MBSv6Connection item;

            dbContext = MBSv6ProcessContext.GetContext();

            using (dbContext)
            {
                if (dbContext != null)
                {
                    // FirstOrDefault runs inside the using block, so the single row is read before
                    // the context is disposed.
                    item =
                        (from query in dbContext.tblConnections
                         where
                         query.GUID == guid
                         select new MBSv6Connection()
                         {
                             GUID = query.GUID
                             ,
                             Title = "Connection"
                             ,
                             Description = ""
                             ,
                             MandantGUID = query.PrincipalGUID
                             ,
                             ProcessGUID = query.ProcessGUID
                             ,
                             LeftGUID = query.PreStepGUID
                             ,
                             RightGUID = query.PostStepGUID
                             ,
                             StartRoleGUID = query.RoleGUID
                             ,
                             SinkPosition = query.SinkPos
                             ,
                             SourcePosition = query.SourcePos
                             ,
                             SinkLeft = query.SinkLeft
                             ,
                             SinkTop = query.SinkTop
                             ,
                             SourceLeft = query.SourceLeft
                             ,
                             SourceTop = query.SourceTop
                         }).FirstOrDefault<MBSv6Connection>();
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the stored row by item.GUID and item.MandantGUID, then copies only the six anchor
        /// fields onto it. The process, the step GUIDs and the role of an existing connection are
        /// never changed here.
        /// </summary>
        public static MBSv6Connection UpdateItem(MBSv6Connection item)
        {
            sellario6processEntities dbContext;
            tblConnection curItem;

			
                dbContext = MBSv6ProcessContext.GetContext();
			
                using (dbContext)
                {
                    if (dbContext != null)
                    {
                        curItem = (from query in dbContext.tblConnections
                                   where query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID
                                   select query).FirstOrDefault<tblConnection>();

                        if (curItem != null)
                        {
                            // Each anchor's Left/Top pair and its orientation string are written
                            // together, so a moved endpoint keeps a consistent coordinate and
                            // side.
                            curItem.SinkLeft = item.SinkLeft;
                            curItem.SinkTop = item.SinkTop;

                            curItem.SinkPos = item.SinkPosition;

                            curItem.SourceLeft = item.SourceLeft;
                            curItem.SourceTop = item.SourceTop;

                            curItem.SourcePos = item.SourcePosition;

                            dbContext.SaveChanges();

                            // Returns a fresh read through GetItem, which opens its own context
                            // while this one is still inside its using block, so the result
                            // reflects the saved values.
                            return GetItem(item.GUID);
                        }
                    }
                }
            
            // Reached both when no context was returned and when no row of the item's tenant
            // carries item.GUID, so the log line does not tell these cases apart.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            // Null is the only failure signal the caller gets back.
            return null;
        }

    }
}
