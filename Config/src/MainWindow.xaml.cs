using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Config.Controls;
using Config.Data;
using Config.Form;
using Config.My;
using Config.My.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using qacServiceManager.Logger;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;

namespace Config
{
    [DesignerGenerated()]
    public partial class MainWindow : Window
    {

        public MainWindow()
        {
            Loaded += Window_Loaded;

            m_FileName = string.Empty;
            // This call is required by the designer.
            InitializeComponent();

        }

        private Data.Settings settings;

        private string m_FileName;

        private string m_strApplicationDirectoryPath;

        public string ApplicationDirectoryPath
        {
            get
            {
                // When the WPF application object is present its directory always wins over a
                // value set through the setter.
                if (MyWpfExtension.Application is not null)
                    m_strApplicationDirectoryPath = MyWpfExtension.Application.Info.DirectoryPath;
                return m_strApplicationDirectoryPath;
            }
            set
            {
                if (m_strApplicationDirectoryPath != value)
                    m_strApplicationDirectoryPath = value;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            m_FileName = ApplicationDirectoryPath + @"\Settings.xml";

            try
            {
                // Only a missing file falls back to defaults; any other read error propagates out
                // of Loaded unhandled.
                settings = Settings.ReadConfig(m_FileName);
            }
            catch (FileNotFoundException)
            {
                try
                {
                    settings = (Settings)Settings.GetDefault();
                    // The defaults are written out at once so the next start finds the file and
                    // reads it instead of rebuilding defaults.
                    settings.WriteConfig(m_FileName);
                }
                catch (Exception exc)
                {
                    var E = exc;
                    System.Windows.Forms.MessageBox.Show(E.Message);
                    // If even the default file cannot be written, an empty Settings is bound so
                    // the window still opens, but m_FileName keeps the default path, so Save
                    // writes there.
                    settings = new() ;
                }
            }

            // Every binding in the window hangs off this DataContext, so it must be set after
            // settings is assigned in every branch.
            General_TabControl.DataContext = settings;
        }

        private void Job_OpenFileDialog_Button_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.InitialDirectory = ApplicationDirectoryPath;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Job_Path_TextBox.Text = dlg.FileName;
                ((Job)Job_TabControl.DataContext).PathName = Job_Path_TextBox.Text;
            }
        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            // Save opens Save As when no file name is set; if that dialog is cancelled the
            // window stays open.
            Save_MenuItem_Click(this, null);
            if (string.IsNullOrEmpty(m_FileName))
                return;
            Close();
        }

        private void Apply_Button_Click(object sender, RoutedEventArgs e)
        {
            Save_MenuItem_Click(this, null);
        }

        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AddNewJob_Button_Click(object sender, RoutedEventArgs e)
        {
            var newJob = new Job() { Name = "NewJob" };
            settings.Jobs.Add(newJob);
            // Selecting the new job moves the job tabs to it, since their DataContext follows the
            // combo box selection.
            Job_Name_ComboBox.SelectedItem = newJob;
        }

        private void Job_AddNewInterval_Button_Click(object sender, RoutedEventArgs e)
        {
            ((ICollection<Period>)((Job)Job_TabControl.DataContext).WorkTime).Add(new()
            {
                StartTime = "01:00 AM",
                EndTime = "03:00 AM",
            });
        }

        private void Job_AppCodes_DataGrid_CommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == DataGrid.DeleteCommand)
            {
                // PreviewExecuted runs before the DataGrid deletes; marking it handled on No stops
                // the deletion.
                if (MessageBox.Show(string.Format("Delete selected {0}?", Job_AppCodes_DataGrid.SelectedItems.Count == 1 ? "row" : "rows"), "", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.Handled = true;
                }
            }
        }

        private void New_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            settings = new Settings();
            m_FileName = string.Empty;
            General_TabControl.DataContext = settings;
        }

        private void Open_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "XML File|*.xml|All files|*.*";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    settings = Settings.ReadConfig(dlg.FileName);
                    m_FileName = dlg.FileName;
                    General_TabControl.DataContext = settings;
                }
                catch (Exception exc)
                {
                    var E = exc;
                    System.Windows.Forms.MessageBox.Show(E.Message);
                    // A failed Open clears the file name but keeps the previous settings bound, so
                    // the next Save asks for a path instead of overwriting the old file.
                    m_FileName = string.Empty;
                }
            }
        }

        private void SaveAs_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "XML File|*.xml|All files|*.*";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                settings.WriteConfig(dlg.FileName);
                m_FileName = dlg.FileName;
            }
        }

        private void Save_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // An empty file name means New was used or Open failed, so the user must choose a
            // path.
            if (string.IsNullOrEmpty(m_FileName))
            {
                SaveAs_MenuItem_Click(this, null);
                return;
            }

            settings.WriteConfig(m_FileName);
        }

        private void Quit_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Help_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://docs.example/UsersGuide/default_CSH.htm#SvcMgrConfig");
        }

        private void DeleteJob_Button_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show($"Are you sure that do you want to delete job {((Job)Job_Name_ComboBox.SelectedItem).Name}?", "Confirmation dialog", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                settings.Jobs.Remove((Job)Job_Name_ComboBox.SelectedItem);
                // Selection moves to index 1, the second job, not the first.
                Job_Name_ComboBox.SelectedIndex = 1;
            }
        }

        #region CommonSettings controls events

        private void SMTPServer_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The old value is read from CommonSettings; this relies on the binding not having
            // pushed the new text into it before LostFocus fires.
            SyncParameters(CommonResources.SMTPServerName, settings.CommonSettings.SMTPServer, ((TextBox)e.Source).Text);
        }

        private void UserName_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            SyncParameters(CommonResources.UserName, settings.CommonSettings.UserName, ((TextBox)e.Source).Text);
        }

        private void Password_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            SyncParameters(CommonResources.Password, settings.CommonSettings.Password, ((TextBox)e.Source).Text);
        }

        private void ErrorEmailsTo_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            SyncParameters(CommonResources.ErrorEmailsTo, settings.CommonSettings.ErrorEmailsTo, ((TextBox)e.Source).Text);
        }

        private void EmailSendFrom_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            SyncParameters(CommonResources.EmailSendFrom, settings.CommonSettings.EmailSendFrom, ((TextBox)e.Source).Text);
        }

        /// <summary>
        /// Opens dialog window with jobs list containing such parameters. Sync the value of the Parameter class instance with the 
        /// corresponding CommonSettings property
        /// </summary>
        /// <param name="parameterName">Name of the job parameter to sync</param>
        /// <param name="oldValue">Old value with which to match the parameter (to match jobs)</param>
        /// <param name="newValue">New value as entered by the user. Must differ from the old value</param>
        /// <remarks></remarks>
        private void SyncParameters(string parameterName, string oldValue, string newValue)
        {
            // Null and empty count as equal, so clearing an already empty field opens no dialog.
            if (!string.Equals(oldValue ?? string.Empty, newValue ?? string.Empty))
            {
                // Every job that has a parameter with this name is listed, but only those whose
                // current value equals the old value start checked. Example: SMTP server changed
                // from "a" to "b"; a job with SMTPServer = "a" is pre-checked, one with "c" is
                // listed unchecked.
                var syncForm = new SyncForm() { Items = settings.Jobs.Where(item => item.Parameters.AsQueryable().Count(par => string.Equals(par.Name, parameterName)) > 0).Select((el => new SyncForm.Item() { Job = el, IsChecked = el.Parameters.Select((par => par)).Where(par => string.Equals(par.Name, parameterName) && string.Equals(par.Value ?? string.Empty, oldValue ?? string.Empty)).Count() > 0 })).ToList(), Owner = this };
                // Set the form to appear not in the center but close to the form where the value was changed
                syncForm.Left = Left + 30;
                syncForm.Top = Top + 30;
                // With no job holding the parameter the dialog is never shown.
                if (syncForm.Items.Count() > 0)
                {
                    bool? result = syncForm.ShowDialog();
                    if (result == true)
                    {
                        foreach (var collection in syncForm.Items.Where(item => item.IsChecked).Select((item => item.Job.Parameters)))
                        {
                            foreach (var item in collection.Where((item) => string.Equals(item.Name, parameterName)))
                            {
                                // Every parameter of that name in a checked job is overwritten,
                                // even one whose value differed from the old value.
                                item.Value = newValue;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        // Method initializes utility for job execution.
        // Method initializes instance of the modal window Run job.
        // The method initializes the service manager logger
        // Settings are loaded and converted into SoltaVo settings
        // Then new thread is created to run instance of the job executor with all incoming details: number of the job that must be run, utility for the job run, report instance.
        // Job executor report is passed after the executor execution is finished.
        // Method displays modal window and a newly created thread is run.
        private void RunJobButton_Click(object sender, RoutedEventArgs e)
        {
            // The main grid stays disabled while the job runs; it is re-enabled only when the run
            // window closes or when setup throws.
            MainGrid.IsEnabled = false;
            NewLogger configJobRunLogger = null;

            try
            {
                // read the service manager settings from a temporary copy of the in-memory settings
                var tempFileName = Path.GetTempFileName();
                settings.WriteConfig(tempFileName);
                var appSettings = SoltaVo.Data.Settings.ReadConfig(tempFileName, null);
                File.Delete(tempFileName);
                // The job is picked by combo box index from the in-memory settings, so unsaved
                // edits, added jobs and deleted jobs are taken into account.
                var job = appSettings.Jobs.ElementAt(Job_Name_ComboBox.SelectedIndex);

                // initialize the new logger
                configJobRunLogger = new("ConfigJobRun");
                job.Logger = configJobRunLogger;

                // set the default logger of the service manager
                SoltaVo.SoltaVo.Logger = new SoltaVo.Implementaion.DefaultLogger("");

                // create the job executor instance
                var jobExec = new SoltaVo.Implementaion.JobExecutor(ref job, configJobRunLogger);
                Thread jobExecTh = new Thread(jobExec.ExecuteJob);
                RunJobModal JobModalWindow = new RunJobModal(ref jobExec);
                JobModalWindow.Owner = this;
                JobModalWindow.Closing += JobModalWindow_Closing;
                // The executor thread is started before ShowDialog, because ShowDialog blocks
                // until the run window closes.
                jobExecTh.Start();
                JobModalWindow.ShowDialog();
            }
            catch (Exception exc)
            {
                var E = exc;
                if (configJobRunLogger is not null)
                    configJobRunLogger.LogError(E);
                System.Windows.Forms.MessageBox.Show(string.Format("Unable to run job. Following exception occurred: '{0}'. Type: {1}", E.Message, E.GetType().ToString()));
                MainGrid.IsEnabled = true;
            }
        }

        private void JobModalWindow_Closing(object sender, CancelEventArgs e)
        {
            // A close the run window cancels leaves the main grid disabled.
            if (!e.Cancel)
                MainGrid.IsEnabled = true;
        }
    }
}
