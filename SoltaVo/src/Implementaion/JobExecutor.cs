/*
 * Runs one job across all of its application codes, one after another, with an executor chosen
 * from the job's type when the JobExecutor is constructed. ExecuteJob expects the caller to have
 * raised the job's CountOfExecuting and lowers it when the loop ends, so the count tracks running
 * instances of the job.
 */
using System;
using System.Linq;
using SoltaVo.Data;

namespace SoltaVo.Implementaion
{
    public class JobExecutor
    {
        private Job m_Job;
        private IExecutor m_Executor;
        private readonly qacServiceManager.Logger.NewLogger _logger;

        public void ExecuteJob()
        {
            _logger.LogInfo("Executing the job {0}. Concurrently running tasks: {1}.", m_Job.Name, m_Job.CountOfExecuting);
            _logger.LogDebug("AppCodes: {0}.", string.Join(", ", m_Job.AppCodes.Select(x => x.Name)));

            // Each application code runs in turn on the same executor; an exception from one is
            // logged and the loop moves on to the next.
            foreach (var appCode in m_Job.AppCodes)
            {
                try
                {
                    SoltaVo.Logger.WriteMessage(string.Format("The job {0} is running for the application with AppCode {1}.",
                        m_Job.Name, appCode.Name));
                    _logger.LogDebug("The job {0} is running for the application with AppCode {1}.",
                        m_Job.Name, appCode.Name);
                    var vName = appCode.Name;
                    var vConnectionString = appCode.ConnectionString;

                    // The name and connection string go by reference, and whatever the executor
                    // leaves in them is written back to the application code.
                    m_Executor.Execute(ref vName, ref vConnectionString, m_Job.Parameters);
                    appCode.ConnectionString = vConnectionString;
                    appCode.Name = vName;
                }
                catch (Exception ex)
                {
                    SoltaVo.Logger.WriteError(string.Format(
                        "Job: {0}. AppCode: {1}. Error description: {2}", 
                        m_Job.Name, appCode.Name, ex.Message));
                    _logger.LogError("Job: {0}. AppCode: {1}. See the exception below.", 
                        m_Job.Name, appCode.Name);
                    _logger.LogError(ex);
                }
            }

            (m_Job.CountOfExecuting)--;
            SoltaVo.Logger.WriteMessage(string.Format("The thread for the job {0} has been stopped.", m_Job.Name));
            _logger.LogInfo("The job {0} has been executed completely.", m_Job.Name);
        }

        /// <summary>
        /// Delegates to the executor, which stops whatever run it has in progress.
        /// </summary>
        public void TerminateJob()
        {
            m_Executor.Terminate();
        }

        private IExecutor CreateExecuter()
        {            
            // Type names are matched exactly and case-sensitively; exe, bat and cmd share the
            // process runner, while dll and Assembly share the assembly runner.
            switch (m_Job.Type)
            {
                case "exe":
                case "bat":
                case "cmd":
                    {
                        return new ExecutorExe(m_Job.PathName, m_Job.Timeout);
                    }
                case "dll":
                case "Assembly":
                    {
                        return new ExecutorDll(m_Job.PathName, m_Job.ClassName, m_Job.ProcName, m_Job.Timeout, _logger);
                    }
                case "ActiveX":
                    {
                        return new ExecutorActiveX(m_Job.PathName, m_Job.ProcName, m_Job.Timeout);
                    }                
                default:
                    {
                        throw new Exception("Unknown job type.");
                    }
            }
        }

        public JobExecutor(ref Job job, qacServiceManager.Logger.NewLogger logger)
        {            
            m_Job = job;
            _logger = logger;
            // An unknown job type throws here, so construction fails before any executor exists.
            m_Executor = CreateExecuter();
        }
    }
}
