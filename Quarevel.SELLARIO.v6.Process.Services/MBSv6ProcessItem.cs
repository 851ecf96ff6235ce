/*
 * Maps rows of the tblSteps table to MBSv6ProcessItem objects and back, always scoped by a
 * principal GUID that the item carries as MandantGUID. Each data method opens its own context from
 * MBSv6ProcessContext.GetContext() and disposes it when its using block ends, so calls share no
 * state apart from the database and, for deletes, the step list held by MBSv6ProcessInstance.ME.
 * Reads project each row field by field into a new item. Create, insert and update write the row,
 * save it, then re-read it through GetItem so the caller gets what was stored. Failures are
 * written to an "errors" text file and returned as null or false.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

#endregion

namespace Quarevel.SELLARIO.v6.Process.Services
{
    /// <summary>
    /// Each property mirrors a tblSteps column; GUID, Title and Description come from the base
    /// object, and Title maps to the Name column, MandantGUID to PrincipalGUID and Position to Pos.
    /// </summary>
    public class MBSv6ProcessItem : SELLARIOBaseObject, IPrincipal
    {
        /// <summary>
        /// Holds the row's PrincipalGUID; UpdateItem and UpdateDecisionItem find the row by GUID
        /// plus this value, so an item with a different value here is not found and nothing is
        /// written.
        /// </summary>
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        /// <summary>
        /// Nullable because a step need not belong to a role; the role overload of GetAllItems
        /// matches this column by equality with its roleGUID argument.
        /// </summary>
        private Guid? _RoleGUID;
        public Guid? RoleGUID
        {
            get { return _RoleGUID; }
            set { _RoleGUID = value; }
        }

        private Guid? _FormGUID;
        public Guid? FormGUID
        {
            get { return _FormGUID; }
            set { _FormGUID = value; }
        }


        private Guid _ProcessGUID;
        public Guid ProcessGUID
        {
            get { return _ProcessGUID; }
            set { _ProcessGUID = value; }
        }

        /// <summary>
        /// Left, Top, Width and Height default to 0 for an item built in code, while CreateItem and
        /// InsertItem default a new row to 10, 10, 80 and 50.
        /// </summary>
        private int _Left = 0;
        public int Left
        {
            get { return _Left; }
            set { _Left = value; }
        }

        private int _Top = 0;
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        private int _Width = 0;
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        private int _Height = 0;
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        /// <summary>
        /// The "Activity" default only applies to items built in code; every read overwrites it
        /// with the column value, and GetAllItems matches the type by exact string equality.
        /// </summary>
        private string _ItemTypeValue = "Activity";
        public string ItemTypeValue
        {
            get { return _ItemTypeValue; }
            set { _ItemTypeValue = value; }
        }

        private Guid? _ParentStepGUID;
        public Guid? ParentStepGUID
        {
            get { return _ParentStepGUID; }
            set { _ParentStepGUID = value; }
        }

        /// <summary>
        /// Stored in the Pos column; rows created without an explicit pos get 1000.
        /// </summary>
        private int _Position;
        public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        /// <summary>
        /// Nullable, so a row can carry true, false or no value; CreateItem, InsertItem and
        /// UpdateItem all write it.
        /// </summary>
        private bool? _Decision;
        public bool? Decision
        {
            get { return _Decision; }
            set { _Decision = value; }
        }

        /// <summary>
        /// Condition, TruePart and FalsePart are written only by UpdateDecisionItem; UpdateItem and
        /// the create methods leave them untouched.
        /// </summary>
        private string _Condition;
        public string Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }

        private string _TruePart;
        public string TruePart
        {
            get { return _TruePart; }
            set { _TruePart = value; }
        }

        private string _FalsePart;
        public string FalsePart
        {
            get { return _FalsePart; }
            set { _FalsePart = value; }
        }

        private string _Role;
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }

        private string _PreCondition;
        public string PreCondition
        {
            get { return _PreCondition; }
            set { _PreCondition = value; }
        }

        private string _PostCondition;
        public string PostCondition
        {
            get { return _PostCondition; }
            set { _PostCondition = value; }
        }

        private string _ExpResult;
        public string ExpResult
        {
            get { return _ExpResult; }
            set { _ExpResult = value; }
        }

        /// <summary>
        /// The three durations are stored and copied as plain strings; nothing in this class parses
        /// or checks them.
        /// </summary>
        private string _MinDuration;
        public string MinDuration
        {
            get { return _MinDuration; }
            set { _MinDuration = value; }
        }

        private string _AverageDuration;
        public string AverageDuration
        {
            get { return _AverageDuration; }
            set { _AverageDuration = value; }
        }

        private string _MaxDuration;
        public string MaxDuration
        {
            get { return _MaxDuration; }
            set { _MaxDuration = value; }
        }

        /// <summary>
        /// Not filled by any of the queries here, so every item read from the database has false.
        /// </summary>
        private bool _IsAvailable = false;
        public bool IsAvailable
        {
            get { return _IsAvailable; }
            set { _IsAvailable = value; }
        }

        /// <summary>
        /// Returns the steps of one process for one principal, optionally limited to one item type,
        /// sorted ascending by Title. When GetContext returns null the method falls through and
        /// returns an empty list instead of null.
        /// </summary>
        public static List<MBSv6ProcessItem> GetAllItems(Guid principalGUID, Guid processGUID, string itemType = null, string Matchcode = null)
        {
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<MBSv6ProcessItem> items;

                    // An empty string is treated like null, so passing "" returns steps of every
                    // type rather than only steps with an empty type.
                    if (string.IsNullOrEmpty(itemType))
                    {
                        // The Select and the later OrderBy are composed onto the same query, so
                        // filtering, projection and sorting all run when ToList executes it.
                        items = context.tblSteps.Where(query => query.PrincipalGUID == principalGUID && query.ProcessGUID == processGUID).Select(query => new MBSv6ProcessItem()
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            RoleGUID = query.RoleGUID,
                            ProcessGUID = query.ProcessGUID,
                            FormGUID = query.FormGUID,
                            Left = query.Left,
                            Top = query.Top,
                            Width = query.Width,
                            Height = query.Height,
                            ItemTypeValue = query.ItemTypeValue,
                            ParentStepGUID = query.ParentStepGUID,
                            Position = query.Pos,
                            Decision = query.Decision,
                            Condition = query.Condition,
                            TruePart = query.TruePart,
                            FalsePart = query.FalsePart,
                            Role = query.Role,
                            PreCondition = query.PreCondition,
                            PostCondition = query.PostCondition,
                            ExpResult = query.ExpResult,
                            MinDuration = query.MinDuration,
                            MaxDuration = query.MaxDuration,
                            AverageDuration = query.AverageDuration
                        });

                        // ToList must run inside the using block; returning the unexecuted query
                        // would make the caller run it on a disposed context.
                        return items.OrderBy(item => item.Title).ToList();
                    }
                    else
                    {
                        items = context.tblSteps.Where(query => query.PrincipalGUID == principalGUID && query.ProcessGUID == processGUID && query.ItemTypeValue == itemType).Select(query => new MBSv6ProcessItem()
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            RoleGUID = query.RoleGUID,
                            ProcessGUID = query.ProcessGUID,
                            FormGUID = query.FormGUID,
                            Left = query.Left,
                            Top = query.Top,
                            Width = query.Width,
                            Height = query.Height,
                            ItemTypeValue = query.ItemTypeValue,
                            ParentStepGUID = query.ParentStepGUID,
                            Position = query.Pos,
                            Decision = query.Decision,
                            Condition = query.Condition,
                            TruePart = query.TruePart,
                            FalsePart = query.FalsePart,
                            Role = query.Role,
                            PreCondition = query.PreCondition,
                            PostCondition = query.PostCondition,
                            ExpResult = query.ExpResult,
                            MinDuration = query.MinDuration,
                            MaxDuration = query.MaxDuration,
                            AverageDuration = query.AverageDuration
                        });

                        return items.OrderBy(item => item.Title).ToList();
                    }
                }
            }

            return new List<MBSv6ProcessItem>();
        }

        /// <summary>
        /// Same as the overload above with the role column as an extra equality filter, and the
        /// same null-or-empty rule for itemType.
        /// </summary>
        public static List<MBSv6ProcessItem> GetAllItems(Guid principalGUID, Guid processGUID, Guid? roleGUID, string itemType = null, string Matchcode = null)
        {
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<MBSv6ProcessItem> items;

                    if (string.IsNullOrEmpty(itemType))
                    {
                        // Only rows whose RoleGUID equals roleGUID are kept, in addition to
                        // principal and process.
                        items = context.tblSteps.Where(query => query.PrincipalGUID == principalGUID && query.ProcessGUID == processGUID && query.RoleGUID == roleGUID).Select(query => new MBSv6ProcessItem()
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            RoleGUID = query.RoleGUID,
                            ProcessGUID = query.ProcessGUID,
                            FormGUID = query.FormGUID,
                            Left = query.Left,
                            Top = query.Top,
                            Width = query.Width,
                            Height = query.Height,
                            ItemTypeValue = query.ItemTypeValue,
                            ParentStepGUID = query.ParentStepGUID,
                            Position = query.Pos,
                            Decision = query.Decision,
                            Condition = query.Condition,
                            TruePart = query.TruePart,
                            FalsePart = query.FalsePart,
                            Role = query.Role,
                            PreCondition = query.PreCondition,
                            PostCondition = query.PostCondition,
                            ExpResult = query.ExpResult,
                            MinDuration = query.MinDuration,
                            MaxDuration = query.MaxDuration,
                            AverageDuration = query.AverageDuration
                        });

                        // Materialized inside the using block for the same reason as the other
                        // overload.
                        return items.OrderBy(item => item.Title).ToList();
                    }
                    else
                    {
                        items = context.tblSteps.Where(query => query.PrincipalGUID == principalGUID && query.ProcessGUID == processGUID && query.RoleGUID == roleGUID && query.ItemTypeValue == itemType).Select(query => new MBSv6ProcessItem()
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            RoleGUID = query.RoleGUID,
                            ProcessGUID = query.ProcessGUID,
                            FormGUID = query.FormGUID,
                            Left = query.Left,
                            Top = query.Top,
                            Width = query.Width,
                            Height = query.Height,
                            ItemTypeValue = query.ItemTypeValue,
                            ParentStepGUID = query.ParentStepGUID,
                            Position = query.Pos,
                            Decision = query.Decision,
                            Condition = query.Condition,
                            TruePart = query.TruePart,
                            FalsePart = query.FalsePart,
                            Role = query.Role,
                            PreCondition = query.PreCondition,
                            PostCondition = query.PostCondition,
                            ExpResult = query.ExpResult,
                            MinDuration = query.MinDuration,
                            MaxDuration = query.MaxDuration,
                            AverageDuration = query.AverageDuration
                        });

                        return items.OrderBy(item => item.Title).ToList();
                    }
                }
            }

            return new List<MBSv6ProcessItem>();
        }

        /// <summary>
        /// Both the GUID and the principal must match, so a known GUID asked for under another
        /// principal gives null. Null is also returned when no context is available.
        /// </summary>
        public static MBSv6ProcessItem GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    // Same field-by-field projection as GetAllItems, so items from either method
                    // carry the same values.
                    IQueryable<MBSv6ProcessItem> items = context.tblSteps.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).Select(query => new MBSv6ProcessItem()
                    {
                        GUID = query.GUID,
                        Title = query.Name,
                        Description = query.Description,
                        MandantGUID = query.PrincipalGUID,
                        RoleGUID = query.RoleGUID,
                        ProcessGUID = query.ProcessGUID,
                        FormGUID = query.FormGUID,
                        Left = query.Left,
                        Top = query.Top,
                        Width = query.Width,
                        Height = query.Height,
                        ItemTypeValue = query.ItemTypeValue,
                        ParentStepGUID = query.ParentStepGUID,
                        Position = query.Pos,
                        Decision = query.Decision,
                        Condition = query.Condition,
                        TruePart = query.TruePart,
                        FalsePart = query.FalsePart,
                        Role = query.Role,
                        PreCondition = query.PreCondition,
                        PostCondition = query.PostCondition,
                        ExpResult = query.ExpResult,
                        MinDuration = query.MinDuration,
                        MaxDuration = query.MaxDuration,
                        AverageDuration = query.AverageDuration
                    });

                    // FirstOrDefault runs the query and yields null when no row matches.
                    return items.FirstOrDefault();
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a step with a freshly generated GUID and only the columns passed in; Role,
        /// conditions, durations and decision texts stay unset. For example CreateItem("A", "", p,
        /// null, m, null, "Activity") stores a row at 10,10 sized 80 by 50 with Pos 1000.
        /// </summary>
        public static MBSv6ProcessItem CreateItem(string name, string description, Guid processGUID, Guid? roleGUID, Guid principalGUID, Guid? formGUID, string itemType, int left = 10, int top = 10, int width = 80, int height = 50, int pos = 1000, Guid? parentStepGUID = null, bool? decision = null)
        {
            try
            {
                // The GUID is made before the context opens so the same value can be used for the
                // re-read after the using block.
                Guid guid = Guid.NewGuid();

                using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
                {
                    // With no context nothing is saved, and the GetItem call below then yields
                    // null as well.
                    if (context != null)
                    {
                        tblStep newStep = new tblStep();
                        newStep.GUID = guid;
                        newStep.Name = name;
                        newStep.Description = description;

                        newStep.PrincipalGUID = principalGUID;
                        newStep.ProcessGUID = processGUID;
                        newStep.RoleGUID = roleGUID;
                        newStep.ParentStepGUID = parentStepGUID;
                        newStep.FormGUID = formGUID;

                        newStep.Left = left;
                        newStep.Top = top;
                        newStep.Width = width;
                        newStep.Height = height;

                        newStep.ItemTypeValue = itemType;

                        newStep.Pos = pos;
                        newStep.Decision = decision;


                        context.tblSteps.AddObject(newStep);

                        context.SaveChanges();

                    }
                }

                // A second context reads the row back, so the returned item holds the stored
                // values, including any the database itself filled in.
                return GetItem(guid, principalGUID);
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message, and the caller sees
                // just null.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }



        /// <summary>
        /// Same as CreateItem except that the caller supplies the GUID. If SaveChanges throws, for
        /// example because the database rejects the row, the exception is logged and null is
        /// returned.
        /// </summary>
        public static MBSv6ProcessItem InsertItem(Guid guid, string name, string description, Guid processGUID, Guid? roleGUID, Guid principalGUID, Guid? formGUID, string itemType, int left = 10, int top = 10, int width = 80, int height = 50, int pos = 1000, Guid? parentStepGUID = null, bool? decision = null)
        {
            try
            {

                using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
                {
                    if (context != null)
                    {
                        tblStep newStep = new tblStep();
                        newStep.GUID = guid;
                        newStep.Name = name;
                        newStep.Description = description;

                        newStep.PrincipalGUID = principalGUID;
                        newStep.ProcessGUID = processGUID;
                        newStep.RoleGUID = roleGUID;
                        newStep.ParentStepGUID = parentStepGUID;
                        newStep.FormGUID = formGUID;

                        newStep.Left = left;
                        newStep.Top = top;
                        newStep.Width = width;
                        newStep.Height = height;

                        newStep.ItemTypeValue = itemType;

                        newStep.Pos = pos;
                        newStep.Decision = decision;


                        context.tblSteps.AddObject(newStep);

                        context.SaveChanges();

                    }
                }

                // Re-read under the supplied GUID and principal, so the result is null when the
                // row was not stored under that pair.
                return GetItem(guid, principalGUID);
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }


        /// <summary>
        /// Deletes a step and, first, its children, depth first. Returns true when the row cannot
        /// be read afterwards, which is also the case when it never existed.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            try
            {
                // Children are taken from the in-memory list MBSv6ProcessInstance.ME.ProcessSteps,
                // not from the table, so child rows missing from that list are not removed. Each
                // child is deleted under its own MandantGUID, and its result is not checked before
                // the parent row is deleted.
                foreach (var child in MBSv6ProcessInstance.ME.ProcessSteps.Where(item => item.ParentStepGUID == guid))
                {
                    DeleteItem(child.GUID, child.MandantGUID);
                }

                // Unlike the other methods, this one has no null check on the context; a null
                // context throws inside the try and the method returns false.
                using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
                {
                    // This lookup matches on GUID and principal, so a row of another principal
                    // is not removed.
                    var item = context.tblSteps.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

                    // No matching row means nothing is deleted, and the check below still reports
                    // success.
                    if (item != null)
                    {
                        context.tblSteps.DeleteObject(item);
                        context.SaveChanges();
                    }
                }

                // The outcome is decided by a fresh read: a deleted row or a missing one gives
                // true, while a row still readable gives false.
                if (GetItem(guid, principalGUID) == null)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the child loop, ends the method with false
                // after the stack trace is logged.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return false;
            }
        }


        /// <summary>
        /// The row is located by GUID and item.MandantGUID, and it is re-read with the same
        /// principal. A row of another principal is not updated.
        /// PrincipalGUID itself is never changed. The decision texts (Condition, TruePart,
        /// FalsePart) are not written here. UpdateDecisionItem handles those.
        /// </summary>
        public static MBSv6ProcessItem UpdateItem(MBSv6ProcessItem item)
        {
            // The row is loaded through this context, so assigning its properties is enough for
            // SaveChanges to write them.
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    // item must not be null; it is dereferenced here outside any try, so the
                    // exception reaches the caller.
                    var query = context.tblSteps.Where(query2 => query2.GUID == item.GUID && query2.PrincipalGUID == item.MandantGUID).FirstOrDefault();

                    if (query != null)
                    {
                        query.Name = item.Title;
                        query.Description = item.Description;

                        query.ProcessGUID = item.ProcessGUID;
                        query.RoleGUID = item.RoleGUID;

                        query.Left = item.Left;
                        query.Top = item.Top;
                        query.Width = item.Width;
                        query.Height = item.Height;
                        query.FormGUID = item.FormGUID;

                        query.ItemTypeValue = item.ItemTypeValue;
                        // Position goes to the Pos column, matching the mapping used by the reads.
                        query.Pos = item.Position;
                        query.ParentStepGUID = item.ParentStepGUID;
                        query.Decision = item.Decision;

                        query.Role = item.Role;
                        query.PreCondition = item.PreCondition;
                        query.PostCondition = item.PostCondition;
                        query.ExpResult = item.ExpResult;

                        query.MinDuration = item.MinDuration;
                        query.MaxDuration = item.MaxDuration;
                        query.AverageDuration = item.AverageDuration;

                        context.SaveChanges();

                        // GetItem opens a second context while this one is still open and returns
                        // the row as now stored.
                        return MBSv6ProcessItem.GetItem(item.GUID, item.MandantGUID);
                    }
                }
            }

            // This point is reached when there is no context or no row with that GUID exists for
            // that principal. Both cases are logged with the same message.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");

            return null;
        }

        /// <summary>
        /// Writes only the decision texts Condition, TruePart and FalsePart for the row found by
        /// GUID and MandantGUID, then returns the re-read item, or null after logging when no row
        /// matches.
        /// </summary>
        public static MBSv6ProcessItem UpdateDecisionItem(MBSv6ProcessItem item)
        {
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                // There is no null check on the context here, so a null context throws to the
                // caller rather than reaching the logging branch.
                var query = context.tblSteps.Where(query2 => query2.GUID == item.GUID && query2.PrincipalGUID == item.MandantGUID).FirstOrDefault();

                if (query != null)
                {
                    query.TruePart = item.TruePart;
                    query.FalsePart = item.FalsePart;
                    query.Condition = item.Condition;

                    context.SaveChanges();
                    // The context is disposed here before the re-read, and the using block
                    // disposes it a second time when the method returns.
                    context.Dispose();

                    return MBSv6ProcessItem.GetItem(item.GUID, item.MandantGUID);
                }
                else
                {
                    // Same message as in UpdateItem, so the log does not tell which update failed.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the Title held by the base object, which is the Name column for items read from
        /// the database, and null when it was never set.
        /// </summary>
        public override string ToString()
        {
            return base.Title;
        }
    }
}
