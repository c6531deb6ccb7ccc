/*
 * The test replaces the desktop's page opener with a script on PATH. It clicks the recharge
 * button, the logo and the site label, then checks the three pages that were requested.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class WebLinksTests
{
    [Fact]
    public void RechargeLogoAndSiteLabelOpenTheServicesPages()
    {
        // A browser opener of the desktop's that only records the page it is asked to open.
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        string opened = Path.Combine(folder, "opened");
        // Appending with >> keeps one line per call. Marking the file executable and putting its
        // folder first on PATH makes the lookup find it ahead of the system's copy.
        File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
        Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
        Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
        Harness.Store("demo", "DEMO-KEY-1234");
        Harness.Run(form =>
        {
            form.Get<Button>("btnRecharge").PerformClick();
            form.Get<PictureBox>("pictureBox1").Raise("OnClick");
            form.Get<Label>("label7").Raise("OnClick");
        });
        // The loop waits up to 50 × 100 ms = 5 s for three lines, because the script runs as
        // separate processes. Sorting afterwards removes any dependence on the order in which they
        // finish.
        for (int i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 3); i++) Thread.Sleep(100);
        string[] pages = File.ReadAllLines(opened);
        Array.Sort(pages);
        Assert.Equal(new[] { "http://clicksend.com", "http://clicksend.com", "https://dashboard.clicksend.com/#/account/billing-recharge/top-up-account" }, pages);
    }
}
