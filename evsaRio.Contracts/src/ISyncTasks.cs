/*
 * Runs the Jira-to-QAC sync, the QAC-to-Jira sync, or all sync tasks. Each call takes a
 * CancellationTokenSource rather than a token.
 */
using System.Threading;

namespace evsaRio.Contracts
{
    public interface ISyncTasks
    {
        void RunJiraToQacSync(CancellationTokenSource cancelTokenSource);
        void RunQacToJiraSync(CancellationTokenSource cancelTokenSource);
        void RunAllSyncTasks(CancellationTokenSource cancelTokenSource);
    }
}
