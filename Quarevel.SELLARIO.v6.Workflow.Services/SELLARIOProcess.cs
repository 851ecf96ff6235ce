/*
 * Counts how often a principal and user pass through the same sequence of three, four or five
 * screens, one tblProcessLogging row per sequence. Each call adds a row with Frequency 1, or
 * raises Frequency on the row that already holds exactly that sequence. CreateItem does this on
 * the calling thread and returns the stored row. The CreateItemAsync methods copy their arguments
 * into a LogEntyDTO and start a new thread, whose worker repeats the lookup and save and writes
 * any error to SELLARIOLogging. Each method opens its own context through
 * SELLARIOWorkflowContext.GetContext, so calls and threads share no context or entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Threading;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Workflow.Services
{
    /// <summary>
    /// All members are static and keep no state, so the stored rows are the only thing calls have
    /// in common.
    /// </summary>
    public class SELLARIOProcess
    {
        /// <summary>
        /// The query is deferred: nothing is read until the caller enumerates it, and each
        /// enumeration runs it again against the context opened here.
        /// </summary>
        internal static IEnumerable<tblProcessLogging> GetAllItems()
        {
            var context = SELLARIOWorkflowContext.GetContext();

            return from row in context.tblProcessLogging
                   select row;
        }

        /// <summary>
        /// Looks the row up by its key column and returns null when no row has that GUID.
        /// </summary>
        internal static tblProcessLogging GetItem(Guid guid)
        {
            var context = SELLARIOWorkflowContext.GetContext();

            return (from row in context.tblProcessLogging
                    where row.GUID == guid
                    select row).FirstOrDefault();
        }

        /// <summary>
        /// Works like the three-screen worker but synchronously: errors reach the caller, and the
        /// saved row is returned.
        /// </summary>
        internal static tblProcessLogging CreateItem(Guid principal, Guid user, Guid form1, Guid form2, Guid form3)
        {
            var context = SELLARIOWorkflowContext.GetContext();

            // A match needs all five columns to be equal and no fourth or fifth screen, so a
            // longer sequence that starts with these screens is not counted. If one is found its
            // Frequency goes up instead of a new row being added, so each sequence has one row per
            // principal and user.
            tblProcessLogging resultrow = (from row in context.tblProcessLogging
                                           where row.PrincipalGUID == principal && row.UserGUID == user &&
                                                 row.Form1GUID == form1 && row.Form2GUID == form2 && row.Form3GUID == form3 &&
                                                 row.Form4GUID == null && row.Form5GUID == null
                                           select row).FirstOrDefault();

            // Used only when a new row is inserted; an existing row keeps its own GUID.
            Guid guid = Guid.NewGuid();

            if (resultrow == null)
            {
                // Form4GUID and Form5GUID stay null, which is what lets the lookup above find this
                // row on the next call with the same three screens. LogDate keeps only the day, so
                // two inserts on one day carry the same date.
                tblProcessLogging item = new tblProcessLogging
                {
                    GUID = guid,
                    LogDate = DateTime.Now.Date,
                    PrincipalGUID = principal,
                    UserGUID = user,
                    Form1GUID = form1,
                    Form2GUID = form2,
                    Form3GUID = form3,
                    Frequency = 1
                };

                context.tblProcessLogging.AddObject(item);
                context.SaveChanges();
                // The row is read back through GetItem, which opens a second context, so the
                // returned entity is not tracked by the context that saved it.
                return GetItem(guid);
            }

            else if (resultrow != null)
            {
                // Example: a sequence stored with Frequency 4 becomes 5; its GUID and LogDate are
                // left as they were.
                resultrow.Frequency = resultrow.Frequency + 1;
                context.SaveChanges();
                return GetItem(resultrow.GUID);
            }
            else
                throw new Exception("creating item takes a mistake.");


        }

        /// <summary>
        /// Returns as soon as the thread is started, so the caller gets neither the row nor any
        /// error. Each call creates one new thread.
        /// </summary>
        internal static void CreateItemAsync3(Guid principal, Guid user, Guid form1, Guid form2, Guid form3)
        {
            LogEntyDTO item = new LogEntyDTO();
            item.Principal = principal;
            item.User = user;
            item.Form1 = form1;
            item.Form2 = form2;
            item.Form3 = form3;

            // A thread created this way is a foreground thread by default, so the process waits
            // for a running save before it exits.
            Thread threadCreateItemAsync3 = new Thread(new ParameterizedThreadStart(ThreadCreateItemAsync3));
            threadCreateItemAsync3.Start(item);
        }

        private static void ThreadCreateItemAsync3(Object obj)
        {
            // A failure of the store is logged here: left on this worker thread it would end
            // the program.
            try
            {
            // Anything other than a LogEntyDTO, including null, makes the worker return without
            // touching the store.
            if (obj != null)
            {
                LogEntyDTO item = obj as LogEntyDTO;
                if (item != null)
                {
                    // Each worker opens its own context, so threads started by separate calls
                    // share no ObjectContext.
                    var context = SELLARIOWorkflowContext.GetContext();

                    tblProcessLogging resultrow = (from row in context.tblProcessLogging
                                                   where row.PrincipalGUID == item.Principal && row.UserGUID == item.User &&
                                                         row.Form1GUID == item.Form1 && row.Form2GUID == item.Form2 && row.Form3GUID == item.Form3 &&
                                                         row.Form4GUID == null && row.Form5GUID == null
                                                   select row).FirstOrDefault();

                    Guid guid = Guid.NewGuid();

                    if (resultrow == null)
                    {
                        tblProcessLogging itemForInsert = new tblProcessLogging
                        {
                            GUID = guid,
                            LogDate = DateTime.Now.Date,
                            PrincipalGUID = item.Principal,
                            UserGUID = item.User,
                            Form1GUID = item.Form1,
                            Form2GUID = item.Form2,
                            Form3GUID = item.Form3,
                            Frequency = 1
                        };

                        context.tblProcessLogging.AddObject(itemForInsert);
                        context.SaveChanges();
                    }
                    else
                    {
                        resultrow.Frequency = resultrow.Frequency + 1;
                        context.SaveChanges();
                    }
                }

            }
            }
            catch (Exception exc)
            {
                // Only the message text is logged; the exception type and stack trace are dropped.
                SELLARIOLogging.WriteError(exc.Message, "Process Logging");
            }
        }

        /// <summary>
        /// Same as CreateItemAsync3 with a fourth screen; Form5 in the DTO stays Guid.Empty and the
        /// worker does not read it.
        /// </summary>
        internal static void CreateItemAsync4(Guid principal, Guid user, Guid form1, Guid form2, Guid form3, Guid form4)
        {
            LogEntyDTO item = new LogEntyDTO();
            item.Principal = principal;
            item.User = user;
            item.Form1 = form1;
            item.Form2 = form2;
            item.Form3 = form3;
            item.Form4 = form4;

            Thread threadCreateItemAsync4 = new Thread(new ParameterizedThreadStart(ThreadCreateItemAsync4));
            threadCreateItemAsync4.Start(item);
        }

        private static void ThreadCreateItemAsync4(Object obj)
        {
            try
            {
            if (obj != null)
            {
                LogEntyDTO item = obj as LogEntyDTO;
                if (item != null)
                {
                    var context = SELLARIOWorkflowContext.GetContext();

                    // Form4GUID is compared with a non-null Guid, so rows where it is null
                    // (three-screen rows) never match, and rows with a Form5GUID (five-screen rows)
                    // are left out. A four-screen sequence therefore stays separate from its first
                    // three screens and from the five-screen sequences it starts.
                    tblProcessLogging resultrow = (from row in context.tblProcessLogging
                                                   where row.PrincipalGUID == item.Principal && row.UserGUID == item.User &&
                                                         row.Form1GUID == item.Form1 && row.Form2GUID == item.Form2 && row.Form3GUID == item.Form3 &&
                                                         row.Form4GUID == item.Form4 && row.Form5GUID == null
                                                   select row).FirstOrDefault();

                    Guid guid = Guid.NewGuid();

                    if (resultrow == null)
                    {
                        // Form5GUID is not set and stays null, so the lookup above matches this
                        // row again for the same four screens.
                        tblProcessLogging itemForInsert = new tblProcessLogging
                        {
                            GUID = guid,
                            LogDate = DateTime.Now.Date,
                            PrincipalGUID = item.Principal,
                            UserGUID = item.User,
                            Form1GUID = item.Form1,
                            Form2GUID = item.Form2,
                            Form3GUID = item.Form3,
                            Form4GUID = item.Form4,
                            Frequency = 1
                        };

                        context.tblProcessLogging.AddObject(itemForInsert);
                        context.SaveChanges();
                    }
                    else
                    {
                        resultrow.Frequency = resultrow.Frequency + 1;
                        context.SaveChanges();
                    }
                }

            }
            }
            catch (Exception exc)
            {
                SELLARIOLogging.WriteError(exc.Message, "Process Logging");
            }
        }

        /// <summary>
        /// Five-screen variant; every Form field of the DTO is filled, and the worker compares all
        /// of them.
        /// </summary>
        internal static void CreateItemAsync5(Guid principal, Guid user, Guid form1, Guid form2, Guid form3, Guid form4, Guid form5)
        {
            LogEntyDTO item = new LogEntyDTO();
            item.Principal = principal;
            item.User = user;
            item.Form1 = form1;
            item.Form2 = form2;
            item.Form3 = form3;
            item.Form4 = form4;
            item.Form5 = form5;

            Thread threadCreateItemAsync5 = new Thread(new ParameterizedThreadStart(ThreadCreateItemAsync5));
            threadCreateItemAsync5.Start(item);
        }

        private static void ThreadCreateItemAsync5(Object obj)
        {
            try
            {
            if (obj != null)
            {
                LogEntyDTO item = obj as LogEntyDTO;
                if (item != null)
                {
                    var context = SELLARIOWorkflowContext.GetContext();

                    // All five screens must match and none may be null, so rows of three or four
                    // screens are never matched here. Form6GUID to Form10GUID are not compared.
                    tblProcessLogging resultrow = (from row in context.tblProcessLogging
                                                   where row.PrincipalGUID == item.Principal && row.UserGUID == item.User &&
                                                         row.Form1GUID == item.Form1 && row.Form2GUID == item.Form2 && row.Form3GUID == item.Form3 &&
                                                         row.Form4GUID == item.Form4 && row.Form5GUID == item.Form5
                                                   select row).FirstOrDefault();

                    Guid guid = Guid.NewGuid();

                    if (resultrow == null)
                    {
                        tblProcessLogging itemForInsert = new tblProcessLogging
                        {
                            GUID = guid,
                            LogDate = DateTime.Now.Date,
                            PrincipalGUID = item.Principal,
                            UserGUID = item.User,
                            Form1GUID = item.Form1,
                            Form2GUID = item.Form2,
                            Form3GUID = item.Form3,
                            Form4GUID = item.Form4,
                            Form5GUID = item.Form5,
                            Frequency = 1
                        };

                        context.tblProcessLogging.AddObject(itemForInsert);
                        context.SaveChanges();
                    }
                    else
                    {
                        resultrow.Frequency = resultrow.Frequency + 1;
                        context.SaveChanges();
                    }
                }

            }
            }
            catch (Exception exc)
            {
                SELLARIOLogging.WriteError(exc.Message, "Process Logging");
            }
        }

    }

    /// <summary>
    /// Carries the arguments of a CreateItemAsync call to its worker thread as one object, since
    /// ParameterizedThreadStart passes a single parameter. Fields the caller does not set keep
    /// Guid.Empty.
    /// </summary>
    public class LogEntyDTO
    {
        public Guid Principal;
        public Guid User;
        public Guid Form1;
        public Guid Form2;
        public Guid Form3;
        public Guid Form4;
        public Guid Form5;
    }

}
