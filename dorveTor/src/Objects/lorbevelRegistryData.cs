/*
 * Binds the settings controls on a RegistryEditor form to eight registry-backed data objects and
 * tracks whether the user has changed anything since the last save. The constructor first hooks
 * change handlers on the form's input controls, then builds a BindingSource for each settings
 * group, binding the form's controls to it. AddData then points each source at a live data object
 * and registers that object for saving. Edits reach IsDataChanged through two paths: the data
 * objects' PropertyChanged events and the control-level handlers, which compare each control with
 * its bound property. Every write to IsDataChanged raises DataChanged. SaveDataToRegistry writes
 * every object back and clears the flag, and RemoveHandlers undoes the control hooks and the
 * constructor's callback subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using dorveTor.Events;
using dorveTor.Implementations;
using dorveTor.Interfaces;
using dorveTor.My.Resources;

namespace dorveTor.Objects
{
    /// <summary>
    /// Owns the registered data objects and the dirty flag for one RegistryEditor, and reports
    /// every flag write through DataChanged.
    /// </summary>
    public class lorbevelRegistryData
    {

        /// <summary>
        /// Signature of the callback that receives each flag write, carried in a
        /// DataChangedEventArgs built from the new IsDataChanged value.
        /// </summary>
        public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);

        /// <summary>
        /// Data objects in registration order: SMTP, BatchJobs, LoadBalance, Path, CrystalReport,
        /// Debug, OtherSettings, Database. SaveDataToRegistry walks them in this order.
        /// </summary>
        private List<IRegistryDataObject> m_lstLorbevelDataObjects;
        private bool m_blnIsDataChanged;
        /// <summary>
        /// The setter raises DataChanged on every assignment, even when the value is unchanged, so
        /// listeners can see repeated true or false notifications.
        /// </summary>
        public bool IsDataChanged
        {
            get
            {
                return m_blnIsDataChanged;
            }
            // Private: only the change handlers set this to true, and only the constructor and
            // SaveDataToRegistry set it to false.
            private set
            {
                m_blnIsDataChanged = value;
                NotifyDataChanged(m_blnIsDataChanged);
            }
        }
        /// <summary>
        /// The editor form whose named controls the Create methods bind and whose control tree
        /// FindControls walks.
        /// </summary>
        private RegistryEditor m_objParent;
        private bool m_blnIsDBConnectionBindingComplete;

        /// <summary>
        /// Kept so RemoveHandlers can unsubscribe the same delegate the constructor added.
        /// </summary>
        private DataChangedEventHandler m_objDataChangedFunc;
        public event DataChangedEventHandler DataChanged;

        /// <summary>
        /// Order matters. The callback is subscribed before IsDataChanged is first set, so it
        /// receives the initial false. m_objParent must be assigned before any Create method runs,
        /// because each of them dereferences it. Control handlers are hooked before the data
        /// objects are attached, so values pushed into controls by binding also pass through
        /// DataChangedHandler, which flags a change only when a control differs from its bound
        /// property.
        /// </summary>
        public lorbevelRegistryData(ref RegistryManager RegistryManager,ref RegistryEditor Parent, ref DataChangedEventHandler DataChangedFunc)
        {
            this.m_blnIsDBConnectionBindingComplete = false;

            this.m_objDataChangedFunc = DataChangedFunc;
            DataChanged += m_objDataChangedFunc;
            // Goes through the setter, so the caller's DataChangedFunc is invoked once with false
            // during construction.
            IsDataChanged = false;

            this.m_lstLorbevelDataObjects = new List<IRegistryDataObject>();
            this.m_objParent = Parent;

            // FindControls takes a ref Control, so a Control-typed local is needed. FindControls
            // never reassigns it, and the cast back on the next line yields the same form.
            Control m_objParParent = Parent;
            this.FindControls(ref m_objParParent);
            Parent = (RegistryEditor)m_objParParent;

            // Each block below follows one pattern: create the data object from the shared
            // RegistryManager, build or reuse the BindingSource that the form's controls are bound
            // to, and then let AddData attach the object to that source.
            SMTP objSMTP = new SMTP(ref RegistryManager);
            BindingSource srcSMTP = CreateSMTPBindingSource();
            AddData(objSMTP, ref srcSMTP);

            BatchJobs objBatchJobs = new BatchJobs(ref RegistryManager);
            BindingSource srcBatchJobs = CreateBatchJobsBindingSource();
            AddData(objBatchJobs, ref srcBatchJobs);

            LoadBalance objLoadBalance = new LoadBalance(ref RegistryManager);
            BindingSource srcLoadBalance = CreateLoadBalanceBindingSource();
            AddData(objLoadBalance, ref srcLoadBalance);

            Path objPath = new Path(ref RegistryManager);
            BindingSource srcPath = CreatePathBindingSource();
            AddData(objPath, ref srcPath);

            CrystalReport objCrystalReport = new CrystalReport(ref RegistryManager);
            BindingSource SrcCrystalReport = CreateCrystalReportBindingSource();
            AddData(objCrystalReport, ref SrcCrystalReport);

            // Debug gets a source with no bound controls. AddData still tracks its PropertyChanged
            // events and includes it in SaveDataToRegistry.
            Debug objDebug = new Debug(ref RegistryManager);
            BindingSource srcDebug = CreateDebugBindingSource();
            AddData(objDebug, ref srcDebug);

            OtherSettings objOtherSettings = new OtherSettings(ref RegistryManager);
            BindingSource srcOtherSettings = CreateOtherSettingsBindingSource();
            AddData(objOtherSettings, ref srcOtherSettings);

            Database objDatabase= new Database(ref RegistryManager);
            BindingSource srcDatabase = CreateDatabaseBindingSource();
            AddData(objDatabase, ref srcDatabase);
        }

        /// <summary>
        /// DataObject must implement both INotifyPropertyChanged and IRegistryDataObject; if either
        /// cast fails, this throws InvalidCastException.
        /// </summary>
        private void AddData(object DataObject, ref BindingSource BindingSource)
        {
            ((INotifyPropertyChanged)DataObject).PropertyChanged += PropertyChanged;
            // Replacing the typeof placeholder with the instance is what makes every binding
            // already attached to this source show the object's current values.
            BindingSource.DataSource = RuntimeHelpers.GetObjectValue(DataObject);
            // The object is read back from DataSource, so the list holds exactly what the controls
            // are bound to.
            this.m_lstLorbevelDataObjects.Add((IRegistryDataObject)BindingSource.DataSource);
        }

        /// <summary>
        /// Saves in registration order. If any save throws, the later objects are not saved and the
        /// flag stays true because the reset below is never reached.
        /// </summary>
        public void SaveDataToRegistry()
        {
            foreach (IRegistryDataObject DataObject in this.m_lstLorbevelDataObjects)
            {
                DataObject.SaveKeysValueToRegistry();
            }

            // Raises DataChanged(false) so listeners see that the form now matches what was
            // written.
            this.IsDataChanged = false;
        }

        /// <summary>
        /// Reacts only to the false-to-true transition, so a burst of property changes produces a
        /// single DataChanged(true) until the next save resets the flag.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.IsDataChanged == false) { this.IsDataChanged = true; }
        }

        /// <summary>
        /// Builds the BatchJobs source. The DataSource is set to the type rather than an instance
        /// so the Binding objects can resolve property names like EmailFromAddress before AddData
        /// supplies the real object.
        /// </summary>
        private BindingSource CreateBatchJobsBindingSource()
        {
            BindingSource result;
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(BatchJobs);

            // The controls are checked in order. The first control that already has a binding ends
            // the method and returns that binding's existing source instead of the new one, so
            // building against the same form a second time reuses the earlier sources. Controls
            // checked before that point have already been bound to the discarded new source.
            if ((this.m_objParent.txbBatchJobsEmailFromAddress.DataBindings.Count == 0))
            {
                // The bound property name comes from the Resources string, and formattingEnabled
                // is true so type conversion and formatting run between the control and the
                // property.
                m_objParent.txbBatchJobsEmailFromAddress.DataBindings.Add(new Binding(Resources.Text, bindingSource, "EmailFromAddress", true));
            }
            else { result = ((BindingSource)((BindingsCollection)m_objParent.txbBatchJobsEmailFromAddress.DataBindings)[0].DataSource); return result; }

            if ((this.m_objParent.cbxBatchJobsEmailMethod.DataBindings.Count == 0))
            {
                m_objParent.cbxBatchJobsEmailMethod.DataBindings.Add(new Binding(Resources.SelectedItem, bindingSource, "EmailMethodCDONTSorSMTP", true));
            }
            else { result = ((BindingSource)((BindingsCollection)m_objParent.cbxBatchJobsEmailMethod.DataBindings)[0].DataSource); return result; }

            if ((this.m_objParent.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.DataBindings.Count == 0))
            {
                m_objParent.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.DataBindings.Add(new Binding(Resources.Checked, bindingSource, "VALRIVIAHostedEnterpriseSeperateDB", true));
            }
            else { result = ((BindingSource)((BindingsCollection)m_objParent.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.DataBindings)[0].DataSource); return result; }

            // Reached only when every control in this group was unbound, so all of them now point
            // at the new source.
            result = bindingSource;

            return result;
        }

        /// <summary>
        /// Binds only the version text box; it returns the existing source if that box is already
        /// bound.
        /// </summary>
        private BindingSource CreateCrystalReportBindingSource()
        {
            BindingSource result;
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(CrystalReport);

            if ((this.m_objParent.txbCrystalReportsVersion.DataBindings.Count == 0))
            {
                m_objParent.txbCrystalReportsVersion.DataBindings.Add(new Binding(Resources.Text, bindingSource, "ObjectVersion", true));
            }
            else
            {
                result = (BindingSource)((BindingsCollection)m_objParent.txbCrystalReportsVersion.DataBindings)[0].DataSource;
                return result;
            }

            result = bindingSource;

            return result;
        }

        /// <summary>
        /// Same pattern as the BatchJobs source, across the ten database-related controls. The
        /// first control found already bound ends the method early with that control's source.
        /// </summary>
        private BindingSource CreateDatabaseBindingSource()
        {
            BindingSource result;
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(Database);

            if ((this.m_objParent.txbUserConnectionString.DataBindings.Count == 0))
            {
                m_objParent.txbUserConnectionString.DataBindings.Add(new Binding(Resources.Text, bindingSource, "CommonConnectionString", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.txbUserConnectionString.DataBindings)[0].DataSource; return result; }

            if ((m_objParent.txbDataWriterConnectionString.DataBindings.Count == 0))
            {
                m_objParent.txbDataWriterConnectionString.DataBindings.Add(new Binding(Resources.Text, bindingSource, "DataWriterConnectionString", true));
            }
            else { result = ((BindingSource)((BindingsCollection)this.m_objParent.txbDataWriterConnectionString.DataBindings)[0].DataSource); return result; }

            if ((this.m_objParent.txbSysReaderConnectionString.DataBindings.Count == 0))
            {
                m_objParent.txbSysReaderConnectionString.DataBindings.Add(new Binding(Resources.Text, bindingSource, "SysReaderConnectionString", true));
            }
            else { result = ((BindingSource)((BindingsCollection)m_objParent.txbSysReaderConnectionString.DataBindings)[0].DataSource); return result; }

            if ((this.m_objParent.txbDataWriterPassword.DataBindings.Count == 0))
            {
                m_objParent.txbDataWriterPassword.DataBindings.Add(new Binding(Resources.Text, bindingSource, "DataWriterPassword", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.txbDataWriterPassword.DataBindings)[0].DataSource; return result; }

            if ((this.m_objParent.txbSessionDB.DataBindings.Count == 0))
            {
                m_objParent.txbSessionDB.DataBindings.Add(new Binding(Resources.Text, bindingSource, "SessionDB", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.txbSessionDB.DataBindings)[0].DataSource; return result; }

            if ((this.m_objParent.txbJalvaToDB.DataBindings.Count == 0))
            {
                m_objParent.txbJalvaToDB.DataBindings.Add(new Binding(Resources.Text, bindingSource, "JalvaToDB", true));
            }
            else { result = (BindingSource)((BindingsCollection)this.m_objParent.txbJalvaToDB.DataBindings)[0].DataSource; return result; }

            if ((this.m_objParent.txbSysReaderPassword.DataBindings.Count == 0))
            {
                m_objParent.txbSysReaderPassword.DataBindings.Add(new Binding(Resources.Text, bindingSource, "SysReaderPassword", true));
            }
            else { result = ((BindingSource)((BindingsCollection)this.m_objParent.txbSysReaderPassword.DataBindings)[0].DataSource); return result; }

            if ((m_objParent.txbUserPassword.DataBindings.Count == 0))
            {
                m_objParent.txbUserPassword.DataBindings.Add(new Binding(Resources.Text, bindingSource, "UserPassword", true));
            }
            else { result = ((BindingSource)((BindingsCollection)m_objParent.txbUserPassword.DataBindings)[0].DataSource); return result; }

            if ((this.m_objParent.txbSqlServerInstance.DataBindings.Count == 0))
            {
                m_objParent.txbSqlServerInstance.DataBindings.Add(new Binding(Resources.Text, bindingSource, "SqlServerInstance", true));
            }
            else { result = ((BindingSource)((BindingsCollection)this.m_objParent.txbSqlServerInstance.DataBindings)[0].DataSource); return result; }

            // The session timeout control is bound through the Value resource property rather than
            // Text, which matches a numeric control; DataChangedHandler compares
            // NumericUpDown.Value for such controls.
            if ((this.m_objParent.txbSessionDbTimeout.DataBindings.Count == 0))
            {
                m_objParent.txbSessionDbTimeout.DataBindings.Add(new Binding(Resources.Value, bindingSource, "SessionDbTimeout", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.txbSessionDbTimeout.DataBindings)[0].DataSource; return result;}

            result = bindingSource;

            return result;
        }

        /// <summary>
        /// Binds no controls, so nothing can end this method early; it always returns a new source
        /// typed to Debug.
        /// </summary>
        private BindingSource CreateDebugBindingSource()
        {
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(Debug);
            return bindingSource;
        }

        /// <summary>
        /// Binds the two LoadBalance check boxes through Checked and the logon URL box through
        /// Text. It uses the same early return when a control is already bound.
        /// </summary>
        private BindingSource CreateLoadBalanceBindingSource()
        {
            BindingSource result;
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(LoadBalance);

            if ((m_objParent.chbForceSSL.DataBindings.Count == 0))
            {
                m_objParent.chbForceSSL.DataBindings.Add(new Binding(Resources.Checked, bindingSource, "ForceSSL", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.chbForceSSL.DataBindings)[0].DataSource; return result; }

            if ((this.m_objParent.chbIsLogonServer.DataBindings.Count == 0))
            {
                m_objParent.chbIsLogonServer.DataBindings.Add(new Binding(Resources.Checked, bindingSource, "IsLogonServer", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.chbIsLogonServer.DataBindings)[0].DataSource; return result; }

            if ((this.m_objParent.txbLogonServerURL.DataBindings.Count == 0))
            {
                m_objParent.txbLogonServerURL.DataBindings.Add(new Binding(Resources.Text, bindingSource, "LogonServerURL", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.txbLogonServerURL.DataBindings)[0].DataSource; return result; }

            result = bindingSource;

            return result;
        }

        /// <summary>
        /// Binds the two path text boxes. An existing binding on either box causes its source to be
        /// returned instead.
        /// </summary>
        private BindingSource CreatePathBindingSource()
        {
            BindingSource result;
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(Path);

            if ((this.m_objParent.txbFEDir.DataBindings.Count == 0))
            {
                m_objParent.txbFEDir.DataBindings.Add(new Binding(Resources.Text, bindingSource, "FEDir", true));
            }
            else { result = ((BindingSource)((BindingsCollection)m_objParent.txbFEDir.DataBindings)[0].DataSource); return result; }

            if ((m_objParent.txbInetpubFullCommonPath.DataBindings.Count == 0))
            {
                m_objParent.txbInetpubFullCommonPath.DataBindings.Add(new Binding(Resources.Text, bindingSource, "InetpubFullCommonPath", true));
            }
            else { result = ((BindingSource)((BindingsCollection)m_objParent.txbInetpubFullCommonPath.DataBindings)[0].DataSource); return result; }

            result = bindingSource;

            return result;
        }

        /// <summary>
        /// Binds the eight SMTP controls. Check boxes use Checked, the timeout uses Value, and the
        /// rest use Text.
        /// </summary>
        private BindingSource CreateSMTPBindingSource()
        {
            BindingSource result;
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(SMTP);

            if ((this.m_objParent.txbSMTPMailServerAddress.DataBindings.Count == 0))
            {
                m_objParent.txbSMTPMailServerAddress.DataBindings.Add(new Binding(Resources.Text, bindingSource, "MailServerAddress", true));
            }
            else{result = ((BindingSource)((BindingsCollection)this.m_objParent.txbSMTPMailServerAddress.DataBindings)[0].DataSource);return result;}

            if ((this.m_objParent.txbSMTPMailServerPassword.DataBindings.Count == 0))
            {
                m_objParent.txbSMTPMailServerPassword.DataBindings.Add(new Binding(Resources.Text, bindingSource, "MailServerPassword", true));
            }
            else{result = ((BindingSource)((BindingsCollection)m_objParent.txbSMTPMailServerPassword.DataBindings)[0].DataSource);return result;}

            if ((m_objParent.chbSMTPMailServerSendEmailFromDefaultAlways.DataBindings.Count == 0))
            {
                m_objParent.chbSMTPMailServerSendEmailFromDefaultAlways.DataBindings.Add(new Binding(Resources.Checked, bindingSource, "MailServerSendEmailFromDefaultAlways", true));
            }
            else{result = ((BindingSource)((BindingsCollection)this.m_objParent.chbSMTPMailServerSendEmailFromDefaultAlways.DataBindings)[0].DataSource);return result;}

            if ((m_objParent.txbSMTPMailServerSendEmailFromDefault.DataBindings.Count == 0))
            {
                m_objParent.txbSMTPMailServerSendEmailFromDefault.DataBindings.Add(new Binding(Resources.Text, bindingSource, "MailServerSendEmailFromDefault", true));
            }
            else{result = ((BindingSource)((BindingsCollection)m_objParent.txbSMTPMailServerSendEmailFromDefault.DataBindings)[0].DataSource);return result;}

            if ((this.m_objParent.chbSMTPMailServerSendEmails.DataBindings.Count == 0))
            {
                m_objParent.chbSMTPMailServerSendEmails.DataBindings.Add(new Binding(Resources.Checked, bindingSource, "MailServerSendEmails", true));
            }
            else{result = ((BindingSource)((BindingsCollection)m_objParent.chbSMTPMailServerSendEmails.DataBindings)[0].DataSource);return result;}

            if ((m_objParent.txbSMTPMailServerSendEmailToOnly.DataBindings.Count == 0))
            {
                m_objParent.txbSMTPMailServerSendEmailToOnly.DataBindings.Add(new Binding(Resources.Text, bindingSource, "MailServerSendEmailToOnly", true));
            }
            else{result = ((BindingSource)((BindingsCollection)m_objParent.txbSMTPMailServerSendEmailToOnly.DataBindings)[0].DataSource);return result;}

            // A Value binding means DataChangedHandler compares the control's Value, not its Text,
            // for this field.
            if ((m_objParent.txbSMTPMailServerTimeOut.DataBindings.Count == 0))
            {
                m_objParent.txbSMTPMailServerTimeOut.DataBindings.Add(new Binding(Resources.Value, bindingSource, "MailServerTimeOut", true));
            }
            else{result = ((BindingSource)((BindingsCollection)this.m_objParent.txbSMTPMailServerTimeOut.DataBindings)[0].DataSource);return result;}

            if ((m_objParent.txbSMTPMailServerUserName.DataBindings.Count == 0))
            {
                m_objParent.txbSMTPMailServerUserName.DataBindings.Add(new Binding(Resources.Text, bindingSource, "MailServerUserName", true));
            }
            else{result = ((BindingSource)((BindingsCollection)m_objParent.txbSMTPMailServerUserName.DataBindings)[0].DataSource);return result;}

            result = bindingSource;

            return result;
        }

        /// <summary>
        /// Binds the five OtherSettings controls with the same check-then-bind sequence. Each
        /// control that already has a binding makes the method return the source taken from a
        /// binding in its else branch.
        /// </summary>
        private BindingSource CreateOtherSettingsBindingSource()
        {
            BindingSource result;
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = typeof(OtherSettings);

            if ((m_objParent.txbIPAddress.DataBindings.Count == 0))
            {
                m_objParent.txbIPAddress.DataBindings.Add(new Binding(Resources.Text, bindingSource, "IPAddress", true));
            }
            else{result = ((BindingSource)((BindingsCollection)m_objParent.txbIPAddress.DataBindings)[0].DataSource);return result;}
            
            if ((m_objParent.chbPerformanceLoggingEnabled.DataBindings.Count == 0))
            {
                m_objParent.chbPerformanceLoggingEnabled.DataBindings.Add(new Binding(Resources.Checked, bindingSource, "PerformanceLoggingEnabled", true));
            }
            else{result = ((BindingSource)((BindingsCollection)m_objParent.chbPerformanceLoggingEnabled.DataBindings)[0].DataSource);return result;}

            if ((m_objParent.txbSupportTicketURL.DataBindings.Count == 0))
            {
                m_objParent.txbSupportTicketURL.DataBindings.Add(new Binding(Resources.Text, bindingSource, "SupportTicketURL", true));
            }
            else{result = (BindingSource)((BindingsCollection)m_objParent.txbSupportTicketURL.DataBindings)[0].DataSource;return result;}

            if ((m_objParent.chbMemcachedUse.DataBindings.Count == 0))
            {
                m_objParent.chbMemcachedUse.DataBindings.Add(new Binding(Resources.Checked, bindingSource, "MemcachedUse", true));
            }
            else {result = (BindingSource)((BindingsCollection)m_objParent.chbPerformanceLoggingEnabled.DataBindings)[0].DataSource;return result;}

            
            if ((m_objParent.txtMemcachedConnectionString.DataBindings.Count == 0))
            {
                m_objParent.txtMemcachedConnectionString.DataBindings.Add(new Binding(Resources.Text, bindingSource, "MemcachedConnectionString", true));
            }
            else { result = (BindingSource)((BindingsCollection)m_objParent.txtMemcachedConnectionString.DataBindings)[0].DataSource; return result; }

            result = bindingSource;

            return result;
        }

        /// <summary>
        /// Attached by FindControls to the change event of each supported control. It reads the
        /// control's first binding, looks up the bound property through the binding manager's item
        /// properties, and reads that property from the manager's Current object. The flag is set
        /// only when the control's value differs. For example, typing "mail2" into a box bound to a
        /// property holding "mail" sets the flag, and nothing here clears it if the text is typed
        /// back to "mail". Unlike PropertyChanged, it assigns true without checking, so each
        /// differing event raises DataChanged(true) again.
        /// </summary>
        private void DataChangedHandler(object sender, EventArgs e)
        {
            BindingManagerBase objBindingManager = null;
            string strBindingField;
           
            // Unbound text boxes are skipped; without the count check, indexing [0] would throw.
            if ((sender is TextBox) && (((TextBox)sender).DataBindings.Count > 0))
            {
                objBindingManager = ((BindingsCollection)((TextBox)sender).DataBindings)[0].BindingManagerBase;
                strBindingField = ((BindingsCollection)((TextBox)sender).DataBindings)[0].BindingMemberInfo.BindingField;
                // The VB comparison runs with TextCompare false, so string comparison is binary
                // and case-sensitive.
                if( Operators.ConditionalCompareObjectNotEqual(((TextBox)sender).Text, objBindingManager.GetItemProperties()[strBindingField].GetValue(RuntimeHelpers.GetObjectValue(objBindingManager.Current)), false))
                {
                    this.IsDataChanged = true;
                }
            }
            else if ((sender is CheckBox) && (((CheckBox)sender).DataBindings.Count > 0))
            {
                objBindingManager = ((BindingsCollection)((CheckBox)sender).DataBindings)[0].BindingManagerBase;
                strBindingField = ((BindingsCollection)((CheckBox)sender).DataBindings)[0].BindingMemberInfo.BindingField;
                if(Operators.ConditionalCompareObjectNotEqual(((CheckBox)sender).Checked,objBindingManager.GetItemProperties()[strBindingField].GetValue(RuntimeHelpers.GetObjectValue(objBindingManager.Current)), false))
                {
                    this.IsDataChanged = true;
                }
            }
            else if ((sender is NumericUpDown))
            {
                // The bound comparison uses Value, which pairs with the Value bindings set up for
                // the timeout controls.
                if (( ((NumericUpDown)sender).DataBindings.Count > 0))
                {
                    objBindingManager = ((BindingsCollection)((NumericUpDown)sender).DataBindings)[0].BindingManagerBase;
                    strBindingField = ((BindingsCollection)((NumericUpDown)sender).DataBindings)[0].BindingMemberInfo.BindingField;
                    if(Operators.ConditionalCompareObjectNotEqual(((NumericUpDown)sender).Value,objBindingManager.GetItemProperties()[strBindingField].GetValue(RuntimeHelpers.GetObjectValue(objBindingManager.Current)), false))
                    { 
                        this.IsDataChanged = true;
                    }
                }
            }
            else if ((sender is ComboBox))
            {
                // Hooked on TextChanged in FindControls, but the comparison uses SelectedItem,
                // which matches the SelectedItem binding on the email method combo box.
                if (( ((ComboBox)sender).DataBindings.Count > 0))
                {
                    objBindingManager = ((BindingsCollection)((ComboBox)sender).DataBindings)[0].BindingManagerBase;
                    strBindingField = ((BindingsCollection)((ComboBox)sender).DataBindings)[0].BindingMemberInfo.BindingField;
                    if(Operators.ConditionalCompareObjectNotEqual(((ComboBox)sender).SelectedItem,objBindingManager.GetItemProperties()[strBindingField].GetValue(RuntimeHelpers.GetObjectValue(objBindingManager.Current)), false))
                    { 
                        this.IsDataChanged = true;
                    }
                }
            }
            else if ((sender is DateTimePicker))
            {
                // Date pickers are compared as parsed dates rather than as text, so two texts
                // naming the same moment do not count as a change.
                if ((((DateTimePicker)sender).DataBindings.Count > 0))
                {
                   
                    objBindingManager = ((BindingsCollection)((DateTimePicker)sender).DataBindings)[0].BindingManagerBase;
                    strBindingField = ((BindingsCollection)((DateTimePicker)sender).DataBindings)[0].BindingMemberInfo.BindingField;

                    // & binds tighter than &&, so both minimum-date string checks are evaluated
                    // first, and DateTime.Parse runs only when the picker text matches neither
                    // resource string. A picker showing either minimum value is therefore never
                    // treated as changed.
                    if(Operators.CompareString(((DateTimePicker)sender).Text, Resources.MinDateString, false) != 0 & Operators.CompareString(((DateTimePicker)sender).Text, Resources.MinDateTimeString, false) != 0 && DateTime.Compare(DateTime.Parse(((DateTimePicker)sender).Text), DateTime.Parse(Conversions.ToString(objBindingManager.GetItemProperties()[strBindingField].GetValue(RuntimeHelpers.GetObjectValue(objBindingManager.Current))))) != 0)
                    {
                        this.IsDataChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the control tree recursively, adding or removing the change handlers. Only
        /// controls whose runtime type name exactly matches one of the five supported names are
        /// hooked, so a derived control class falls to the else branch and is searched as a
        /// container instead.
        /// </summary>
        private void FindControls(ref Control ParentControl, bool IsRemoveHandlers = false)
        {
            // Only controls that are not one of the five supported types are recursed into, so
            // children nested inside a matched control are never visited.
            foreach(Control control in ParentControl.Controls)
            {
                // Compares by type name rather than with is, so a subclass never matches one of
                // the supported types.
                var objControlType = control.GetType().Name;

                if ((Operators.CompareString(objControlType, typeof(TextBox).Name, false) == 0))
                {
                    // Removal builds new delegates, which works because delegates over the same
                    // method and target compare equal. Removing when nothing was added does
                    // nothing.
                    if (IsRemoveHandlers)
                    {
                        ((TextBox)control).TextChanged -= new EventHandler(DataChangedHandler);
                        ((TextBox)control).Validated -= new EventHandler(ValidatedHandler);
                    }
                    else
                    {
                        ((TextBox)control).TextChanged += new EventHandler(DataChangedHandler);
                        ((TextBox)control).Validated += new EventHandler(ValidatedHandler);
                    }
                }
                else if ((Operators.CompareString(objControlType, typeof(CheckBox).Name, false) == 0))
                {
                    // Check boxes signal through CheckedChanged and get no Validated handler, so
                    // only text boxes trigger ValidatedHandler.
                    if (IsRemoveHandlers) { ((CheckBox)control).CheckedChanged -= new EventHandler(DataChangedHandler); }
                    else { ((CheckBox)control).CheckedChanged += new EventHandler(DataChangedHandler); }
                }
                else if ((Operators.CompareString(objControlType, typeof(NumericUpDown).Name, false) == 0))
                {
                    if (IsRemoveHandlers) { ((NumericUpDown)control).ValueChanged -= new EventHandler(DataChangedHandler); }
                    else { ((NumericUpDown)control).ValueChanged += new EventHandler(DataChangedHandler); }
                }
                else if ((Operators.CompareString(objControlType, typeof(ComboBox).Name, false) == 0))
                {
                    // Combo boxes are hooked on TextChanged, so typing in an editable combo box
                    // also runs the SelectedItem comparison.
                    if (IsRemoveHandlers) { ((ComboBox)control).TextChanged -= new EventHandler(DataChangedHandler); }
                    else { ((ComboBox)control).TextChanged += new EventHandler(DataChangedHandler); }
                }
                else if ((Operators.CompareString(objControlType, typeof(DateTimePicker).Name, false) == 0))
                {
                    // The date picker uses ValueChanged, and DataChangedHandler compares its Text
                    // after parsing it.
                    if (IsRemoveHandlers) { ((DateTimePicker)control).ValueChanged -= new EventHandler(DataChangedHandler); }
                    else { ((DateTimePicker)control).ValueChanged += new EventHandler(DataChangedHandler); }
                    
                }
                else
                {
                    // Any other control, including panels, group boxes and tab pages, is treated
                    // as a container, so the form's nested layout is fully searched.
                    Control objChildControl = control;
                    FindControls(ref objChildControl, IsRemoveHandlers);
                }
            }
        }

        /// <summary>
        /// Call before discarding this instance. Otherwise the form's controls keep delegates to it
        /// and keep reporting changes through it.
        /// </summary>
        public void RemoveHandlers()
        {
            // Uses the same traversal with IsRemoveHandlers set, so exactly the controls hooked in
            // the constructor are unhooked if the form's control tree is unchanged.
            Control objParent = this.m_objParent;
            this.FindControls(ref objParent, true);
            this.m_objParent = (RegistryEditor)objParent;
            // Unsubscribes the callback the constructor added, so later flag writes no longer
            // reach it.
            DataChanged -= m_objDataChangedFunc;
        }

        /// <summary>
        /// Copies the event to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        private void NotifyDataChanged(bool IsDataChanged)
        {
            DataChangedEventHandler dataChangedEvent = this.DataChanged;
            if (dataChangedEvent != null){dataChangedEvent(this, new DataChangedEventArgs(IsDataChanged));}
        }

        /// <summary>
        /// Runs after a text box passes validation. At that point the binding has written the text
        /// into the data object.
        /// </summary>
        private void ValidatedHandler(object sender, EventArgs e)
        {
            
            // Unbound text boxes have no source to refresh and are ignored.
            if((sender is TextBox) && (((TextBox)sender).DataBindings.Count > 0))
            {
                var objBindingSource = (BindingSource)((BindingsCollection)((TextBox)sender).DataBindings)[0].DataSource;
                // Passing false tells the source that only values changed, not the property list.
                // Every control on that source then rereads its value, so formatted values written
                // back by the object show up in the form.
                objBindingSource.ResetBindings(false);
            }
        }

      
    }
}
