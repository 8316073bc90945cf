// Stand-in for Microsoft.Data.ConnectionUI.DataConnectionDialog (Data Connection Dialog library): a
// form to pick a data source and provider, edit the connection string's keywords and test it.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    public class DataConnectionDialog : Form
    {
        private readonly ComboBox _dataSourceBox = new ComboBox();
        private readonly ComboBox _providerBox = new ComboBox();
        private readonly PropertyGrid _propertyGrid = new PropertyGrid();
        private readonly TextBox _connectionStringBox = new TextBox();
        private DbConnectionStringBuilder _builder = new DbConnectionStringBuilder();
        private string _connectionString = string.Empty;

        public DataConnectionDialog()
        {
            DataSources = new List<DataSource>();
            UnspecifiedDataSource = new DataSource("Unspecified", "Other");
            BuildLayout();
        }

        public ICollection<DataSource> DataSources { get; }

        /// <summary>The source for "anything else"; callers fill its providers and add it to DataSources.</summary>
        public DataSource UnspecifiedDataSource { get; }

        /// <summary>
        /// There is no setter here, unlike the library's dialog, where a caller can preset the
        /// source; here Show always selects the first entry of DataSources and that source's first
        /// provider.
        /// </summary>
        public DataSource SelectedDataSource
        {
            get { return _dataSourceBox.SelectedItem as DataSource; }
        }

        public DataProvider SelectedDataProvider
        {
            get { return _providerBox.SelectedItem as DataProvider; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value ?? string.Empty;
                LoadBuilder();
            }
        }

        public static DialogResult Show(DataConnectionDialog dialog)
        {
            return Show(dialog, null);
        }

        public static DialogResult Show(DataConnectionDialog dialog, IWin32Window owner)
        {
            if (dialog == null)
            {
                throw new ArgumentNullException(nameof(dialog));
            }

            dialog.FillDataSources();
            return dialog.ShowDialog(owner);
        }

        private void BuildLayout()
        {
            Text = "Connection Properties";
            ClientSize = new Size(440, 460);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            var sourceLabel = new Label { Text = "Data source:", Location = new Point(10, 14), AutoSize = true };
            _dataSourceBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _dataSourceBox.SetBounds(100, 10, 330, 21);
            _dataSourceBox.SelectedIndexChanged += (s, e) => FillProviders();

            var providerLabel = new Label { Text = "Provider:", Location = new Point(10, 44), AutoSize = true };
            _providerBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _providerBox.SetBounds(100, 40, 330, 21);
            _providerBox.SelectedIndexChanged += (s, e) => LoadBuilder();

            _propertyGrid.SetBounds(10, 70, 420, 280);
            _propertyGrid.ToolbarVisible = false;
            _propertyGrid.PropertyValueChanged += (s, e) => UpdateConnectionStringBox();

            _connectionStringBox.SetBounds(10, 360, 420, 50);
            _connectionStringBox.Multiline = true;
            _connectionStringBox.ReadOnly = true;

            var testButton = new Button { Text = "Test Connection", Location = new Point(10, 425), Size = new Size(110, 23) };
            testButton.Click += (s, e) => TestConnection();
            var okButton = new Button { Text = "OK", Location = new Point(274, 425), Size = new Size(75, 23), DialogResult = DialogResult.OK };
            okButton.Click += (s, e) => _connectionString = _builder.ConnectionString;
            var cancelButton = new Button { Text = "Cancel", Location = new Point(355, 425), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };

            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { sourceLabel, _dataSourceBox, providerLabel, _providerBox, _propertyGrid, _connectionStringBox, testButton, okButton, cancelButton });
        }

        private void FillDataSources()
        {
            _dataSourceBox.Items.Clear();
            foreach (var source in DataSources)
            {
                _dataSourceBox.Items.Add(source);
            }
            if (_dataSourceBox.Items.Count > 0)
            {
                _dataSourceBox.SelectedIndex = 0;
            }
        }

        private void FillProviders()
        {
            _providerBox.Items.Clear();
            var source = SelectedDataSource;
            if (source == null)
            {
                return;
            }
            foreach (var provider in source.Providers)
            {
                _providerBox.Items.Add(provider);
            }
            if (_providerBox.Items.Count > 0)
            {
                _providerBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Puts the current connection string into the chosen provider's builder. Keywords that
        /// builder does not know are dropped with an explanation rather than failing the dialog.
        /// </summary>
        private void LoadBuilder()
        {
            var provider = SelectedDataProvider;
            _builder = provider != null ? provider.CreateConnectionStringBuilder() : new DbConnectionStringBuilder();
            try
            {
                _builder.ConnectionString = _connectionString;
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(this, ex.Message, Text);
            }
            _propertyGrid.SelectedObject = _builder;
            UpdateConnectionStringBox();
        }

        private void UpdateConnectionStringBox()
        {
            _connectionStringBox.Text = _builder.ConnectionString;
        }

        private void TestConnection()
        {
            var provider = SelectedDataProvider;
            try
            {
                var factory = DbProviderFactories.GetFactory(provider != null ? provider.InvariantName : "System.Data.SqlClient");
                using (var connection = factory.CreateConnection())
                {
                    connection.ConnectionString = _builder.ConnectionString;
                    connection.Open();
                }
                MessageBox.Show(this, "Test connection succeeded.", Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
