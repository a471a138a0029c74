using System;
using System.Windows.Forms;
using KW_reader._EWOpis;

namespace KW_reader._Forms
{
    /// <summary>
    /// Asks for the EWOPIS database's connection parameters. The form closes with OK only when the
    /// connection test holds; the connector is then available in Connector.
    /// </summary>
    public partial class FirebirdConnectorForm : Form
    {
        public FirebirdConnector Connector { get; private set; }

        public FirebirdConnectorForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var connector = new FirebirdConnector(txtHost.Text.Trim(), txtDatabase.Text.Trim(), txtUser.Text.Trim(),
                txtPassword.Text, txtCharset.Text.Trim());
            if (!connector.testConnection()) return;
            Connector = connector;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
