using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using SoltaVo.Implementaion;

namespace Config.Form
{
    /// <summary>
    /// Shown while MainWindow runs a job on its own thread. It shows the time since the start and
    /// lets the user terminate the job; the job writes its progress to the ConfigJobRun log.
    /// </summary>
    public partial class RunJobModal : Window
    {
        private readonly JobExecutor m_JobExecutor;
        private readonly Stopwatch m_Stopwatch = Stopwatch.StartNew();
        private readonly DispatcherTimer m_Timer;

        public RunJobModal(ref JobExecutor jobExecutor)
        {
            InitializeComponent();
            m_JobExecutor = jobExecutor;

            m_Timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            m_Timer.Tick += (s, e) => Elapsed_TextBlock.Text = m_Stopwatch.Elapsed.ToString(@"hh\:mm\:ss");
            m_Timer.Start();
            Closed += (s, e) => m_Timer.Stop();
        }

        /// <summary>
        /// Terminating waits for the job's code to return (a dll job stops when it honours its
        /// cancellation token), so it runs off the UI thread and the window reports when it is
        /// done.
        /// </summary>
        private void Terminate_Button_Click(object sender, RoutedEventArgs e)
        {
            Terminate_Button.IsEnabled = false;
            Status_TextBlock.Text = "Terminating the job...";
            var thread = new Thread(() =>
            {
                string result;
                try
                {
                    m_JobExecutor.TerminateJob();
                    result = "The job has been terminated.";
                }
                catch (Exception exc)
                {
                    result = string.Format("Unable to terminate the job: {0}", exc.Message);
                }

                Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_Stopwatch.Stop();
                    Run_ProgressBar.IsIndeterminate = false;
                    Status_TextBlock.Text = result;
                }));
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void Close_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
