/*
 * Runs a workflow activity either to completion on the calling thread through WorkflowInvoker,
 * which returns its output arguments, or through a WorkflowApplication that Run starts before
 * returning at once.
 */
using System;
using System.Collections.Generic;
using System.Activities;

namespace Quarevel.SELLARIO.v6.Workflow.Services.Workflow
{
    public class SELLARIOWorkflowHost
    {
        static WorkflowApplication wa;
        public static IDictionary<string, object> StartWorkflow(System.Activities.Activity activity)
        {
            return WorkflowInvoker.Invoke(activity);
        }

        private static Action<WorkflowApplicationCompletedEventArgs> g;
        public static void StartWorkflowApplication(System.Activities.Activity activity, Dictionary<string, object> input)
        {
            wa = new WorkflowApplication(activity, input);
            wa.Completed = g =>
            {
 
            };
            wa.Run();
        }



    }
}
