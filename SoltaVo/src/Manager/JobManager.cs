/*
 * Starts due jobs on each timer tick: ExecuteJobs walks the job list and, for each enabled job
 * that reports it needs to run at the given time, starts a JobExecutor on its own long-running
 * task without waiting for it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SoltaVo.Data;
using SoltaVo.Implementaion;
using qacServiceManager.Logger;

namespace SoltaVo.Manager
{
    public class JobManager
    {

        private List<Job> _mJobs;
        private readonly NewLogger _logger;

        public List<Job> Jobs
        {
            get => _mJobs;
            set => _mJobs = value;
        }

        public JobManager(NewLogger logger)
        {
            _logger = logger;
        }

        public void ExecuteJobs(DateTime time)
        {
            foreach (var v in _mJobs)
            {
                if (v.Enabled && v.NeedExecute(ref time))
                {
                    try
                    {
                        var vJob = v;
                        // An unknown job type throws from this constructor, so the catch logs it
                        // and CountOfExecuting and LastCall stay unchanged.
                        var vJobExecutor = new JobExecutor(ref vJob, _logger);
                        var vTask = new Task(vJobExecutor.ExecuteJob, TaskCreationOptions.LongRunning);
                        // The count is raised before the task starts; ExecuteJob lowers it when
                        // all application codes are done.
                        v.CountOfExecuting++;
                        v.LastCall = time;
                        SoltaVo.Logger.WriteMessage(string.Format("Starting a task for the job {0}.", v.Name));
                        vTask.Start();
                    }
                    catch (Exception ex)
                    {
                        SoltaVo.Logger.WriteError(ex.Message + string.Format(" Job: {0}.", v.Name));
                        _logger.LogError("An error occurred while starting the job {0}.", v.Name);
                        _logger.LogError(ex);
                    }                    
                }
            }
        }
    }
}
