/*
 * Runs a job by loading a .NET assembly, creating an instance of a named class and calling a named
 * method on it by late binding. The constructor loads the assembly and creates the instance once.
 * Execute builds the argument list, runs ExecuteMethod on a long-running task and waits up to the
 * timeout, calling Terminate if the task is still running. The cancellation token is always the
 * method's first argument, so stopping depends on the called method observing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SoltaVo.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SoltaVo.Implementaion
{
    public class ExecutorDll : IExecutor
    {
        private string m_PathName;
        private string m_ProcName;
        private int m_Timeout;
        private Assembly m_Assembly;
        private object m_Instance;
        private string m_ClassName;
        private List<object> m_Parameters;
        private Task _task;
        private System.Threading.CancellationTokenSource _cts;
        private readonly qacServiceManager.Logger.Inteface.INLogger _logger;

        #region Convert typelib to assembly

        private enum RegKind
        {
            RegKind_Default = 0,
            RegKind_Register = 1,
            RegKind_None = 2
        }

        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, PreserveSig = false, EntryPoint = "LoadTypeLibEx")]
        private static extern void LoadTypeLibEx(string strTypeLibName, RegKind regKind, [MarshalAs(UnmanagedType.Interface)] ref object typeLib);

        #endregion

        public void Execute(ref string appcode, ref string connectionString, List<Parameter> arguments)
        {
            // A non-null _task means a run is in progress on this instance; Execute clears it on
            // return, so one executor runs one job at a time.
            if (_task != null)
            {
                throw new Exception("The job is already running.");
            }

            _cts = new System.Threading.CancellationTokenSource();

            // Argument order is fixed: cancellation token, appcode, connection string, then job
            // parameters in list order; the target method's signature must match this order.
            m_Parameters = new List<object>();
            m_Parameters.Add(_cts.Token);
            m_Parameters.Add(appcode);
            m_Parameters.Add(connectionString);

            foreach (Parameter v in arguments)
            {
                // Values are converted by their declared type; a parameter of any other type is
                // skipped, and a value that does not parse makes int.Parse or bool.Parse throw out
                // of Execute.
                switch (v.Type)
                {
                    case "String":
                        {
                            m_Parameters.Add(v.Value);
                            break;
                        }

                    case "Integer":
                        {
                            m_Parameters.Add(int.Parse(v.Value));
                            break;
                        }

                    case "Boolean":
                        {
                            m_Parameters.Add(bool.Parse(v.Value));
                            break;
                        }
                }
            }

            _task = new Task(ExecuteMethod, TaskCreationOptions.LongRunning);

            SoltaVo.Logger.WriteMessage(string.Format(
                "Starting the {0} DLL. Class name: {1}. Procedure: {2}. Timeout: {3}.",
                    m_PathName, m_ClassName, m_ProcName, m_Timeout));
            _task.Start();
            // Timeout is in seconds; 0 waits with no limit, while 30 waits 30000 ms.
            _task.Wait(m_Timeout == 0 ? System.Threading.Timeout.Infinite : m_Timeout * 1000);

            // ExecuteMethod catches its own exceptions, so a finished task does not report
            // Faulted; Running after the wait means the time ran out.
            if (_task.Status == TaskStatus.Running)
            {
                SoltaVo.Logger.WriteWarning(string.Format(
                    "Terminating the {0} DLL by timeout {3}. Class name: {1}. Procedure: {2}.",
                        m_PathName, m_ClassName, m_ProcName, m_Timeout));

               Terminate();
            }

            // Clearing _task lets the same executor run again for the next application code.
            _task = null;
        }

        public void Terminate()
        {
            if (_task != null)
            {
                // Cancellation is cooperative: the token only signals the called method, and Wait
                // then blocks with no time limit until that method returns.
                _cts.Cancel();
                _task.Wait();
                _task = null;
            }
        }

        public ExecutorDll(string PathName, string ClassName, string ProcName, int Timeout, qacServiceManager.Logger.Inteface.INLogger logger)
        {
            m_PathName = PathName;
            m_ProcName = ProcName;
            m_Timeout = Timeout;
            m_ClassName = ClassName;
            _logger = logger;

            try
            {
                // Assembly.CreateInstance returns null when the class is not found, so m_Instance
                // can be null here without any exception.
                m_Instance = Assembly.LoadFrom(m_PathName).CreateInstance(m_ClassName);
            }
            catch (Exception e)
            {
                // A load failure is only logged, leaving m_Instance null for ExecuteMethod to use
                // later.
                _logger.LogError("Unable to load the assembly {0}. Class name: {1}. See the exception below.", m_PathName, m_ClassName);
                _logger.LogError(e);
            }
        }

        public void ExecuteMethod()
        {
            try
            {
                // CallByName resolves m_ProcName at run time against the instance's type and
                // passes m_Parameters as positional arguments.
                Versioned.CallByName(RuntimeHelpers.GetObjectValue(m_Instance), m_ProcName, CallType.Method, m_Parameters.ToArray());

                SoltaVo.Logger.WriteMessage(string.Format(
                    "Ending the execution of the {0} DLL. Class name: {1}. Procedure: {2}. Timeout: {3}.",
                        m_PathName, m_ClassName, m_ProcName, m_Timeout));
            }
            catch(Exception e)
            {                              
                // Errors are logged and reported instead of thrown, so the task ends normally and
                // Execute cannot tell success from failure.
                _logger.LogError("Unable to call the method {0} in the class {1}. Assembly: {2}. See the exception below.", m_ProcName, m_ClassName, m_PathName);
                _logger.LogError(e);

                SoltaVo.Logger.WriteError(string.Format(
                    "An error occurred in the file {0}. Class name: {1}. Procedure: {2}. Error description: {3}",
                        m_PathName, m_ClassName, m_ProcName, e.Message));        
            }            
        }     
    }
}
