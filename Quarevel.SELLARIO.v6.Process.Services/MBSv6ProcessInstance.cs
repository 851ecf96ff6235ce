using System.Collections.Generic;

namespace Quarevel.SELLARIO.v6.Process.Services
{
    /// <summary>
    /// Process-wide single instance holding the steps of the process that is open (ProcessSteps)
    /// and the finished steps of the running instance (InstanceSteps). The process components
    /// fill both lists; MBSv6ProcessItem.DeleteItem finds child steps in ProcessSteps.
    /// </summary>
    public sealed class MBSv6ProcessInstance
    {
        private MBSv6ProcessInstance()
        {
        }
        private static MBSv6ProcessInstance instance = null;
        private static readonly object padlock = new object();

        public static MBSv6ProcessInstance ME
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new MBSv6ProcessInstance();
                    }
                    return instance;
                }
            }
        }

        private List<MBSv6ProcessItem> _ProcessSteps = new List<MBSv6ProcessItem>();
        public List<MBSv6ProcessItem> ProcessSteps
        {
            get { return _ProcessSteps; }
            set { _ProcessSteps = value; }
        }

        private List<MBSv6BusinessProcessInstanceStep> _InstanceSteps = new List<MBSv6BusinessProcessInstanceStep>();
        public List<MBSv6BusinessProcessInstanceStep> InstanceSteps
        {
            get { return _InstanceSteps; }
            set { _InstanceSteps = value; }
        }
    }
}
