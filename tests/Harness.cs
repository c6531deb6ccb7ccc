using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using RenviRen_SMS_Outlook_Addin;
using RenviRen_SMS_Outlook_Addin.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// User settings go to a temporary folder, the add-in's API base address points at the SMS API
/// stand-in run in this process, and scripted steps answer the add-in's modal windows.
/// </summary>
static class Harness
{
    public static readonly StringWriter ApiOutput = new StringWriter();

    static Harness()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
        Settings.Default.SettingsLoaded += (s, e) => Settings.Default["ApiBaseUrl"] = "http://127.0.0.1:8086/v3/";
        Console.SetOut(TextWriter.Synchronized(ApiOutput));
        new Thread(() => SmsApi.Main(new[] { "8086", Stub("accounts.txt") })) { IsBackground = true }.Start();
        for (int i = 0; i < 100 && !ApiOutput.ToString().Contains("stand-in on"); i++) Thread.Sleep(50);
    }

    public static string Stub(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs", name);
    }

    /// <summary>
    /// Stores the settings, as the settings dialog and the last session would have left them.
    /// </summary>
    public static void Store(string userName, string key, bool showMobileOnly = false, List<string[]> recent = null)
    {
        Settings.Default.UserName = userName; Settings.Default.SecureKey = key; Settings.Default.SenderNumber = "0400000000";
        Settings.Default.ConnectToInternet = "0"; Settings.Default.ShowMobileNumbersOnly = showMobileOnly;
        Settings.Default.RecentContacts = recent ?? new List<string[]>();
        Settings.Default.Save();
    }

    /// <summary>
    /// Loads the add-in as Outlook does and opens the Send SMS window from its command; each step
    /// then acts on the window on top (the main window, a dialog or a message box), one a tick.
    /// Windows left open when the steps are done are closed.
    /// </summary>
    public static void Run(params Action<Form>[] steps)
    {
        ThisAddIn addIn = new ThisAddIn { Application = new Microsoft.Office.Interop.Outlook.Application(Stub("addressbook.txt")) };
        addIn.ThisAddIn_Startup(addIn, EventArgs.Empty);
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        Exception failure = null;
        bool pending = false;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
        timer.Tick += (s, e) =>
        {
            if (pending || Application.OpenForms.Count == 0) return;
            Form top = Application.OpenForms[Application.OpenForms.Count - 1];
            if (queue.Count == 0 || failure != null) { top.Close(); return; }
            Action<Form> step = queue.Dequeue();
            pending = true;
            top.BeginInvoke((Action)(() =>
            {
                pending = false;
                try { step(top); } catch (Exception ex) { failure = failure ?? ex; }
            }));
        };
        timer.Start();
        addIn.btnSendSMS_Click(addIn, EventArgs.Empty);
        timer.Dispose();
        if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
    }

    public static T Get<T>(this Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Raises a control's event the way a user's action would, such as OnDoubleClick.
    /// </summary>
    public static void Raise(this Control control, string onEvent)
    {
        control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// The text of a message box, and the box closed with the given answer.
    /// </summary>
    public static string Answer(this Form box, DialogResult answer = DialogResult.OK)
    {
        string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        box.DialogResult = answer;
        return text;
    }
}
