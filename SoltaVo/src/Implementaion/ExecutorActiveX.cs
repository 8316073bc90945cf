using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SoltaVo.Data;

namespace SoltaVo.Implementaion
{
    /// <summary>
    /// Runs a procedure of an ActiveX (COM) library. The library's type library is imported into
    /// an in-memory interop assembly, the first creatable class that has the procedure is created,
    /// and the procedure is called by name on a single-threaded apartment thread, which is given
    /// up after the timeout.
    /// </summary>
    public class ExecutorActiveX : IExecutor
    {
        private string m_PathName;
        private string m_ProcName;
        private int m_Timeout;
        private Thread m_Thread;

        private enum RegKind
        {
            RegKind_Default = 0,
            RegKind_Register = 1,
            RegKind_None = 2
        }

        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, PreserveSig = false, EntryPoint = "LoadTypeLibEx")]
        private static extern void LoadTypeLibEx(string strTypeLibName, RegKind regKind, [MarshalAs(UnmanagedType.Interface)] ref object typeLib);

        /// <summary>
        /// The procedure gets the application code and the connection string, then the job
        /// arguments in settings order, typed like ExecutorDll's (there is no cancellation token
        /// for COM code).
        /// </summary>
        public void Execute(ref string appcode, ref string connectionString, List<Parameter> arguments)
        {
            if (m_Thread != null)
            {
                throw new Exception(ExceptionMessages.JobAlreadyRunning);
            }

            var parameters = new List<object>();
            parameters.Add(appcode);
            parameters.Add(connectionString);
            foreach (Parameter v in arguments)
            {
                switch (v.Type)
                {
                    case "String":
                        parameters.Add(v.Value);
                        break;
                    case "Integer":
                        parameters.Add(int.Parse(v.Value));
                        break;
                    case "Boolean":
                        parameters.Add(bool.Parse(v.Value));
                        break;
                }
            }

            SoltaVo.Logger.WriteMessage(string.Format(LogMessages.StartActiveX, m_PathName, m_ProcName, m_Timeout));

            m_Thread = new Thread(() => ExecuteMethod(parameters.ToArray()));
            m_Thread.IsBackground = true;
            m_Thread.SetApartmentState(ApartmentState.STA);
            m_Thread.Start();

            // The timeout is in seconds; 0 waits without limit, as for processes.
            bool finished = m_Timeout == 0 ? m_Thread.Join(Timeout.Infinite) : m_Thread.Join(m_Timeout * 1000);
            if (!finished)
            {
                SoltaVo.Logger.WriteWarning(string.Format(LogMessages.TerminateActiveX, m_PathName, m_ProcName, m_Timeout));
                Terminate();
            }

            m_Thread = null;
        }

        /// <summary>
        /// COM code cannot be asked to stop, so the thread is aborted; a call blocked in native
        /// code ends only when it returns.
        /// </summary>
        public void Terminate()
        {
            var thread = m_Thread;
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }

            m_Thread = null;
        }

        private void ExecuteMethod(object[] parameters)
        {
            try
            {
                object instance = CreateInstance();
                Versioned.CallByName(instance, m_ProcName, CallType.Method, parameters);

                SoltaVo.Logger.WriteMessage(string.Format(LogMessages.EndActiveX, m_PathName, m_ProcName, m_Timeout));
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch (Exception e)
            {
                SoltaVo.Logger.WriteError(string.Format(LogMessages.ActiveXError, m_PathName, m_ProcName, e.Message));
            }
        }

        private object CreateInstance()
        {
            object typeLib = null;
            LoadTypeLibEx(m_PathName, RegKind.RegKind_None, ref typeLib);
            if (typeLib == null)
            {
                throw new Exception(string.Format(ExceptionMessages.CannotOpenFile, m_PathName));
            }

            var converter = new TypeLibConverter();
            var interop = converter.ConvertTypeLibToAssembly(typeLib,
                "Interop." + Path.GetFileNameWithoutExtension(m_PathName) + ".dll",
                TypeLibImporterFlags.None, new ConversionEventHandler(), null, null, null, null);

            // Coclasses are imported as interfaces with a CoClass attribute; the class to create
            // is the attribute's type.
            var classType = interop.GetTypes()
                .Where(t => t.IsInterface && t.IsDefined(typeof(CoClassAttribute), false))
                .Select(t => new { Interface = t, Class = ((CoClassAttribute)t.GetCustomAttributes(typeof(CoClassAttribute), false)[0]).CoClass })
                .Where(x => x.Interface.GetMethods().Any(m => string.Equals(m.Name, m_ProcName, StringComparison.OrdinalIgnoreCase)))
                .Select(x => x.Class)
                .FirstOrDefault();
            if (classType == null)
            {
                throw new MissingMethodException(Path.GetFileName(m_PathName), m_ProcName);
            }

            return Activator.CreateInstance(classType);
        }

        #region " Constructors "

        public ExecutorActiveX(string PathName, string ProcName, int Timeout)
        {
            m_PathName = PathName;
            m_ProcName = ProcName;
            m_Timeout = Timeout;
        }

        #endregion
    }
}
