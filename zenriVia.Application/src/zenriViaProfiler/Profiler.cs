/*
 * Times one method call: Start records DateTime.Now as the begin time, and Finish records the end
 * time and passes both, with the method name and authentication data, to
 * WebServiceLog.PerformanceLog. Start has to run first, or the begin time is DateTime.MinValue.
 */
using System;
using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;
namespace zenriVia.Application.zenriViaProfiler
{
	public class Profiler
	{
        protected readonly string MethodName;
        protected readonly AuthenticationData AuthData;
        protected DateTime BeginTask;
        protected DateTime EndTask;

		public Profiler(string methodName, AuthenticationData authData)
		{
			MethodName = methodName;
			AuthData = authData;
		}

		public void Start()
		{
			BeginTask = DateTime.Now;
		}

		public void Finish()
		{
			EndTask = DateTime.Now;
            // PerformanceLog takes the name by ref, and a readonly field cannot be passed by ref
            // outside a constructor, so a local copy is passed.
            string methodName = MethodName;
            WebServiceLog.PerformanceLog(AuthData, ref methodName, BeginTask, EndTask);
		}

        protected virtual Action OnFinishedDelegate { get { return () => { string methodName = MethodName; WebServiceLog.PerformanceLog(AuthData, ref methodName, BeginTask, EndTask); }; } }

        private void Callback(IAsyncResult ar)
        {
            Action finished = (Action) ((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;

            try
            {
                finished.EndInvoke(ar);
            }
            catch (Exception)
            {
            }
        }
	}
}
