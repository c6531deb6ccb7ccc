/*
 * Edits the add-in's user-scoped Settings. Load copies them into the fields; Save trims most of
 * them, writes them back, saves, then runs the credential check; Cancel closes without writing
 * anything. The constructor keeps controls that belong to another window, so Save and the check
 * change that window directly. Save copies the sender number into that window's sender box, and
 * the check either shows the balance and enables Send, or disables Send and shows an orange
 * prompt. The check reads the proxy choice from Settings, so it follows the last saved values, not
 * the fields.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace RenviRen_SMS_Outlook_Addin
{
    public class frmSettings : Form
    {
        private Label lblCreditsRemaining;
        private Button btnSend;
        private Button btnRecharge;
        private Button btnSettings;
        private Label lblSettings;
        private TextBox txtSMSFrom;

        /// <summary>
        /// The controls of the Send SMS window that the credential check updates.
        /// </summary>
        public frmSettings(Label lblCreditsRemaining, Button btnSend, Button btnRecharge, Button btnSettings, Label lblSettings, TextBox txtSMSFrom)
        {
            InitializeComponent();
            this.lblCreditsRemaining = lblCreditsRemaining; this.btnSend = btnSend; this.btnRecharge = btnRecharge;
            this.btnSettings = btnSettings; this.lblSettings = lblSettings; this.txtSMSFrom = txtSMSFrom;
            // Constructing the dialog already overwrites the other window's sender box with the
            // saved number, even if the dialog is never shown or is cancelled.
            txtSMSFrom.Text = Properties.Settings.Default.SenderNumber;
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            Properties.Settings settings = Properties.Settings.Default;
            txtUserName.Text = settings.UserName; txtSecureKey.Text = settings.SecureKey; txtSenderNumber.Text = settings.SenderNumber;
            // The connection choice is stored as a string: only "1" selects the proxy, and any
            // other value, including the default "0", selects the default connection.
            rbProxy.Checked = settings.ConnectToInternet == "1"; rbDefault.Checked = !rbProxy.Checked;
            txtProxyHostName.Text = settings.ProxyHostName; txtProxyPort.Text = settings.ProxyPort;
            txtProxyUserId.Text = settings.ProxyUserId; txtProxyPassword.Text = settings.ProxyPassword;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Properties.Settings settings = Properties.Settings.Default;
            settings.UserName = txtUserName.Text.Trim(); settings.SecureKey = txtSecureKey.Text.Trim(); settings.SenderNumber = txtSenderNumber.Text.Trim();
            settings.ConnectToInternet = rbProxy.Checked ? "1" : "0";
            settings.ProxyHostName = txtProxyHostName.Text.Trim(); settings.ProxyPort = txtProxyPort.Text.Trim();
            settings.ProxyUserId = txtProxyUserId.Text; settings.ProxyPassword = txtProxyPassword.Text;
            // Settings are saved before the check, so credentials the service refuses are kept all
            // the same.
            settings.Save();
            txtSMSFrom.Text = settings.SenderNumber;
            // The check runs synchronously on the UI thread, so the dialog stays open until the
            // service answers or the request fails.
            CheckAPICredentials_Settings(settings.UserName, settings.SecureKey);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks the SMS API for the account with these credentials, through the proxy when the
        /// connection setting is "1". Accepted: the balance shows and Send is enabled. Refused or
        /// unreachable: the settings button and prompt turn orange and Send is disabled.
        /// </summary>
        public void CheckAPICredentials_Settings(string userName, string key)
        {
            try
            {
                WebRequest myRequest = WebRequest.Create(ThisAddIn.BASE_URL + "account");
                // The header carries the Base64 of "user:key" in UTF-8: user ann with key k1 gives
                // "Basic YW5uOmsx".
                myRequest.Headers.Add("Authorization: Basic " + ThisAddIn.Base64Encode(userName + ":" + key));
                if (Properties.Settings.Default.ConnectToInternet == "1")
                {
                    // An empty or non-numeric port makes Convert.ToInt32 throw a FormatException,
                    // which lands in the catch below and shows the unreachable prompt.
                    WebProxy proxy = new WebProxy(Properties.Settings.Default.ProxyHostName, Convert.ToInt32(Properties.Settings.Default.ProxyPort));
                    proxy.Credentials = new NetworkCredential(Properties.Settings.Default.ProxyUserId, Properties.Settings.Default.ProxyPassword);
                    myRequest.Proxy = proxy;
                }

                using (WebResponse response = myRequest.GetResponse())
                using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    // The reply must hold a data object, and its prefix and balance are joined as
                    // text, so "$" and "12.50" show as "Balance: $12.50". A reply without data
                    // throws here and counts as unreachable.
                    JToken data = JObject.Parse(reader.ReadToEnd())["data"];
                    lblCreditsRemaining.Text = "Balance: " + data["currency_prefix"] + data["balance"];
                }

                btnSend.Enabled = true; btnRecharge.Visible = true;
                btnSettings.BackColor = Control.DefaultBackColor;
                // The prompt is reset to its lime starting text and hidden, so nothing of an
                // earlier failure stays on screen.
                lblSettings.BackColor = Color.Lime; lblSettings.Text = "To begin, add your API credentials: "; lblSettings.Visible = false;
            }
            catch (System.Exception ex)
            {
                // Only an HTTP 401 answer counts as refused credentials; a timeout, a host name
                // that won't resolve, another status, a bad port or an unreadable reply all get
                // the unreachable text.
                HttpWebResponse response = (ex as WebException)?.Response as HttpWebResponse;
                btnSend.Enabled = false; btnRecharge.Visible = false; lblCreditsRemaining.Text = "Unknown Account";
                btnSettings.BackColor = Color.Orange; lblSettings.BackColor = Color.Orange; lblSettings.Visible = true;
                lblSettings.Text = response != null && response.StatusCode == HttpStatusCode.Unauthorized
                    ? "Your API credentials were refused: " : "The SMS service can't be reached: ";
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSecureKey = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSenderNumber = new System.Windows.Forms.TextBox();
            this.grpConnection = new System.Windows.Forms.GroupBox();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.rbProxy = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtProxyHostName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtProxyUserId = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtProxyPassword = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "API user name :";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(130, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(210, 20);
            this.txtUserName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "API key :";
            // 
            // txtSecureKey
            // 
            this.txtSecureKey.Location = new System.Drawing.Point(130, 38);
            this.txtSecureKey.Name = "txtSecureKey";
            this.txtSecureKey.Size = new System.Drawing.Size(210, 20);
            this.txtSecureKey.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Sender number :";
            // 
            // txtSenderNumber
            // 
            this.txtSenderNumber.Location = new System.Drawing.Point(130, 64);
            this.txtSenderNumber.Name = "txtSenderNumber";
            this.txtSenderNumber.Size = new System.Drawing.Size(210, 20);
            this.txtSenderNumber.TabIndex = 2;
            // 
            // grpConnection
            // 
            this.grpConnection.Controls.Add(this.rbDefault);
            this.grpConnection.Controls.Add(this.rbProxy);
            this.grpConnection.Controls.Add(this.label4);
            this.grpConnection.Controls.Add(this.txtProxyHostName);
            this.grpConnection.Controls.Add(this.label5);
            this.grpConnection.Controls.Add(this.txtProxyPort);
            this.grpConnection.Controls.Add(this.label6);
            this.grpConnection.Controls.Add(this.txtProxyUserId);
            this.grpConnection.Controls.Add(this.label7);
            this.grpConnection.Controls.Add(this.txtProxyPassword);
            this.grpConnection.Location = new System.Drawing.Point(12, 96);
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.Size = new System.Drawing.Size(328, 180);
            this.grpConnection.TabIndex = 3;
            this.grpConnection.Text = "Connection";
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.Location = new System.Drawing.Point(10, 20);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.TabIndex = 0;
            this.rbDefault.Text = "Default connection";
            // 
            // rbProxy
            // 
            this.rbProxy.AutoSize = true;
            this.rbProxy.Location = new System.Drawing.Point(10, 43);
            this.rbProxy.Name = "rbProxy";
            this.rbProxy.TabIndex = 1;
            this.rbProxy.Text = "Proxy server";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 70);
            this.label4.Name = "label4";
            this.label4.Text = "Host :";
            // 
            // txtProxyHostName
            // 
            this.txtProxyHostName.Location = new System.Drawing.Point(118, 67);
            this.txtProxyHostName.Name = "txtProxyHostName";
            this.txtProxyHostName.Size = new System.Drawing.Size(198, 20);
            this.txtProxyHostName.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 96);
            this.label5.Name = "label5";
            this.label5.Text = "Port :";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(118, 93);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(198, 20);
            this.txtProxyPort.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 122);
            this.label6.Name = "label6";
            this.label6.Text = "User :";
            // 
            // txtProxyUserId
            // 
            this.txtProxyUserId.Location = new System.Drawing.Point(118, 119);
            this.txtProxyUserId.Name = "txtProxyUserId";
            this.txtProxyUserId.Size = new System.Drawing.Size(198, 20);
            this.txtProxyUserId.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 148);
            this.label7.Name = "label7";
            this.label7.Text = "Password :";
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.Location = new System.Drawing.Point(118, 145);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.PasswordChar = '*';
            this.txtProxyPassword.Size = new System.Drawing.Size(198, 20);
            this.txtProxyPassword.TabIndex = 5;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(184, 290);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 28);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(265, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 330);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSecureKey);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSenderNumber);
            this.Controls.Add(this.grpConnection);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.grpConnection.ResumeLayout(false);
            this.grpConnection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSecureKey;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSenderNumber;
        private System.Windows.Forms.GroupBox grpConnection;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.RadioButton rbProxy;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtProxyHostName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtProxyUserId;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtProxyPassword;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
