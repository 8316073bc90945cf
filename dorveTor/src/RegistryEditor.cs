/*
 * Edits the registry-backed settings of one app code, which the read-only box at the top shows.
 * Load creates a SettingsManager and a main RegistryManager over the hive named by a resource. It
 * then creates a second RegistryManager under the app code's own key and hands it, with the form,
 * to lorbevelRegistryData, which raises DataChanged to enable or disable Apply. Ok tests all three
 * connection strings and then saves and closes, Apply only saves, and Cancel closes. FormClosing
 * offers to save pending changes unless Ok or Cancel set m_blnIsCancel, and answering Cancel there
 * keeps the form open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dorveTor.Events;
using dorveTor.Objects;
using dorveTor.Utils;
using Microsoft.VisualBasic;
using System.Data.OleDb;

namespace dorveTor
{
	public partial class RegistryEditor
	{
        /// <summary>
        /// Tells SaveAndCheckIsChangesSaved which prompt to show and which flag suppresses it:
        /// m_blnIsCancel suppresses Closing and m_blnIsLoad suppresses LoadAppCode.
        /// </summary>
        private enum ChangesEvent
        {
            Closing,
            LoadAppCode

        }

        #region Members of Class


        /// <summary>
        /// Manager over the hive named by the SydeNor resource; AppCodeIsExist reads its subkey
        /// names.
        /// </summary>
        RegistryManager m_objMainRegistryManager;
        /// <summary>
        /// Manager for the shown app code, passed by ref into m_objLorbevelRegistryData and rebuilt
        /// on each LoadAllRegistryData call.
        /// </summary>
        RegistryManager m_objCurrentRegistryManager;


        /// <summary>
        /// Binds the tab controls to the current manager and reports IsDataChanged. It stays null
        /// if loading fails, which is why every use checks for null first.
        /// </summary>
        lorbevelRegistryData m_objLorbevelRegistryData;

        int m_cbxAppCodesSelectedIndex = -1;

        /// <summary>
        /// True only during loading; LoadAllRegistryData clears it, after which LoadAppCode prompts
        /// may appear.
        /// </summary>
        bool m_blnIsLoad = false;
        /// <summary>
        /// Set by Ok and Cancel just before Close so FormClosing skips the save prompt.
        /// </summary>
        bool m_blnIsCancel = false;

        SettingsManager m_objSettingsManager;

        #endregion

        #region Constructions

        public RegistryEditor()
		{
			// Load runs only when the form is first shown, so the controls built by
			// InitializeComponent exist by the time it runs.
			Load += RegistryEditor_Load;
			FormClosing += RegistryEditor_FormClosing;
			HelpRequested += RegistryEditor_HelpRequested;

			InitializeComponent();
		}

        #endregion

        #region Private Methods
        /// <summary>
        /// Tests the string by opening and closing an OleDb connection; any exception, including
        /// one from empty or malformed text, yields false.
        /// </summary>
        bool CheckConnectionString(string ConnectionString)
        {
            var connection = new OleDbConnection(ConnectionString);
            bool result;
            try
            {
                connection.Open();
                result = true;
                connection.Close();
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Returns true only when all three strings open; it uses the text in the boxes, saved or
        /// not.
        /// </summary>
        bool CheckAllConnections()
        {
            bool result = false;
            string message = "Unable to connect to {0} with {1}.  Please check the Server\\Instance name, and password and try again";
            // The checks run in the order psUser, psDataWriter, psSysReader and stop at the first
            // failure, so only one message is shown. Each message names the database from the
            // JalvaTo DB box, whatever the connection string holds.
            if (CheckConnectionString(txbUserConnectionString.Text) == false)
            {
                MessageBox.Show(string.Format(message, txbJalvaToDB.Text, "psUser"));
                result = false;
            }
            else if (CheckConnectionString(txbDataWriterConnectionString.Text) == false)
            {
                MessageBox.Show(string.Format(message, txbJalvaToDB.Text, "psDataWriter"));
                result = false;
            }
            else if (CheckConnectionString(txbSysReaderConnectionString.Text) == false)
            {
                MessageBox.Show(string.Format(message, txbJalvaToDB.Text, "psSysReader"));
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }
        #endregion

        #region Event Handlers

        private void RegistryEditor_Load(object sender, EventArgs e)
        {
            // On any failure the form still opens, showing the message plus any inner message.
            // With m_objLorbevelRegistryData left null, saving and the change prompts then do
            // nothing.
            try
            {
                // Must exist before the steps below, since each one reads from it.
                m_objSettingsManager = new SettingsManager();

                // 1. set load state as active
                m_blnIsLoad = true;

                // 2. show the app code
                txbAppCode.Text = m_objSettingsManager.GetAppCode();
                // 3. initialize main registry hive
                LoadMainRegistryHive();

                // 4. initialize other tab pages
                LoadAllRegistryData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + (ex.InnerException != null ? ": " + ex.InnerException.Message : string.Empty));
            }

        }

        private void LoadMainRegistryHive(bool IsAddAppCode = false, string AppCode = "")
        {
            m_objMainRegistryManager = new RegistryManager(My.Resources.Resources.SydeNor, m_objSettingsManager);
        }

        private void LoadAllRegistryData()
        {
            // The key path is the hive from GetJalvaToRegistryHive, a separator and the app code;
            // for example, hive "A" and code "B" give "A\B" on Windows.
            m_objCurrentRegistryManager = new RegistryManager(txbAppCode.Text, m_objSettingsManager, m_objSettingsManager.GetJalvaToRegistryHive() + Path.DirectorySeparatorChar.ToString() + txbAppCode.Text);
            // Set event "DataChanged" for other Tabs
            if ((m_objLorbevelRegistryData != null))
            {
                // Lets the previous binding drop its handlers before a new one replaces it.
                m_objLorbevelRegistryData.RemoveHandlers();
            }
            RegistryEditor objEditor = this;
            // RegistryDataChanged is the callback that toggles Apply.
            lorbevelRegistryData.DataChangedEventHandler objHandler = new lorbevelRegistryData.DataChangedEventHandler(RegistryDataChanged);
            m_objLorbevelRegistryData = new lorbevelRegistryData(ref m_objCurrentRegistryManager, ref objEditor, ref objHandler);

            if (m_blnIsLoad)
            {
                m_blnIsLoad = false;
            }
        }


        private void btnSetFEDir_Click(object sender, EventArgs e)
        {
            string strFolderPath = txbFEDir.Text;
            // The text goes in by ref so SetDirectory can replace it with the chosen folder before
            // the box is updated and focused.
            Utils.Utils.SetDirectory(ref strFolderPath, Environment.SpecialFolder.MyComputer);
            txbFEDir.Text = strFolderPath;
            txbFEDir.Focus();
        }

        private void btnSaveAll_Click(object sender, EventArgs e)
        {
			SaveAll();
        }

        private void SaveAll()
        {
            // Writes only when a binding exists and it reports changes; otherwise nothing is
            // written.
            if ((m_objLorbevelRegistryData != null) && m_objLorbevelRegistryData.IsDataChanged)
            {
                m_objLorbevelRegistryData.SaveDataToRegistry();
            }

        }

        private void RegistryEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false result means the user answered Cancel to the save prompt, so the close is
            // aborted.
            if (SaveAndCheckIsChangesSaved(ChangesEvent.Closing) == false)
                e.Cancel = true;
        }


        /// <summary>
        /// Returns true when AppCode is a subkey of the main hive, or when it matches the
        /// ServerInformation or SessionDB resource names ignoring case, even if no such subkey
        /// exists.
        /// </summary>
        private bool AppCodeIsExist(string AppCode)
        {
            if (!m_objMainRegistryManager.ReadSubKeyNames().Contains(AppCode))
            {
                if (AppCode.ToLower() == My.Resources.Resources.ServerInformation.ToLower() | AppCode.ToLower() == My.Resources.Resources.SessionDB.ToLower())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // If any connection fails, CheckAllConnections has already shown the message, and
            // nothing is saved or closed.
            if (CheckAllConnections())
            {
                // Set before Close so FormClosing does not prompt again after this save.
                m_blnIsCancel = true;

                SaveAll();

                Close();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
			SaveAll();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Unsaved changes are dropped without a prompt.
            m_blnIsCancel = true;

            Close();
        }

        private void RegistryEditor_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control ctlForm = this;
            Utils.Utils.ShowHelp(ref ctlForm, m_objSettingsManager.GetHelpFilePath());
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Control ctlForm = this;
            Utils.Utils.ShowHelp(ref ctlForm, m_objSettingsManager.GetHelpFilePath());
        }

        /// <summary>
        /// Returns false only for a Cancel answer. None (no prompt or no changes), Yes and No all
        /// let the caller proceed, and Yes has already saved inside ShowMessageBoxOnDataChanges.
        /// </summary>
        private bool SaveAndCheckIsChangesSaved(ChangesEvent SaveEvent)
        {
            DialogResult result = DialogResult.None;

            switch (SaveEvent)
            {
                case ChangesEvent.Closing:
                    {
                        if (!m_blnIsCancel)
                        {
                            result = ShowMessageBoxOnDataChanges(ChangesEvent.Closing);
                        }
                        break;
                    }
                case ChangesEvent.LoadAppCode:
                    {
                        if (!m_blnIsLoad)
                        {
                            result = ShowMessageBoxOnDataChanges(ChangesEvent.LoadAppCode);
                        }
                        break;
                    }
            }

            if (result == DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }


        private DialogResult ShowMessageBoxOnDataChanges(ChangesEvent SaveEvent)
        {
            string strTextMessageBox = string.Empty;
            string strTextMessageBoxTitle = string.Empty;

            switch (SaveEvent)
            {
                case ChangesEvent.Closing:
                    {
                        strTextMessageBox = "Save you changes?";
                        strTextMessageBoxTitle = "Save and exit";
                        break;
                    }
                case ChangesEvent.LoadAppCode:
                    {
                        strTextMessageBox = "Save you changes?";
                        strTextMessageBoxTitle = "Save";
                        break;
                    }
            }


            // The prompt appears only when changes are pending; otherwise None is returned, which
            // the caller treats as proceed.
            if ((m_objLorbevelRegistryData != null) && m_objLorbevelRegistryData.IsDataChanged)
            {
                DialogResult result = MessageBox.Show(strTextMessageBox, strTextMessageBoxTitle, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    SaveAll();
                }

                return result;
            }
            else
            {
                return DialogResult.None;
            }

        }

        /// <summary>
        /// Apply stays enabled only while unsaved changes exist.
        /// </summary>
        private void RegistryDataChanged(object sender, DataChangedEventArgs e)
        {
            btnSave.Enabled = e.IsDataChanged;
        }

        private void btnSetInetpubCommonDir_Click(object sender, EventArgs e)
        {
            string strFolderPath = txbInetpubFullCommonPath.Text;
            Utils.Utils.SetDirectory(ref strFolderPath, Environment.SpecialFolder.MyComputer);
            txbInetpubFullCommonPath.Text = strFolderPath;
            txbInetpubFullCommonPath.Focus();
        }

        private void chbIsLogonServer_CheckedChanged(object sender, EventArgs e)
        {
            // The URL box is editable only when this server is not marked as the logon server.
            if (chbIsLogonServer.Checked == true)
            {
                txbLogonServerURL.Enabled = false;
            }
            else
            {
                txbLogonServerURL.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Runs the same checks as Ok but saves nothing; only success gets a message here, since
        /// CheckAllConnections reports failures itself.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            if (CheckAllConnections())
            {
                MessageBox.Show("Database connection is established successfully");
            }
        }

        private void chbMemcachedUse_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
