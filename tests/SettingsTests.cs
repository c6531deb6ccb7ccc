/*
 * The tests check how the main window reacts to credentials. Saving accepted credentials from the
 * settings dialog shows a balance and enables sending. Refused stored credentials turn the prompt
 * and the settings button orange and keep Send disabled.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void AcceptedCredentials_ShowTheBalanceAndEnableSend()
    {
        Harness.Store("", "");
        string credits = null;
        bool sendEnabled = false, rechargeVisible = false, promptVisible = true;
        Harness.Run(
            form => form.Get<Button>("btnSettings").PerformClick(),
            settings =>
            {
                settings.Get<TextBox>("txtUserName").Text = "demo"; settings.Get<TextBox>("txtSecureKey").Text = "DEMO-KEY-1234";
                // The next step expects the main window to be on top again, so saving must close
                // the dialog.
                settings.Get<Button>("btnSave").PerformClick();
            },
            form =>
            {
                credits = form.Get<Label>("lblCreditsRemaining").Text; sendEnabled = form.Get<Button>("btnSend").Enabled;
                rechargeVisible = form.Get<Button>("btnRecharge").Visible; promptVisible = form.Get<Label>("lblSettings").Visible;
            });
        // The balance must show two decimal places, for example "Balance: $12.50".
        Assert.Matches(@"^Balance: \$\d+\.\d\d$", credits);
        Assert.True(sendEnabled);
        Assert.True(rechargeVisible);
        Assert.False(promptVisible);
    }

    [Fact]
    public void RefusedCredentials_TurnThePromptOrangeAndKeepSendDisabled()
    {
        Harness.Store("demo", "WRONG-KEY");
        string prompt = null;
        Color promptColor = Color.Empty, settingsColor = Color.Empty;
        bool sendEnabled = true;
        Harness.Run(form =>
        {
            Label label = form.Get<Label>("lblSettings");
            // The prompt stays null when the label is hidden, so the Equal check also proves that
            // the label is shown.
            prompt = label.Visible ? label.Text : null; promptColor = label.BackColor;
            settingsColor = form.Get<Button>("btnSettings").BackColor; sendEnabled = form.Get<Button>("btnSend").Enabled;
        });
        Assert.Equal("Your API credentials were refused: ", prompt);
        Assert.Equal(Color.Orange, promptColor);
        Assert.Equal(Color.Orange, settingsColor);
        Assert.False(sendEnabled);
    }
}
