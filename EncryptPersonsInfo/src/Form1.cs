/*
 * A WinForms tool that re-keys stored secrets in a database. It decrypts each value with the old
 * master password and re-encrypts it with the new one. The click handlers collect the two
 * passwords and a connection string from the form and hand them to one of two BackgroundWorkers.
 * The person-and-integration worker changes the Password columns; the LDAP worker changes matching
 * Preference values. Each worker pages through rows in batches of 100 inside one serializable
 * transaction, reports per-row progress to a progress bar, and on success writes the new master
 * password to the registry before committing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ZALNETIA.Core.Business;

namespace EncryptPersonsInfo
{
    public partial class Form1
    {
        /// <summary>
        /// The Load and FormClosing handlers are attached here; the designer property setters
        /// attach the button and worker handlers when InitializeComponent assigns the controls.
        /// </summary>
        public Form1()
        {
            base.Load += Form1_Load;
            base.FormClosing += Form1_FormClosing;
            this.InitializeComponent();
        }

        /// <summary>
        /// Turns the plain SQL connection string from the connection control into an Entity
        /// Framework connection string for the Entities context, decrypting the SQL password on the
        /// way.
        /// </summary>
        private string GetConnectionString(string providerConnectionString)
        {
            SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(providerConnectionString);
            // The password is decrypted only when one is present, so integrated-security strings
            // with no Password pass through unchanged.
            if (!string.IsNullOrEmpty(sqlConnectionStringBuilder.Password))
            {
                LorbevelCryptoObject lorbevelCryptoObject = new LorbevelCryptoObject();
                sqlConnectionStringBuilder.Password = lorbevelCryptoObject.Decrypt("AES", sqlConnectionStringBuilder.Password, "<crypto-key>");
            }

            // The metadata points at the DataModel csdl, ssdl and msl resources embedded in any
            // loaded assembly. The result can be passed straight to the Entities constructor.
            return new EntityConnectionStringBuilder
            {
                Provider = "System.Data.SqlClient",
                ProviderConnectionString = sqlConnectionStringBuilder.ToString(),
                Metadata = "res://*/DataModel.DataModel.csdl|res://*/DataModel.DataModel.ssdl|res://*/DataModel.DataModel.msl"
            }.ToString();
        }

        /// <summary>
        /// The connection string is built here on the UI thread, so a bad string or a failed
        /// password decryption throws in the click handler and no worker starts.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // The IsBusy guard ignores repeated clicks while a run is in progress. Calling
            // RunWorkerAsync on a busy worker would throw.
            if (!passwordEncryptor.IsBusy)
            {
                // The anonymous object is read back in the DoWork handler by late binding on the
                // property names, so these three names must stay in step with the names read
                // there.
                passwordEncryptor.RunWorkerAsync(new
                {
                    OldPassword = tbOldPassword.Text,
                    NewPassword = tbNewPassword.Text,
                    ConnectionString = GetConnectionString(ConnectionInfo.GetConnectionString())
                });
            }
        }

        /// <summary>
        /// Previews one user's record in the grid, with the password shown decrypted when an old
        /// master password is entered. Nothing is written back to the database.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            var lorbevelCryptoObject = new LorbevelCryptoObject();
            var decryptionKey = string.Empty;
            var entities = new Entities(GetConnectionString(ConnectionInfo.GetConnectionString()));
            // Input that is not a whole number is ignored without any message.
            if (int.TryParse(tbUserId.Text, out var userId))
            {
                var persons = entities.Persons.Where(p => p.UserId == Conversions.ToDouble(tbUserId.Text)).OrderBy(p => p.UserId)
                    .Take(100).Select(p => p).ToList();
                if (persons.Count > 0)
                {
                    // Decryption is attempted only when an old master password is entered and the
                    // stored password is non-empty. Otherwise the grid shows the stored value as
                    // it is.
                    if (tbOldPassword.Text.Length > 0 && !string.IsNullOrEmpty(persons[0].Password))
                    {
                        try
                        {
                            // In this preview, the old master password text is itself treated as
                            // ciphertext under the fixed key, and the result becomes the key for
                            // the row's password.
                            decryptionKey = lorbevelCryptoObject.Decrypt("AES", tbOldPassword.Text, "<crypto-key>");
                            persons[0].Password = lorbevelCryptoObject.Decrypt("AES", persons[0].Password, decryptionKey);
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            // Any decryption failure, for example a wrong old password, is shown
                            // as a placeholder in the grid instead of an error dialog.
                            persons[0].Password = "***Can not be decrypted***";
                            ProjectData.ClearProjectError();
                        }
                    }

                    // The binding source is cleared first, so the grid always shows exactly the
                    // last user tested.
                    PersonBindingSource.Clear();
                    PersonBindingSource.Add(persons[0]);
                }
                else
                {
                    Interaction.MsgBox("User not found", MsgBoxStyle.OkOnly);
                }
            }
        }

        /// <summary>
        /// Prefills the form from the registry: the stored master password goes into the old
        /// password box and the DataWriter connection string fills the connection control. The
        /// connection password is passed on as stored.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            var value = RegistryManager.GetValue("MasterPassword");
            if (!string.IsNullOrEmpty(value) && value.Length > 0)
            {
                tbOldPassword.Text = value;
            }

            value = RegistryManager.GetValue("WebServer-SQL Server Connection String DataWriter");
            if (!string.IsNullOrEmpty(value))
            {
                var cconnStrMgr = new lorbevelConnectionStringManager();
                cconnStrMgr.ParseConnection(value);
                ConnectionInfo.SetValues(cconnStrMgr.NetworkAddress, cconnStrMgr.InitialCatalog, cconnStrMgr.UserID, cconnStrMgr.PWD);
            }
        }

        // ReSharper disable InconsistentNaming
        private void passwordEncryptor_DoWork(object sender, DoWorkEventArgs e)
        {
            // The three values are read by name from the anonymous object built in btnStart_Click.
            var OldPassword = Conversions.ToString(NewLateBinding.LateGet(e.Argument, null, "OldPassword", new object[0], null, null, null));
            var NewPassword = Conversions.ToString(NewLateBinding.LateGet(e.Argument, null, "NewPassword", new object[0], null, null, null));
            var ConnectionString = Conversions.ToString(NewLateBinding.LateGet(e.Argument, null, "ConnectionString", new object[0], null, null, null));
            var lorbevelCryptoObject = new LorbevelCryptoObject();
            var entities = new Entities(ConnectionString);
            var userIds = new List<int>();
            var integrationIds = new List<Guid>();
            var count = 0;
            // Both queries are ordered by key, so the Skip offsets used later select consecutive,
            // non-overlapping pages.
            IQueryable<Person> persons = entities.Persons.OrderBy(p => p.UserId).Select(p => p);
            IQueryable<itgInstance> integrations = entities.Integrations.OrderBy(p => p.Id).Select(p => p);
            // The connection is opened explicitly so the transaction started below covers every
            // SaveChanges call in this run. Exceptions from Open, the counts or BeginTransaction
            // happen outside the try, so they reach RunWorkerCompleted as e.Error.
            using (DbConnection connection = entities.Connection)
            {
                connection.Open();
                // The total covers both tables so one progress bar spans the whole run. For
                // example, 250 persons and 30 integrations give 280. The checked sum throws on
                // overflow.
                int totalCount = checked(persons.Count() + integrations.Count());

                // All pages are saved inside one serializable transaction, so a failure at any row
                // rolls back every earlier page as well.
                using (DbTransaction dbTransaction = entities.Connection.BeginTransaction(IsolationLevel.Serializable))
                {
                    try
                    {
                        var personBatch = persons.Take(100).ToList();
                        userIds.AddRange(personBatch.ConvertAll(p => p.UserId));
                        while (personBatch.Count > 0)
                        {
                            foreach (var person in personBatch)
                            {
                                // With an empty old password, nothing is decrypted and the current
                                // value is encrypted as it is.
                                if (OldPassword.Length > 0 && !string.IsNullOrEmpty(person.Password))
                                {
                                    person.Password = lorbevelCryptoObject.Decrypt("AES", person.Password, OldPassword);
                                }

                                // With an empty new password, the decrypted value is saved as
                                // plain text. With a non-empty one, null and empty passwords
                                // become an encrypted empty string, so every row ends up with
                                // ciphertext.
                                if (NewPassword.Length > 0)
                                {
                                    if (string.IsNullOrEmpty(person.Password))
                                    {
                                        person.Password = string.Empty;
                                    }

                                    person.Password = lorbevelCryptoObject.Encrypt("AES", person.Password, NewPassword);
                                }

                                // Progress is reported once per row. The percentage is computed on
                                // the UI thread from Count and TotalCount.
                                count = checked((count + 1));
                                ((BackgroundWorker)sender).ReportProgress(0, new
                                {
                                    Count = count,
                                    TotalCount = totalCount
                                });
                            }

                            // Each page of up to 100 rows is saved before the next page is
                            // fetched.
                            entities.SaveChanges();
                            // The offset is the number of rows fetched so far. With 250 persons
                            // the pages start at 0, 100 and 200, holding 100, 100 and 50 rows. The
                            // fetch at 250 returns nothing, which ends the loop.
                            personBatch = persons.Skip(userIds.Count).Take(100).ToList();
                            userIds.AddRange(personBatch.ConvertAll(p => p.UserId));
                        }

                        // Integration passwords go through the same decrypt, re-encrypt, page and
                        // save steps as the persons, using the same crypto object and progress
                        // counter.
                        var integrationBatch = integrations.Take(100).ToList();
                        integrationIds.AddRange(integrationBatch.ConvertAll(p => p.Id));
                        while (integrationBatch.Count > 0)
                        {
                            foreach (var integration in integrationBatch)
                            {
                                if (OldPassword.Length > 0 && !string.IsNullOrEmpty(integration.Password))
                                {
                                    integration.Password = lorbevelCryptoObject.Decrypt("AES", integration.Password, OldPassword);
                                }

                                if (NewPassword.Length > 0)
                                {
                                    if (string.IsNullOrEmpty(integration.Password))
                                    {
                                        integration.Password = string.Empty;
                                    }

                                    integration.Password = lorbevelCryptoObject.Encrypt("AES", integration.Password, NewPassword);
                                }

                                count = checked((count + 1));
                                ((BackgroundWorker)sender).ReportProgress(0, new
                                {
                                    Count = count,
                                    TotalCount = totalCount
                                });
                            }

                            entities.SaveChanges();
                            integrationBatch = integrations.Skip(integrationIds.Count).Take(100).ToList();
                            integrationIds.AddRange(integrationBatch.ConvertAll(p => p.Id));
                        }

                        // The registry value is written before Commit and is not part of the
                        // database transaction. If Commit throws, the catch block sets the old
                        // value back. Here the new password is stored as typed, while the LDAP path
                        // stores it encrypted.
                        RegistryManager.SetValue("MasterPassword", NewPassword);
                        dbTransaction.Commit();
                        e.Result = new
                        {
                            success = true
                        };
                    }
                    catch (Exception exception)
                    {
                        ProjectData.SetProjectError(exception);
                        var ex = exception;
                        // On any failure the stored master password is set back to the old value,
                        // matching the rolled-back data. The next run then starts with it
                        // prefilled.
                        RegistryManager.SetValue("MasterPassword", OldPassword);
                        // Rollback is attempted only while the connection is still open. If the
                        // connection has dropped, the transaction cannot be rolled back from here.
                        if (connection.State == ConnectionState.Open)
                        {
                            dbTransaction.Rollback();
                        }

                        // Walks the InnerException chain and appends each exception's full
                        // ToString text and message, one per line. Entity Framework often wraps
                        // the real cause in inner exceptions.
                        var errorText = string.Empty;
                        for (; ex != null; ex = ex.InnerException)
                        {
                            errorText = $"{errorText} {ex}: {ex.Message}{"\r\n"}";
                        }

                        // Failures caught here are returned in e.Result with success false. They
                        // do not reach e.Error.
                        e.Result = new
                        {
                            success = false,
                            ex = errorText
                        };
                        ProjectData.ClearProjectError();
                    }
                }
            }
        }

        private void passwordEncryptor_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // VB late-bound division of two integers yields a Double, which ToInteger rounds half
            // to even. For example, Count 37 of TotalCount 200 gives 0.185 × 100 = 18.5, which
            // becomes 18.
            pbPasswords.Value = Conversions.ToInteger(Operators.MultiplyObject(Operators.DivideObject(
                RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "Count", new object[0], null, null, null)),
                RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "TotalCount", new object[0], null, null, null))), 100));
            lblPasswords.Text = $"Encrypt Passwords ({RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "Count", new object[0], null, null, null))} of {RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "TotalCount", new object[0], null, null, null))})";
        }

        /// <summary>
        /// Asks for confirmation only when either worker is running. Answering No keeps the form
        /// open; answering Yes closes it while the worker is still running.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((passwordEncryptor.IsBusy | ldapPasswordsEncryptor.IsBusy)
                && Interaction.MsgBox("Do you really want to cancel encoding?", MsgBoxStyle.YesNo, null) == MsgBoxResult.No)
            {
                e.Cancel = true;
            }
        }
        // ReSharper restore InconsistentNaming

        private void passwordEncryptor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is set only for exceptions that escape DoWork, such as connection or
            // counting failures before the inner try. Errors caught inside come back through the
            // success and ex fields of e.Result instead.
            if (e.Error != null)
            {
                MessageBox.Show("Passwords Encryption Error:\r\n" + e.Error.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (Conversions.ToBoolean(NewLateBinding.LateGet(e.Result, null, "success", new object[0], null, null, null)))
            {
                MessageBox.Show("Passwords Encryption - OK", "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(Conversions.ToString(Operators.AddObject("Passwords Encryption Error:\r\n", NewLateBinding.LateGet(e.Result, null, "ex", new object[0], null, null, null))), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // ReSharper disable InconsistentNaming
        private void ldapPasswordsEncryptor_DoWork(object sender, DoWorkEventArgs e)
        {
            // The arguments come from the anonymous object built in btnStartLdap_Click.
            var OldPassword = Conversions.ToString(NewLateBinding.LateGet(e.Argument, null, "OldPassword", new object[0], null, null, null));
            var NewPassword = Conversions.ToString(NewLateBinding.LateGet(e.Argument, null, "NewPassword", new object[0], null, null, null));
            var ConnectionString = Conversions.ToString(NewLateBinding.LateGet(e.Argument, null, "ConnectionString", new object[0], null, null, null));
            string oldMasterKey;
            string encryptedMasterPassword;
            var lorbevelCryptoObject = new LorbevelCryptoObject();
            var entities = new Entities(ConnectionString);
            var preferenceIds = new List<int>();
            var count = 0;
            // Only preference rows with this exact Code are re-encrypted, ordered by PreferenceId
            // so the Skip paging stays consistent.
            IQueryable<Preference> preferences = entities.Preferences.Where(p => p.Code == "ActiveDirectory-LookupUserPassword").OrderBy(p => p.PreferenceId).Select(p => p);
            var connection = entities.Connection;
            int totalCount;
            // The nested try/finally blocks dispose the transaction and then the connection.
            // Failures from Open, Count or BeginTransaction propagate to RunWorkerCompleted as
            // e.Error.
            try
            {
                connection.Open();
                totalCount = preferences.Count();
                var dbTransaction = entities.Connection.BeginTransaction(IsolationLevel.Serializable);
                try
                {
                    var preferenceBatch = preferences.Take(100).ToList();
                    preferenceIds.AddRange(preferenceBatch.ConvertAll(p => p.PreferenceId));
                    while (preferenceBatch.Count > 0)
                    {
                        foreach (var preference in preferenceBatch)
                        {
                            if (OldPassword.Length > 0 && !string.IsNullOrEmpty(preference.Value))
                            {
                                // The old master password is treated as ciphertext under the fixed
                                // key, and its decryption is the real key for each preference
                                // value. It is decrypted again for every row.
                                oldMasterKey = lorbevelCryptoObject.Decrypt("AES", OldPassword, "<crypto-key>");
                                preference.Value = lorbevelCryptoObject.Decrypt("AES", preference.Value, oldMasterKey);
                            }

                            if (NewPassword.Length > 0)
                            {
                                if (string.IsNullOrEmpty(preference.Value))
                                {
                                    preference.Value = string.Empty;
                                }

                                preference.Value = lorbevelCryptoObject.Encrypt("AES", preference.Value, NewPassword);
                            }

                            count = checked((count + 1));
                            ((BackgroundWorker)sender).ReportProgress(0, new
                            {
                                Count = count,
                                TotalCount = totalCount
                            });
                        }

                        entities.SaveChanges();
                        // Pages advance by the number of PreferenceIds fetched so far, in the same
                        // way as the person paging.
                        preferenceBatch = preferences.Skip(preferenceIds.Count).Take(100).ToList();
                        preferenceIds.AddRange(preferenceBatch.ConvertAll(p => p.PreferenceId));
                    }

                    // Here the registry gets the new master password encrypted under the fixed
                    // key. Decrypt_MasterPassword_Click reverses this to show it.
                    encryptedMasterPassword = lorbevelCryptoObject.Encrypt("AES", NewPassword, "<crypto-key>");
                    RegistryManager.SetValue("MasterPassword", encryptedMasterPassword);
                    dbTransaction.Commit();
                    e.Result = new
                    {
                        success = true
                    };
                }
                catch (Exception exception)
                {
                    ProjectData.SetProjectError(exception);
                    var ex = exception;
                    // On failure, the old password text from the form is written back to the
                    // registry unchanged.
                    RegistryManager.SetValue("MasterPassword", OldPassword);
                    if (connection.State == ConnectionState.Open)
                    {
                        dbTransaction.Rollback();
                    }

                    var errorText = string.Empty;
                    for (; ex != null; ex = ex.InnerException)
                    {
                        errorText = $"{errorText} {ex}: {ex.Message}{"\r\n"}";
                    }

                    e.Result = new
                    {
                        success = false,
                        ex = errorText
                    };
                    ProjectData.ClearProjectError();
                    // The return still runs both finally blocks, so the transaction and connection
                    // are disposed on the error path too.
                    return;
                }
                finally
                {
                    if (dbTransaction != null)
                    {
                        ((IDisposable)dbTransaction).Dispose();
                    }
                }
            }
            finally
            {
                if (connection != null)
                {
                    ((IDisposable)connection).Dispose();
                }
            }
        }
        // ReSharper restore InconsistentNaming

        private void ldapPasswordsEncryptor_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Same percentage calculation as the password worker: Count divided by TotalCount
            // times 100, rounded half to even.
            pbLdapPasswords.Value = Conversions.ToInteger(Operators.MultiplyObject(
                Operators.DivideObject(
                RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "Count", new object[0], null, null, null)),
                RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "TotalCount", new object[0], null, null, null))), 100));
            lblLdapPasswords.Text = $"Encrypt LDAP Passwords ({RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "Count", new object[0], null, null, null))} of {RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(e.UserState, null, "TotalCount", new object[0], null, null, null))})";
        }

        private void ldapPasswordsEncryptor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("LDAP Passwords Encryption Error:\r\n" + e.Error.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // success is read by late binding from the anonymous object that the LDAP DoWork
            // stores in e.Result.
            if (Conversions.ToBoolean(NewLateBinding.LateGet(e.Result, null, "success", new object[0], null, null, null)))
            {
                MessageBox.Show("LDAP Passwords Encryption - OK", "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(Conversions.ToString(Operators.AddObject("LDAP Passwords Encryption Error:\r\n", NewLateBinding.LateGet(e.Result, null, "ex", new object[0], null, null, null))), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same guard and argument shape as btnStart_Click, but it starts the worker that
        /// re-encrypts LDAP lookup preferences.
        /// </summary>
        private void btnStartLdap_Click(object sender, EventArgs e)
        {
            if (!ldapPasswordsEncryptor.IsBusy)
            {
                ldapPasswordsEncryptor.RunWorkerAsync(new
                {
                    OldPassword = tbOldPassword.Text,
                    NewPassword = tbNewPassword.Text,
                    ConnectionString = GetConnectionString(ConnectionInfo.GetConnectionString())
                });
            }
        }

        /// <summary>
        /// Loads the connection string profile selected in the connection control from the registry
        /// and shows it with the password decrypted.
        /// </summary>
        private void Decrypt_Click(object sender, EventArgs e)
        {
            var lorbevelCryptoObject = new LorbevelCryptoObject();
            var text = Conversions.ToString(RuntimeHelpers.GetObjectValue(ConnectionInfo.GetVal()));
            var connectionString = string.Empty;
            // Each of the three profile names maps to its own registry value. Any other name
            // leaves the string empty, and the control is left unchanged.
            switch (text)
            {
                case "psDataWriter":
                    connectionString = RegistryManager.GetValue("WebServer-SQL Server Connection String DataWriter");
                    break;
                case "psUser":
                    connectionString = RegistryManager.GetValue("WebServer-SQL Server Connection String");
                    break;
                case "psSysReader":
                    connectionString = RegistryManager.GetValue("WebServer-SQL Server Connection String SysReader");
                    break;
            }

            if (!string.IsNullOrEmpty(connectionString))
            {
                var cconnStrMgr = new lorbevelConnectionStringManager();
                cconnStrMgr.ParseConnection(connectionString);
                // The stored PWD is decrypted with the fixed key, and the plain text goes into the
                // connection control.
                var pData = lorbevelCryptoObject.Decrypt("AES", cconnStrMgr.PWD, "<crypto-key>");
                ConnectionInfo.SetValues(cconnStrMgr.NetworkAddress, cconnStrMgr.InitialCatalog, cconnStrMgr.UserID, pData);
            }
        }

        /// <summary>
        /// Reads the stored master password from the registry, decrypts it with the fixed key and
        /// shows the result in the text box.
        /// </summary>
        private void Decrypt_MasterPassword_Click(object sender, EventArgs e)
        {
            var lorbevelCryptoObject = new LorbevelCryptoObject();
            var encryptedPassword = RegistryManager.GetValue("MasterPassword");
            var password = lorbevelCryptoObject.Decrypt("AES", encryptedPassword, "<crypto-key>");
            txtPass.Text = password;
        }
    }
}
