/*
 * Holds two prepared sync tasks, one per direction, and starts and waits on them on demand.
 * RunAllSyncTasks runs Jira-to-QAC to completion before it starts QAC-to-Jira.
 */
using System.Threading;
using System.Threading.Tasks;
using evsaRio.Contracts;

namespace evsaRio.WebHooks
{
    public class SyncTasks : ISyncTasks
    {
        public SyncTasks(Task jiraToQacSyncTask, Task qacToJiraSyncTask)
        {
            JiraToQacSyncTask = jiraToQacSyncTask;
            QacToJiraSyncTask = qacToJiraSyncTask;
        }

        public Task JiraToQacSyncTask { get; }
        private Task QacToJiraSyncTask { get; }

        public void RunJiraToQacSync(CancellationTokenSource cancelTokenSource)
        {
            if (JiraToQacSyncTask != null)
            {
                // Start needs a task that has not been started, so each task can be run only once;
                // a null task is skipped.
                JiraToQacSyncTask.Start();
                if (cancelTokenSource != null)
                    JiraToQacSyncTask.Wait(cancelTokenSource.Token);
                else JiraToQacSyncTask.Wait();
            }
        }

        public void RunQacToJiraSync(CancellationTokenSource cancelTokenSource)
        {
            if (QacToJiraSyncTask != null)
            {
                QacToJiraSyncTask.Start();
                if (cancelTokenSource != null)
                    QacToJiraSyncTask.Wait(cancelTokenSource.Token);
                else QacToJiraSyncTask.Wait();
            }
        }

        public void RunAllSyncTasks(CancellationTokenSource cancelTokenSource)
        {
            RunJiraToQacSync(cancelTokenSource);
            RunQacToJiraSync(cancelTokenSource);
        }
    }
}
