/*
 * Runs the Outlook add-in window for writing a text message, choosing recipients and posting one
 * message per number as JSON to a web API. Recipients live as comma-separated text in
 * txtRecipients, each number optionally followed by a bracketed display name. The address book,
 * the recent-contacts list, the copy button and drag and drop all append to that text.
 * btnSend_Click strips the names and formatting out of it before building the request. The
 * recent-contacts list view is read from Properties.Settings.Default.RecentContacts on load and
 * written back on close. Whenever the user name or secure key setting is empty, the input controls
 * are disabled; otherwise a frmSettings instance, built with this form's labels and buttons,
 * checks the credentials.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using System.Net;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;
using System.Security.Principal;

namespace RenviRen_SMS_Outlook_Addin
{
    /// <summary>
    /// Send window: counts message segments as the user types, manages a recent-contacts list view
    /// and posts the message to each recipient through an HTTP request.
    /// </summary>
    public class frmSendSMS : Form
    {
        /// <summary>
        /// Settings dialog object holding references to this form's credit label, send, recharge
        /// and settings buttons, settings label and txtSMSFrom, so it can update them when it
        /// checks credentials.
        /// </summary>
        private frmSettings objSettings;

        /// <summary>
        /// Recent contacts as string arrays of name, number and phone type; rebuilt from the list
        /// view in SaveTheRecentContacts.
        /// </summary>
        private List<string[]> myRecentContactList;
        /// <summary>
        /// Set on every message text change; picks the 160-character or 70-character segment table.
        /// </summary>
        private bool bContainsUnicodeChar = true;
        /// <summary>
        /// Characters counted as single-byte message characters; filled in the constructor and
        /// searched by ContainsUnicodeCharacter.
        /// </summary>
        private string GSMBasicCharSetTable = string.Empty;
        /// <summary>
        /// A text box that is never added to this form's Controls; it is only handed to each
        /// frmSettings instance.
        /// </summary>
        System.Windows.Forms.TextBox txtSMSFrom = new System.Windows.Forms.TextBox();
        /// <summary>
        /// The settings object is created after InitializeComponent because the labels and buttons
        /// passed to it are only instantiated there; before that they would be null.
        /// </summary>
        public frmSendSMS()
        {
            // This table follows GSM_0338 character set. It does not contain the GSM 03.38 extension.
            GSMBasicCharSetTable+= "@£$¥èéùìòÇ`Øø`Åå";
            GSMBasicCharSetTable+= "Δ_ΦΓΛΩΠΨΣΘΞ`ÆæßÉ";
            GSMBasicCharSetTable+= " !\"#¤%&'()*+,-./";
            GSMBasicCharSetTable+=  "0123456789:;<=>?";
            GSMBasicCharSetTable+= "¡ABCDEFGHIJKLMNO";
            GSMBasicCharSetTable+= "PQRSTUVWXYZÄÖÑÜ`";
            GSMBasicCharSetTable+= "¿abcdefghijklmno";
            GSMBasicCharSetTable+= "pqrstuvwxyzäöñüà";
            InitializeComponent();
            objSettings = new frmSettings(lblCreditsRemaining, btnSend, btnRecharge, btnSettings, lblSettings, txtSMSFrom);
        }

        /// <summary>
        /// Replaces objSettings with a fresh dialog each time, shows it modally, then re-enables or
        /// disables the main controls from the credentials stored once it closes.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            objSettings = new frmSettings(lblCreditsRemaining, btnSend, btnRecharge, btnSettings, lblSettings, txtSMSFrom);
            objSettings.ShowDialog();

            if (string.IsNullOrEmpty(Properties.Settings.Default.UserName) || string.IsNullOrEmpty(Properties.Settings.Default.SecureKey))
            {
                EnableControl_Main(false);
            }
            else
            {
                EnableControl_Main(true);
            }
            
        }

        /// <summary>
        /// Shows the character count and the number of message segments. Any character outside the
        /// table switches to the smaller per-segment sizes and a lower MaxLength. For example, 200
        /// plain characters fall in the 161–306 band and show 2, while 200 characters including one
        /// emoji fall in the 135–201 band and show 3. If the count is above the highest band,
        /// lblSMS keeps its previous value.
        /// </summary>
        private void txtSMSText_TextChanged(object sender, EventArgs e)
        {
            int charCount;
            charCount = txtSMSText.Text.Length;
            lblCharacters.Text = charCount.ToString();
            bContainsUnicodeChar = ContainsUnicodeCharacter(txtSMSText.Text);
            if (bContainsUnicodeChar == false)
            {
                if (charCount == 0)
                { lblSMS.Text = "0"; }
                if (charCount > 0 & charCount <= 160)
                { lblSMS.Text = "1"; }
                else if (charCount > 160 & charCount <= 306)
                { lblSMS.Text = "2"; }
                else if (charCount > 306 & charCount <= 459)
                { lblSMS.Text = "3"; }
                else if (charCount > 459 & charCount <= 612)
                { lblSMS.Text = "4"; }
                else if (charCount > 612 & charCount <= 765)
                { lblSMS.Text = "5"; }
                else if (charCount > 765 & charCount <= 918)
                { lblSMS.Text = "6"; }
                else if (charCount > 918 & charCount <= 1071)
                { lblSMS.Text = "7"; }
                else if (charCount > 1071 & charCount <= 1224)
                { lblSMS.Text = "8"; }
                // MaxLength limits only what the user can type; it is reapplied on every change so
                // it follows the current character set.
                txtSMSText.MaxLength = 918;
            }
            else
            {
                if (charCount == 0)
                { lblSMS.Text = "0"; }
                if (charCount > 0 & charCount <= 70)
                { lblSMS.Text = "1"; }
                else if (charCount > 70 & charCount <= 134)
                { lblSMS.Text = "2"; }
                else if (charCount > 134 & charCount <= 201)
                { lblSMS.Text = "3"; }
                else if (charCount > 201 & charCount <= 268)
                { lblSMS.Text = "4"; }
                else if (charCount > 268 & charCount <= 335)
                { lblSMS.Text = "5"; }
                else if (charCount > 335 & charCount <= 402)
                { lblSMS.Text = "6"; }
                else if (charCount > 402 & charCount <= 469)
                { lblSMS.Text = "7"; }
                else if (charCount > 469 & charCount <= 536)
                { lblSMS.Text = "8"; }
                // A message with any character outside the table is limited to 402 characters.
                txtSMSText.MaxLength = 402;

            }
        }

        /// <summary>
        /// Returns true at the first character not found in GSMBasicCharSetTable, and false for an
        /// empty string or when every character is found.
        /// </summary>
        private bool ContainsUnicodeCharacter(string input)
        {
            foreach (char item in input.ToCharArray())
            {
                if (GSMBasicCharSetTable.IndexOf(item) < 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reload discards in-memory setting changes and rereads the stored values, so the
        /// credential check and the recent-contacts list use what was last saved.
        /// </summary>
        private void frmSendSMS_Load(object sender, EventArgs e)
        {
            RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.Reload();
            CheckAPICredentials_Main();

            LoadContacts();
        }

        /// <summary>
        /// With no user name or secure key the controls are disabled here; otherwise the check and
        /// any control updates are left to frmSettings.CheckAPICredentials_Settings.
        /// </summary>
        private void CheckAPICredentials_Main()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.UserName) || string.IsNullOrEmpty(Properties.Settings.Default.SecureKey))
            {
                EnableControl_Main(false);
            }
            else
            {
                objSettings.CheckAPICredentials_Settings(Properties.Settings.Default.UserName, Properties.Settings.Default.SecureKey);
            }
        }

        /// <summary>
        /// Turns all input controls on or off together. When they are disabled, the settings button
        /// turns lime to point the user there. When they are enabled, the button's default colour
        /// is restored unless it is orange. The settings hint label shows only while the controls
        /// are disabled, and is left alone when its background is orange.
        /// </summary>
        public void EnableControl_Main(bool enable)
        {
            txtRecipients.Enabled = enable; lvContacts.Enabled = enable; txtSMSText.Enabled = enable;
            chkShowMobileOnly.Enabled = enable;btnCopyNumbers.Enabled = enable; btnSend.Enabled= enable;
            btnAddressBook.Enabled = enable; btnClearRecent.Enabled = enable;
            if (!enable)
            {
                btnSettings.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                if (btnSettings.BackColor != System.Drawing.Color.Orange) btnSettings.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            }

            if (lblSettings.BackColor != System.Drawing.Color.Orange) lblSettings.Visible = !enable;
        }

        /// <summary>
        /// Rebuilds the list view from the stored recent contacts. With "Show mobile numbers only"
        /// checked, the phone-type column is hidden by giving it zero width, and rows whose type is
        /// not "Mobile" are skipped. Distribution-list rows are typed "Exchange DL" or "Outlook
        /// DL", so they are hidden in that mode as well.
        /// </summary>
        private void LoadContacts()
        {
            if (lvContacts.Items.Count > 0)
                lvContacts.Items.Clear();

            // A null setting (nothing saved yet) leaves the list empty, because of the null check
            // below.
            myRecentContactList=Properties.Settings.Default.RecentContacts;

            if (chkShowMobileOnly.Checked)
            {
                lvContacts.Columns[2].Text = "";lvContacts.Columns[2].Width = 0;
            }
            else
            {
                lvContacts.Columns[2].Text = "Phone Type"; lvContacts.Columns[2].Width = 50;
            }

            if (myRecentContactList != null) { 
                foreach (string[] values in myRecentContactList)
                {

                    // Each stored entry is expected to have at least three elements: name, number
                    // and type.
                    if (!(chkShowMobileOnly.Checked && values[2]!="Mobile"))
                    {
                        ListViewItem item = new ListViewItem(values[0]);
                        item.SubItems.Add(values[1]); item.SubItems.Add(values[2]);
                        lvContacts.Items.Add(item);
                    }
                }
            }

        }

        /// <summary>
        /// Reads a MAPI property by its schema name and returns its text. Any exception, including
        /// a null property value, yields an empty string, so a missing number is simply skipped by
        /// the caller.
        /// </summary>
        private string GetSafeValue(Microsoft.Office.Interop.Outlook.PropertyAccessor propertyAccessor, string s)
        {

            try
            {

                return propertyAccessor.GetProperty(s).ToString();
            }
            catch (System.Exception)
            { return string.Empty; }

        }

        /// <summary>
        /// Reloading from settings drops any distribution-list member numbers kept in item tags,
        /// because tags are not stored. The selection count is refreshed because the list was
        /// rebuilt.
        /// </summary>
        private void chkShowMobileOnly_CheckedChanged(object sender, EventArgs e)
        {
            LoadContacts();
            txtContactsSelected.Text = lvContacts.SelectedItems.Count.ToString();
        }

        private void lvContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtContactsSelected.Text = lvContacts.SelectedItems.Count.ToString();
        }

        /// <summary>
        /// Removes every begin…end span, using a lazy match so that each bracketed name is removed
        /// on its own. The backslash escapes the given characters, here the square brackets. For
        /// example, "0412[Ann],0413[Bob]" becomes "0412,0413".
        /// </summary>
        private  string RemoveBetween(string s, char begin, char end)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(string.Format("\\{0}.*?\\{1}", begin, end));
            return regex.Replace(s, string.Empty);
        }

        /// <summary>
        /// Validates the input, normalises the recipient text, then sends one HTTP POST containing
        /// one message per number and reports the overall and per-recipient results. The credential
        /// check at the end runs after both success and failure.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtSMSText.Text.Trim() == "")
            {
                MessageBox.Show("Please enter message to be sent", "Message empty!", MessageBoxButtons.OK); txtSMSText.Focus();
            }
            else
            if (txtRecipients.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the phone # or select the recipient(s) for the message !", "No recipients selected!",
                    MessageBoxButtons.OK); txtRecipients.Focus();
            }
            else
            {
                // The cleaned text is written back into the box, so the user sees the stripped
                // form. For example, "(02) 555-1234[Ann B]," becomes "025551234[AnnB]" here, and
                // then "025551234" once the names are removed. Line breaks become separators, but
                // only after the trailing commas have been trimmed.
                txtRecipients.Text = txtRecipients.Text.Trim();
                txtRecipients.Text = txtRecipients.Text.TrimEnd(',');
                txtRecipients.Text = txtRecipients.Text.Replace("(", "");
                txtRecipients.Text = txtRecipients.Text.Replace(")", "");
                txtRecipients.Text = txtRecipients.Text.Replace(" ", "");
                txtRecipients.Text = txtRecipients.Text.Replace("-", "");
                txtRecipients.Text = txtRecipients.Text.Replace(Environment.NewLine, ",");

                string strPhoneNumbers = string.Empty;
                strPhoneNumbers = RemoveBetween(txtRecipients.Text, '[', ']');

                try
                {
                    string base64Credentials = string.Empty;
                    // Basic authentication header built from "UserName:SecureKey"; Headers.Add
                    // takes it in "name: value" form.
                    base64Credentials = ThisAddIn.Base64Encode(RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.UserName + ":" + RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.SecureKey);
                    base64Credentials = "Authorization: Basic " + base64Credentials;
                    Messages myMessages = new Messages();
                    myMessages.messages = new List<MessageToSend>();

                    // Doubled or leading commas, such as those left by distribution-list text,
                    // produce empty entries that are skipped here; every remaining entry becomes
                    // its own message with the same trimmed body and sender number.
                    string[] source = strPhoneNumbers.Trim().Split(',');
                    for (int i = 0; i < source.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(source[i]))
                        {
                            MessageToSend message = new MessageToSend();
                            message.source = "outlook";
                            message.from = Properties.Settings.Default.SenderNumber;
                            message.body = txtSMSText.Text.Trim();
                            message.to = source[i];
                            myMessages.messages.Add(message);
                        }
                            
                    }

                    string myPostData = JsonConvert.SerializeObject(myMessages);

                    string uri = ThisAddIn.BASE_URL + ThisAddIn.SMS_SEND_URL;

                    // Gives the system default proxy the logged-on user's network credentials
                    // before the request is created.
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                    WebRequest myRequest = WebRequest.Create(uri);
                    myRequest.ContentType = "application/json";
                    myRequest.Method = "POST";
                    myRequest.Credentials = CredentialCache.DefaultCredentials;
                    myRequest.Headers.Add(base64Credentials);
                    myRequest.UseDefaultCredentials = true;

                    // Proxy settings are reread from storage so that changes made in the settings
                    // dialog apply to this send.
                    RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.Reload();

                    // A value of "1" routes the request through the configured proxy host and port
                    // with its own user name and password. A non-numeric port makes
                    // Convert.ToInt32 throw, and the general handler below then reports a send
                    // error.
                    if (RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.ConnectToInternet == "1")
                    {

                        WebProxy proxy = new WebProxy(Properties.Settings.Default.ProxyHostName, Convert.ToInt32(Properties.Settings.Default.ProxyPort));
                        proxy.BypassProxyOnLocal = false;

                        proxy.Credentials = new NetworkCredential(Properties.Settings.Default.ProxyUserId, Properties.Settings.Default.ProxyPassword);

                        myRequest.Proxy = proxy;
                    }

                    byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(myPostData);

                    // ContentLength must be set before the request stream is opened; it is the
                    // UTF-8 byte count, which can exceed the character count for non-ASCII text.
                    myRequest.ContentLength = byteArray.Length;

                    // Get the request stream.
                    System.IO.Stream dataStream = myRequest.GetRequestStream();

                    // Write the data to the request stream.
                    dataStream.Write(byteArray, 0, byteArray.Length);

                    // Close the Stream object.
                    dataStream.Close();

                    string ResponseString = string.Empty;

                    // GetResponse throws a WebException for HTTP error statuses, so code below
                    // this line runs only for a successful HTTP status.
                    HttpWebResponse response = (HttpWebResponse)myRequest.GetResponse();

                    System.IO.Stream receiveStream = response.GetResponseStream();

                    System.IO.StreamReader readStream = new System.IO.StreamReader(receiveStream);

                    ResponseString = readStream.ReadToEnd();
                    readStream.Close();
                    response.Close();

                    SMSSendResponse smsResponse;

                    smsResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<SMSSendResponse>(ResponseString);

                    string response_code = smsResponse.response_code;
                    string response_message = smsResponse.response_msg;


                    // Even when the whole request succeeds, individual recipients can fail; their
                    // numbers and statuses are listed instead of the API's message, and the form
                    // is cleared in both cases.
                    if (response_code == "SUCCESS")
                    {
                        string PhonenumberError = string.Empty;
                        if (CheckIndividualMessageDeliveryResult(smsResponse, ref PhonenumberError))
                        {
                            MessageBox.Show("We've sent your messages, but there were some issues sending to these recipients: \r\n\n" + PhonenumberError, "All the messages were not delivered successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(response_message, response_code, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        txtRecipients.Text = string.Empty;
                        txtSMSText.Text = string.Empty;
                    }
                    else
                    {
                        MessageBox.Show(response_message, "There was an error sending the message.\nresponse_code = " + response_code, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (WebException webEx)
                {
                    // An HTTP error status from the API comes without an inner exception and
                    // shows the exception's own message.
                    if (webEx != null && webEx.InnerException != null)
                    {
                        MessageBox.Show(webEx.InnerException.Message, webEx.Message);
                        // Resets the form's DialogResult after the inner-exception message box.
                        DialogResult = DialogResult.None;
                    }
                    else
                    {
                        MessageBox.Show(webEx.Message, "There was an error sending the message.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show("There was an error sending the message.", "Error !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                CheckAPICredentials_Main();
            }
        }

        /// <summary>
        /// Walks the first data.total_count entries of data.messages. For each status other than
        /// "SUCCESS", it appends a line of the form "number - Status" to PhonenumberError, with the
        /// status lower-cased, title-cased in the current culture and its underscores replaced by
        /// spaces. Returns true if at least one recipient failed.
        /// </summary>
        private bool CheckIndividualMessageDeliveryResult(SMSSendResponse response, ref string PhonenumberError)
        {
            bool MessageNotDeliveredToAllRecipients = false;
            // Check each message result
            for (var i = 0; i < response.data.total_count; i++)
            {
                if (response.data.messages[i].status != "SUCCESS")
                {
                    string StatusMsg = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(response.data.messages[i].status.ToLower());
                    StatusMsg = StatusMsg.Replace("_", " ");
                    MessageNotDeliveredToAllRecipients = true;
                    PhonenumberError = PhonenumberError + response.data.messages[i].to + " - " + StatusMsg + "\r\n";
                }
            }

            return MessageNotDeliveredToAllRecipients;
        }

        /// <summary>
        /// Saves the recent contacts and settings before closing; FormClosed saves them again, so
        /// closing the window any other way also persists them.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            SaveTheRecentContacts();
            RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.Save();
            this.Close();
        }

        /// <summary>
        /// Save the recent contact list.
        /// </summary>
        private void SaveTheRecentContacts()
        {
            // Built from the rows currently in the list view. Rows hidden by "Show mobile numbers
            // only" and distribution-list tags are not included, so they are not saved.
            myRecentContactList = new List<string[]>();
            foreach (ListViewItem item in lvContacts.Items)
            {
                string[] list = new string[3] { item.Text,item.SubItems[1].Text, item.SubItems[2].Text };

                myRecentContactList.Add(list);
            }
            RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.RecentContacts = myRecentContactList;
        }

        /// <summary>
        /// Opens the account top-up page through ThisAddIn.OpenWebPage.
        /// </summary>
        private void btnRecharge_Click(object sender, EventArgs e)
        {
            ThisAddIn.OpenWebPage("https://dashboard.clicksend.com/#/account/billing-recharge/top-up-account");
        }

        /// <summary>
        /// Appends the first selected row as "number[name],", adding a separating comma first if
        /// needed. A distribution-list row supplies the member numbers kept in its Tag, with the
        /// leading comma dropped, followed by "[list name],". A row reloaded from settings has no
        /// Tag, so only "[list name]," is added.
        /// </summary>
        private void lvContacts_DoubleClick(object sender, EventArgs e)
        {
            if (!(txtRecipients.Text.EndsWith(",")) & txtRecipients.Text.Length > 0)
            {
                txtRecipients.Text = txtRecipients.Text + ",";
            }
            if (lvContacts.SelectedItems[0].SubItems[1].Text.Trim()=="Distribution List")
            {
                string strDistributionListItems = string.Empty;
                if (lvContacts.SelectedItems[0].Tag != null)
                {
                    strDistributionListItems = lvContacts.SelectedItems[0].Tag.ToString();
                }

                if (strDistributionListItems.StartsWith(","))
                {
                    strDistributionListItems = strDistributionListItems.Substring(1);
                }

                txtRecipients.Text = txtRecipients.Text + strDistributionListItems + "[" + lvContacts.SelectedItems[0].SubItems[0].Text.Trim() +  "],";
            }
            else
                txtRecipients.Text = txtRecipients.Text + lvContacts.SelectedItems[0].SubItems[1].Text.Trim() + "[" + lvContacts.SelectedItems[0].SubItems[0].Text.Trim() + "],";
        }

        /// <summary>
        /// Dragging a row carries the same text the copy button would append, as a copy-only text
        /// drop.
        /// </summary>
        private void lvContacts_ItemDrag(object sender, ItemDragEventArgs e)
        {
            string strPhoneNumbers = fnCopyPhoneNumbers();
            DoDragDrop(strPhoneNumbers, DragDropEffects.Copy);
            
        }

        /// <summary>
        /// Copy the currently selected contacts into the text box.
        /// </summary>
        private void btnCopyNumbers_Click(object sender, EventArgs e)
        {
            // Adds a comma before appending unless the box is empty or already ends with one.
            if (!(txtRecipients.Text.EndsWith(",")) & txtRecipients.Text.Length > 0)
            {
                txtRecipients.Text = txtRecipients.Text + ",";
            }
            txtRecipients.Text = txtRecipients.Text + fnCopyPhoneNumbers();
        }

        /// <summary>
        /// Appends the dropped text after a separating comma; DragEnter has already refused data
        /// that is not text.
        /// </summary>
        private void txtRecipients_DragDrop(object sender, DragEventArgs e)
        {
            if (!(txtRecipients.Text.EndsWith(",")) & txtRecipients.Text.Length > 0)
            {
                txtRecipients.Text = txtRecipients.Text + ",";
            }
            txtRecipients.Text = txtRecipients.Text + e.Data.GetData(DataFormats.Text).ToString();
        }

        /// <summary>
        /// Only text data is accepted as a drop; anything else shows the no-drop cursor.
        /// </summary>
        private void txtRecipients_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Builds "number[name]," for every selected row, in selection order. Distribution-list
        /// rows give their tagged member numbers followed by " [list name],". The space before the
        /// bracket is harmless, because spaces are removed at send time.
        /// </summary>
        private string fnCopyPhoneNumbers()
        {
            string phoneNumbers = "";
            string strDistributionListItems = "";
            foreach (ListViewItem item in lvContacts.SelectedItems)
            {
                if (item.SubItems[1].Text.Trim() == "Distribution List")
                {
                    strDistributionListItems = "";
                    if (item.Tag != null)
                    {
                        strDistributionListItems = item.Tag.ToString();
                    }

                    if (strDistributionListItems.StartsWith(","))
                    {
                        strDistributionListItems = strDistributionListItems.Substring(1);
                    }

                    phoneNumbers = phoneNumbers + strDistributionListItems + " [" + item.SubItems[0].Text.Trim() + "],";
                }
                else
                    phoneNumbers = phoneNumbers + item.SubItems[1].Text.Trim() + "[" + item.SubItems[0].Text.Trim() + "],";
            }
            return phoneNumbers;
        }

        /// <summary>
        /// Opens the service's home page when the logo is clicked.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ThisAddIn.OpenWebPage("http://clicksend.com");
        }

        /// <summary>
        /// The web-address label opens the same page as the logo.
        /// </summary>
        private void label7_Click(object sender, EventArgs e)
        {
            ThisAddIn.OpenWebPage("http://clicksend.com");
        }

        /// <summary>
        /// Save all the necessary details on form closure.
        /// </summary>
        private void frmSendSMS_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveTheRecentContacts();
            RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Select contact from the Exchange Address Book. 
        /// All the selected contacts will be added to the recent contacts list.
        /// </summary>
        private void btnAddressBook_Click(object sender, EventArgs e)
        {
            // Shows the Outlook Select Names dialog modally, then handles each chosen recipient by
            // address type. Each number found is appended to the recipients as "number[name]," and
            // recorded as a recent row. Business and home numbers are skipped while "Show mobile
            // numbers only" is checked.
            Microsoft.Office.Interop.Outlook.SelectNamesDialog myNamesDialog = ThisAddIn.myApp.Session.GetSelectNamesDialog();
            myNamesDialog.AllowMultipleSelection = true; myNamesDialog.ForceResolution = true; myNamesDialog.Caption = "Select contacts to send SMS via ClickSend";
            myNamesDialog.NumberOfRecipientSelectors = OlRecipientSelectors.olShowTo;
            myNamesDialog.Display();

            foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in myNamesDialog.Recipients)
            {
                Microsoft.Office.Interop.Outlook.AddressEntry addressEntry = recipient.AddressEntry;

                if (addressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry || addressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                {
                    Microsoft.Office.Interop.Outlook.ExchangeUser exchUser = addressEntry.GetExchangeUser();
                    if (exchUser != null)
                    {
                        Microsoft.Office.Interop.Outlook.PropertyAccessor propertyAccessor = exchUser.PropertyAccessor;
                        // The MAPI property read here fills strHomePhone; if it cannot be read,
                        // the result is empty and no home row is added.
                        string strHomePhone = GetSafeValue(propertyAccessor, "http://schemas.microsoft.com/mapi/proptag/0x3a09001f");

                        string strBusinessPhone = exchUser.BusinessTelephoneNumber;
                        string strMobilePhone = exchUser.MobileTelephoneNumber;
                        string strDisplayName = exchUser.Name;

                        ListViewItem lvMobile = new ListViewItem(exchUser.Name);
                        if (!string.IsNullOrEmpty(strMobilePhone))
                        {
                            txtRecipients.Text = txtRecipients.Text + strMobilePhone + "[" + strDisplayName + "],";
                            lvMobile.SubItems.Add(strMobilePhone);lvMobile.SubItems.Add("Mobile");
                            AddItemsToLimitedList(lvMobile);
                        }

                        ListViewItem lvWork = new ListViewItem(exchUser.Name);
                        if (!string.IsNullOrEmpty(strBusinessPhone) & chkShowMobileOnly.Checked == false)
                        {
                            txtRecipients.Text = txtRecipients.Text + strBusinessPhone + "[" + strDisplayName + "],";
                            lvWork.SubItems.Add(strBusinessPhone); lvWork.SubItems.Add("Business");
                            AddItemsToLimitedList(lvWork);
                        }

                        ListViewItem lvHome = new ListViewItem(exchUser.Name);
                        if (!string.IsNullOrEmpty(strHomePhone) & chkShowMobileOnly.Checked == false)
                        {
                            txtRecipients.Text = txtRecipients.Text + strHomePhone + "[" + strDisplayName + "],";
                            lvHome.SubItems.Add(strHomePhone); lvHome.SubItems.Add("Home");
                            AddItemsToLimitedList(lvHome);
                        }
                    }
                }

                // Support for exchange Distribution List
                if (addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olExchangeDistributionListAddressEntry)
                {
                    // The list's row keeps its comma-prefixed member numbers in Tag for later
                    // double-clicks and copies. The recipient text is only extended when at least
                    // one member had a mobile number.
                    Microsoft.Office.Interop.Outlook.ExchangeDistributionList exchDL = addressEntry.GetExchangeDistributionList();
                    ListViewItem item = new ListViewItem(exchDL.Name);
                    Microsoft.Office.Interop.Outlook.AddressEntries addressEntries = exchDL.GetExchangeDistributionListMembers();
                    string strDLItems = string.Empty;
                    foreach (Microsoft.Office.Interop.Outlook.AddressEntry ae in addressEntries)
                    {
                        // Only Exchange user members that have a mobile number contribute (external
                        // contacts and nested lists have no Exchange user). Each one is prefixed
                        // with a comma, so the text starts with a comma.
                        Microsoft.Office.Interop.Outlook.ExchangeUser memberUser = ae.GetExchangeUser();
                        if (memberUser != null && memberUser.MobileTelephoneNumber !=null)
                        {
                            strDLItems = strDLItems + "," + memberUser.MobileTelephoneNumber.Trim();
                        }
                    }

                    if (!string.IsNullOrEmpty(strDLItems))
                    {
                        txtRecipients.Text = txtRecipients.Text + strDLItems + "[" + exchDL.Name + "]" + ",";
                    }
                    item.SubItems.Add("Distribution List"); item.SubItems.Add("Exchange DL");
                    item.Tag = strDLItems;
                    AddItemsToLimitedList(item);
                }

                if (addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olOutlookContactAddressEntry)
                {
                    // For contact entries, the numbers come from the Outlook contact item; an
                    // entry without a full name adds nothing.
                    ContactItem contact = (ContactItem)addressEntry.GetContact();

                    if (contact.FullName != null)
                    {
                        string strDisplayName = contact.FullName;
                        ListViewItem lvMobile = new ListViewItem(contact.FullName);
                        if (!string.IsNullOrEmpty(contact.MobileTelephoneNumber))
                        {
                            lvMobile.SubItems.Add(contact.MobileTelephoneNumber);lvMobile.SubItems.Add("Mobile");
                            AddItemsToLimitedList(lvMobile);
                            txtRecipients.Text = txtRecipients.Text + contact.MobileTelephoneNumber + "[" + strDisplayName + "],";
                        }

                        ListViewItem lvWork = new ListViewItem(contact.FullName);
                        if (!string.IsNullOrEmpty(contact.BusinessTelephoneNumber) & chkShowMobileOnly.Checked == false)
                        {
                            lvWork.SubItems.Add(contact.BusinessTelephoneNumber);lvWork.SubItems.Add("Business");
                            AddItemsToLimitedList(lvWork);
                            txtRecipients.Text = txtRecipients.Text + contact.BusinessTelephoneNumber + "[" + strDisplayName + "],";
                        }

                        ListViewItem lvHome = new ListViewItem(contact.FullName);
                        if (!string.IsNullOrEmpty(contact.HomeTelephoneNumber) & chkShowMobileOnly.Checked == false)
                        {
                            lvHome.SubItems.Add(contact.HomeTelephoneNumber);lvHome.SubItems.Add("Home");
                            AddItemsToLimitedList(lvHome);
                            txtRecipients.Text = txtRecipients.Text + contact.HomeTelephoneNumber + "[" + strDisplayName + "],";
                        }

                    }
                }

                // Support for Outlook Personal Distribution List
                if (addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olOutlookDistributionListAddressEntry)
                {
                    // Collects the member contacts' numbers into a comma-prefixed string kept in
                    // the row's Tag. Unlike Exchange lists, no bracketed name is appended, and a
                    // trailing comma is added even when no member had a number; the empty entries
                    // this creates are skipped when sending.
                    string strDLItems = string.Empty;
                    ListViewItem item = new ListViewItem(addressEntry.Name);
                    Microsoft.Office.Interop.Outlook.AddressEntries addressEntries = addressEntry.Members;
                    foreach (Microsoft.Office.Interop.Outlook.AddressEntry ae in addressEntries)
                    {
                        ContactItem contact = (ContactItem)ae.GetContact();
                        if (addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olOutlookDistributionListAddressEntry)
                        {
                            // A one-off address in the list has no contact item.
                            if (contact != null && contact.FullName != null)
                            {
                                if (!string.IsNullOrEmpty(contact.MobileTelephoneNumber))
                                {
                                    strDLItems = strDLItems + "," + contact.MobileTelephoneNumber.Trim();
                                }

                                if (!string.IsNullOrEmpty(contact.BusinessTelephoneNumber) & chkShowMobileOnly.Checked == false)
                                {
                                    strDLItems = strDLItems + "," + contact.BusinessTelephoneNumber.Trim();
                                }

                                if (!string.IsNullOrEmpty(contact.HomeTelephoneNumber) & chkShowMobileOnly.Checked == false)
                                {
                                    strDLItems = strDLItems + "," + contact.HomeTelephoneNumber.Trim();
                                }
                            }
                        }
                    }

                    item.SubItems.Add("Distribution List"); item.SubItems.Add("Outlook DL");
                    item.Tag = strDLItems;
                    AddItemsToLimitedList(item);
                    txtRecipients.Text = txtRecipients.Text + strDLItems + ",";
                }
            }
        }

        /// <summary>
        /// Add the contact address into the limited recent contacts list.
        /// </summary>
        private void AddItemsToLimitedList(ListViewItem lvItem)
        {
            // Duplicates are detected by the text in the number column. Every distribution list
            // has "Distribution List" in that column, so lists are told apart by their name.
            foreach (ListViewItem item in lvContacts.Items)
            {
                if (item.SubItems[1].Text == lvItem.SubItems[1].Text && (lvItem.SubItems[1].Text != "Distribution List" || item.Text == lvItem.Text))
                {
                    return;
                }

            }

            if (lvContacts.Items.Count < 22)
            {
                lvContacts.Items.Add(lvItem);
            }
            else
            {
                lvContacts.Items.RemoveAt(0);
                lvContacts.Items.Add(lvItem);
            }

        }

        /// <summary>
        /// Clear recent contacts.
        /// </summary>
        private void btnClearRecent_Click(object sender, EventArgs e)
        {
            // Only clears the list view after confirmation; the stored setting changes when the
            // form saves on close.
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete all the recent contacts ?", "Clear recent contacts",
    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                lvContacts.Items.Clear(); txtContactsSelected.Text = "0";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, when one exists, before the base form
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls and attaches the event handlers. The message box
        /// starts with a 918-character limit and the Send button starts disabled until credentials
        /// enable it. The mobile-only checkbox is bound to the ShowMobileNumbersOnly setting with
        /// OnPropertyChanged, so toggling it updates the setting at once and it is stored on the
        /// next Save.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSendSMS));
            this.txtSMSText = new System.Windows.Forms.TextBox();
            this.txtRecipients = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnRecharge = new System.Windows.Forms.Button();
            this.lblCreditsRemaining = new System.Windows.Forms.Label();
            this.lblCharacters = new System.Windows.Forms.Label();
            this.lblSMS = new System.Windows.Forms.Label();
            this.lvContacts = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtContactsSelected = new System.Windows.Forms.TextBox();
            this.btnCopyNumbers = new System.Windows.Forms.Button();
            this.lblSettings = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkShowMobileOnly = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAddressBook = new System.Windows.Forms.Button();
            this.btnClearRecent = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSMSText
            // 
            this.txtSMSText.Location = new System.Drawing.Point(438, 171);
            this.txtSMSText.MaxLength = 918;
            this.txtSMSText.Multiline = true;
            this.txtSMSText.Name = "txtSMSText";
            this.txtSMSText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSMSText.Size = new System.Drawing.Size(383, 356);
            this.txtSMSText.TabIndex = 4;
            this.txtSMSText.TextChanged += new System.EventHandler(this.txtSMSText_TextChanged);
            // 
            // txtRecipients
            // 
            this.txtRecipients.AllowDrop = true;
            this.txtRecipients.Location = new System.Drawing.Point(84, 78);
            this.txtRecipients.Multiline = true;
            this.txtRecipients.Name = "txtRecipients";
            this.txtRecipients.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRecipients.Size = new System.Drawing.Size(737, 59);
            this.txtRecipients.TabIndex = 6;
            this.txtRecipients.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtRecipients_DragDrop);
            this.txtRecipients.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtRecipients_DragEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(467, 547);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Characters / ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(562, 547);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = " SMS";
            // 
            // btnSettings
            // 
            this.btnSettings.BackColor = System.Drawing.SystemColors.Control;
            this.btnSettings.Location = new System.Drawing.Point(474, 587);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(107, 43);
            this.btnSettings.TabIndex = 9;
            this.btnSettings.Text = "Settings...";
            this.btnSettings.UseVisualStyleBackColor = false;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(593, 587);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 43);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSend
            // 
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(714, 587);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(107, 43);
            this.btnSend.TabIndex = 11;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnRecharge
            // 
            this.btnRecharge.Location = new System.Drawing.Point(746, 542);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(75, 23);
            this.btnRecharge.TabIndex = 12;
            this.btnRecharge.Text = "Recharge...";
            this.btnRecharge.UseVisualStyleBackColor = true;
            this.btnRecharge.Visible = false;
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // lblCreditsRemaining
            // 
            this.lblCreditsRemaining.AutoSize = true;
            this.lblCreditsRemaining.Location = new System.Drawing.Point(602, 547);
            this.lblCreditsRemaining.Name = "lblCreditsRemaining";
            this.lblCreditsRemaining.Size = new System.Drawing.Size(96, 13);
            this.lblCreditsRemaining.TabIndex = 13;
            this.lblCreditsRemaining.Text = "Unknown Account";
            // 
            // lblCharacters
            // 
            this.lblCharacters.AutoSize = true;
            this.lblCharacters.Location = new System.Drawing.Point(441, 547);
            this.lblCharacters.Name = "lblCharacters";
            this.lblCharacters.Size = new System.Drawing.Size(13, 13);
            this.lblCharacters.TabIndex = 14;
            this.lblCharacters.Text = "0";
            // 
            // lblSMS
            // 
            this.lblSMS.AutoSize = true;
            this.lblSMS.Location = new System.Drawing.Point(542, 547);
            this.lblSMS.Name = "lblSMS";
            this.lblSMS.Size = new System.Drawing.Size(13, 13);
            this.lblSMS.TabIndex = 15;
            this.lblSMS.Text = "0";
            // 
            // lvContacts
            // 
            this.lvContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader5});
            this.lvContacts.FullRowSelect = true;
            this.lvContacts.GridLines = true;
            this.lvContacts.HideSelection = false;
            this.lvContacts.Location = new System.Drawing.Point(22, 171);
            this.lvContacts.Name = "lvContacts";
            this.lvContacts.Scrollable = false;
            this.lvContacts.Size = new System.Drawing.Size(392, 413);
            this.lvContacts.TabIndex = 16;
            this.lvContacts.UseCompatibleStateImageBehavior = false;
            this.lvContacts.View = System.Windows.Forms.View.Details;
            this.lvContacts.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvContacts_ItemDrag);
            this.lvContacts.SelectedIndexChanged += new System.EventHandler(this.lvContacts_SelectedIndexChanged);
            this.lvContacts.DoubleClick += new System.EventHandler(this.lvContacts_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 78;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Phone number";
            this.columnHeader2.Width = 116;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Phone Type";
            this.columnHeader5.Width = 204;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(441, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Message : ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(237, 622);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Contacts Selected:";
            // 
            // txtContactsSelected
            // 
            this.txtContactsSelected.Location = new System.Drawing.Point(260, 597);
            this.txtContactsSelected.Name = "txtContactsSelected";
            this.txtContactsSelected.ReadOnly = true;
            this.txtContactsSelected.Size = new System.Drawing.Size(26, 20);
            this.txtContactsSelected.TabIndex = 20;
            this.txtContactsSelected.Text = "0";
            // 
            // btnCopyNumbers
            // 
            this.btnCopyNumbers.Location = new System.Drawing.Point(304, 597);
            this.btnCopyNumbers.Name = "btnCopyNumbers";
            this.btnCopyNumbers.Size = new System.Drawing.Size(110, 23);
            this.btnCopyNumbers.TabIndex = 21;
            this.btnCopyNumbers.Text = "Copy numbers(s)";
            this.btnCopyNumbers.UseVisualStyleBackColor = true;
            this.btnCopyNumbers.Click += new System.EventHandler(this.btnCopyNumbers_Click);
            // 
            // lblSettings
            // 
            this.lblSettings.AutoSize = true;
            this.lblSettings.BackColor = System.Drawing.Color.Lime;
            this.lblSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettings.Location = new System.Drawing.Point(471, 569);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(234, 15);
            this.lblSettings.TabIndex = 25;
            this.lblSettings.Text = "To begin, add your API credentials: ";
            this.lblSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSettings.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(22, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(192, 41);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(644, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 24);
            this.label7.TabIndex = 28;
            this.label7.Text = "www.ClickSend.com";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // chkShowMobileOnly
            // 
            this.chkShowMobileOnly.AutoSize = true;
            this.chkShowMobileOnly.Checked = global::RenviRen_SMS_Outlook_Addin.Properties.Settings.Default.ShowMobileNumbersOnly;
            this.chkShowMobileOnly.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::RenviRen_SMS_Outlook_Addin.Properties.Settings.Default, "ShowMobileNumbersOnly", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkShowMobileOnly.Location = new System.Drawing.Point(103, 599);
            this.chkShowMobileOnly.Name = "chkShowMobileOnly";
            this.chkShowMobileOnly.Size = new System.Drawing.Size(151, 17);
            this.chkShowMobileOnly.TabIndex = 17;
            this.chkShowMobileOnly.Text = "Show mobile numbers only";
            this.chkShowMobileOnly.UseVisualStyleBackColor = true;
            this.chkShowMobileOnly.CheckedChanged += new System.EventHandler(this.chkShowMobileOnly_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 148);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 35;
            this.label5.Text = "Recent Contacts :";
            // 
            // btnAddressBook
            // 
            this.btnAddressBook.Location = new System.Drawing.Point(22, 78);
            this.btnAddressBook.Name = "btnAddressBook";
            this.btnAddressBook.Size = new System.Drawing.Size(62, 59);
            this.btnAddressBook.TabIndex = 37;
            this.btnAddressBook.Text = "To ...";
            this.btnAddressBook.UseVisualStyleBackColor = true;
            this.btnAddressBook.Click += new System.EventHandler(this.btnAddressBook_Click);
            // 
            // btnClearRecent
            // 
            this.btnClearRecent.Location = new System.Drawing.Point(22, 596);
            this.btnClearRecent.Name = "btnClearRecent";
            this.btnClearRecent.Size = new System.Drawing.Size(75, 23);
            this.btnClearRecent.TabIndex = 38;
            this.btnClearRecent.Text = "Clear recent";
            this.btnClearRecent.UseVisualStyleBackColor = true;
            this.btnClearRecent.Click += new System.EventHandler(this.btnClearRecent_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(82, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(213, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "Seperate multiple recipients with a comma(,)";
            // 
            // frmSendSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 638);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnClearRecent);
            this.Controls.Add(this.btnAddressBook);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.btnCopyNumbers);
            this.Controls.Add(this.txtContactsSelected);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkShowMobileOnly);
            this.Controls.Add(this.lvContacts);
            this.Controls.Add(this.lblSMS);
            this.Controls.Add(this.lblCharacters);
            this.Controls.Add(this.lblCreditsRemaining);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRecipients);
            this.Controls.Add(this.txtSMSText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSendSMS";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Send SMS";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSendSMS_FormClosed);
            this.Load += new System.EventHandler(this.frmSendSMS_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer component container; stays null unless the designer adds components, so Dispose
        /// checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtSMSText;
        /// <summary>
        /// Comma-separated recipients, each a number optionally followed by a bracketed display
        /// name that is removed when sending.
        /// </summary>
        private System.Windows.Forms.TextBox txtRecipients;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnRecharge;
        private System.Windows.Forms.Label lblCreditsRemaining;
        private System.Windows.Forms.Label lblCharacters;
        /// <summary>
        /// Shows the number of message segments computed in txtSMSText_TextChanged.
        /// </summary>
        private System.Windows.Forms.Label lblSMS;
        /// <summary>
        /// Recent contacts with name, number and type columns; distribution-list rows carry their
        /// member numbers in Tag.
        /// </summary>
        private System.Windows.Forms.ListView lvContacts;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        /// <summary>
        /// Bound to ShowMobileNumbersOnly; filters both the list view and the numbers taken from
        /// the address book.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowMobileOnly;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtContactsSelected;
        private System.Windows.Forms.Button btnCopyNumbers;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAddressBook;
        private System.Windows.Forms.Button btnClearRecent;
        private System.Windows.Forms.Label label6;
    }
}
