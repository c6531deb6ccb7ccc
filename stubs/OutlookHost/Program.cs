// Stand-in for Outlook as the add-in's host, doing Outlook's part and no more: it creates the
// Outlook stand-in Application over the address book file named on the command line, hands it
// to the add-in, calls the add-in's startup and then its Send SMS command, as the ribbon button would.
using System;
using RenviRen_SMS_Outlook_Addin;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        ThisAddIn addIn = new ThisAddIn { Application = new Microsoft.Office.Interop.Outlook.Application(args[0]) };
        addIn.ThisAddIn_Startup(addIn, EventArgs.Empty);
        addIn.btnSendSMS_Click(addIn, EventArgs.Empty);
    }
}
