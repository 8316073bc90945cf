/*
 * Starts queued, unstarted tasks at most maxSimultaneousTasks at a time; each finishing task
 * starts the next one, and the call blocks until all of them finish.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace evsaRio.Common.Utils
{
  public static class TaskQueueRunner
  {
    public static void Run(ConcurrentQueue<Task> tasks, int maxSimultaneousTasks)
    {
      // The snapshot is taken before anything is dequeued, so WaitAll also covers tasks that
      // continuations start later.
      Task[] arrTasks = tasks.ToArray();

      int actualMaxSimultaneousTasks = System.Math.Min(maxSimultaneousTasks, tasks.Count);

      for (int i = 0; i < actualMaxSimultaneousTasks; ++i)
      {
        RunTask(tasks);
      }

      Task.WaitAll(arrTasks);
    }

    private static void RunTask(ConcurrentQueue<Task> tasks)
    {
      if (tasks.TryDequeue(out Task t) && t != null)
      {
        t.ContinueWith(x => RunTask(tasks));
        t.Start();
      }
    }
  }
}
