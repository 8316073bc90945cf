/*
 * Runs a job as an external process, passing each job parameter's value as a quoted command-line
 * argument, and kills the process if it outlives the timeout. m_Process is both the running
 * process and the busy flag that Execute and Terminate share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using SoltaVo.Data;

namespace SoltaVo.Implementaion
{
    public class ExecutorExe : IExecutor
    {
        private string m_PathName;
        private int m_Timeout;
        private Process m_Process;

        public void Execute(ref string appcode, ref string connectionString, List<Parameter> arguments)
        {
            if (m_Process != null)
            {
                throw new Exception("The job is already running.");
            }

            m_Process = new Process();
            m_Process.StartInfo.FileName = m_PathName;

            StringBuilder sb = new StringBuilder();

            // appcode and connectionString are not passed on; each value gets a leading space and
            // surrounding quotes, so values x and y z give the text "x" "y z" with a leading
            // space.
            foreach(Parameter arg in arguments)
            {
                sb.Append(" \"" + arg.Value + "\"");
            }

            SoltaVo.Logger.WriteMessage(string.Format("Run {0} with the arguments {1} and timeout {2}.",
                m_PathName, sb.ToString(), m_Timeout));

            m_Process.StartInfo.Arguments = sb.ToString();
            m_Process.Start();     

            // Timeout is in seconds; 0 waits for exit with no limit.
            if(m_Timeout==0)
            {
                m_Process.WaitForExit();
            }
            else
            {
                m_Process.WaitForExit(m_Timeout * 1000);
            }

            // Still running after the wait means the timeout elapsed; Terminate kills the process
            // and clears m_Process.
            if (!m_Process.HasExited)
            { 
                Terminate();
                 
                SoltaVo.Logger.WriteWarning(string.Format(
                    "Terminating the process {0} by timeout.", m_PathName));
            }
            
            m_Process = null;

            SoltaVo.Logger.WriteMessage(string.Format("Ending the execution of {0} with the arguments {1} and timeout {2}.",
                m_PathName, sb.ToString(), m_Timeout));
        }

        public void Terminate()
        {            
            if(m_Process != null)
            {
                m_Process.Kill();
                m_Process = null;
            }
        }

        #region " Constructors "

        public ExecutorExe(string PathName, int Timeout)
        {
            m_PathName = PathName;
            m_Timeout = Timeout;            
        }

        #endregion
    }
}
