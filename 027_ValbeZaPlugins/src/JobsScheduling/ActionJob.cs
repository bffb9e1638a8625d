/*
 * Adapts a delegate into a job: Run hands the descriptor it receives straight to the action given
 * at construction.
 */
using System;

namespace ValbeZa.Plugins.JobsScheduling
{
    public class ActionJob : IJob
    {
        private readonly Action<IJobDescriptor> _action;

        public ActionJob(Action<IJobDescriptor> action)
        {
            _action = action;
        }

        public void Run(IJobDescriptor jobDesc)
        {
            _action(jobDesc);
        }
    }
}
