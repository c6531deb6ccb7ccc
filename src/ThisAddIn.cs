using System;
using System.Diagnostics;
using System.Text;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace RenviRen_SMS_Outlook_Addin
{
    /// <summary>
    /// The class that Outlook loads. Outlook hands in its Application, calls the startup and,
    /// from its ribbon button, the Send SMS command.
    /// </summary>
    public class ThisAddIn
    {
        public static Outlook.Application myApp;
        public const string SMS_SEND_URL = "sms/send";

        public static string BASE_URL
        {
            get { return Properties.Settings.Default.ApiBaseUrl; }
        }

        public Outlook.Application Application { get; set; }

        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            myApp = this.Application;
        }

        public void btnSendSMS_Click(object sender, EventArgs e)
        {
            new frmSendSMS().ShowDialog();
        }

        /// <summary>
        /// Opens a web page in the desktop's browser. Mono on Linux can't open a URL by itself, so
        /// there the URL is handed to xdg-open.
        /// </summary>
        public static void OpenWebPage(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", url);
            else Process.Start(url);
        }

        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }
    }
}
