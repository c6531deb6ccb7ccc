/*
 * With empty credentials stored, the Send SMS window opens with sending and the recipients box
 * disabled, the settings prompt shown, and the settings button lime green.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void WithoutCredentials_MainControlsAreDisabledAndThePromptShows()
    {
        Harness.Store("", "");
        bool sendEnabled = true, recipientsEnabled = true, promptVisible = false;
        Color settingsColor = Color.Empty;
        Harness.Run(form =>
        {
            // These values are read in the only step, before any action could change the state.
            sendEnabled = form.Get<Button>("btnSend").Enabled; recipientsEnabled = form.Get<TextBox>("txtRecipients").Enabled;
            promptVisible = form.Get<Label>("lblSettings").Visible; settingsColor = form.Get<Button>("btnSettings").BackColor;
        });
        Assert.False(sendEnabled);
        Assert.False(recipientsEnabled);
        Assert.True(promptVisible);
        Assert.Equal(Color.Lime, settingsColor);
    }
}
