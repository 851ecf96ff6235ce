/*
 * Keeps one process-wide instance holding sliding windows of the last three, four and five GUIDs
 * passed in. After each new GUID it hands every full window to SELLARIOProcess to be counted.
 * Creating the instance and each update run under the same lock.
 */
using System;
using System.Collections.Generic;

namespace Quarevel.SELLARIO.v6.Workflow.Services
{
    public class SELLARIOWorkflowInstance
    {
        private static SELLARIOWorkflowInstance instance = null;
        private static readonly object padlock = new object();

        List<Guid> ListOf3 = new List<Guid>();
        List<Guid> ListOf4 = new List<Guid>();
        List<Guid> ListOf5 = new List<Guid>();


        SELLARIOWorkflowInstance()
        {
        }

        public static SELLARIOWorkflowInstance Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new SELLARIOWorkflowInstance();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Example: after A, B, C, D the three-window holds B, C, D and the four-window A, B, C, D,
        /// so both are written; the five-window still has four entries and writes nothing. The
        /// windows are shared by all callers, and each write uses the principal and user of the
        /// current call.
        /// </summary>
        public void AddProcessLogging(Guid principalGUID, Guid userGUID, Guid GUID)
        {
            lock (padlock)
            {
            if (ListOf3.Count == 3)
            {
                ListOf3.Remove(ListOf3[0]);
            }
            ListOf3.Add(GUID);

            if (ListOf4.Count == 4)
            {
                ListOf4.Remove(ListOf4[0]);
            }
            ListOf4.Add(GUID);

            if (ListOf5.Count == 5)
            {
                ListOf5.Remove(ListOf5[0]);
            }
            ListOf5.Add(GUID);

            if (ListOf3.Count == 3)
                SELLARIOProcess.CreateItemAsync3(principalGUID, userGUID, ListOf3[0], ListOf3[1], ListOf3[2]);
            if (ListOf4.Count == 4)
                SELLARIOProcess.CreateItemAsync4(principalGUID, userGUID, ListOf4[0], ListOf4[1], ListOf4[2], ListOf4[3]);
            if (ListOf5.Count == 5)
                SELLARIOProcess.CreateItemAsync5(principalGUID, userGUID, ListOf5[0], ListOf5[1], ListOf5[2], ListOf5[3], ListOf5[4]);
            }
        }

    }
}
