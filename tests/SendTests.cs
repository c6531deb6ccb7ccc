/*
 * The tests drive the Send button with different recipient and message texts. They check the
 * message box shown afterwards and what the API logged, read from the console output that the
 * harness captures.
 */
using System.Windows.Forms;
using RenviRen_SMS_Outlook_Addin.Properties;
using Xunit;

public class SendTests
{
    /// <summary>
    /// This fills both boxes and clicks Send; any resulting message box is handled by the next
    /// step.
    /// </summary>
    static void Compose(Form form, string recipients, string message)
    {
        form.Get<TextBox>("txtRecipients").Text = recipients; form.Get<TextBox>("txtSMSText").Text = message;
        form.Get<Button>("btnSend").PerformClick();
    }

    [Fact]
    public void EachRecipientGetsTheMessageAndBothBoxesAreCleared()
    {
        Harness.Store("demo", "DEMO-KEY-1234");
        string box = null, left = null;
        Harness.Run(
            form => Compose(form, "0412 345 678[Ann]," + System.Environment.NewLine + "(02) 9999-1234[Bob],", "Lunch at noon?"),
            message => box = message.Answer(),
            form => left = form.Get<TextBox>("txtRecipients").Text + form.Get<TextBox>("txtSMSText").Text);
        Assert.Equal("Messages queued for delivery.", box);
        // ApiOutput gathers console output from every test in the process, so these checks use
        // Contains rather than Equal. The expected numbers have spaces, dashes, brackets and the
        // [Name] tag removed.
        Assert.Contains("sent from 0400000000 to 0412345678, 1 part(s): Lunch at noon?", Harness.ApiOutput.ToString());
        Assert.Contains("sent from 0400000000 to 0299991234, 1 part(s): Lunch at noon?", Harness.ApiOutput.ToString());
        // Both boxes are concatenated, so an empty result means each one was cleared.
        Assert.Equal("", left);
    }

    [Fact]
    public void ARefusedRecipientIsListedWithItsStatus()
    {
        Harness.Store("demo", "DEMO-KEY-1234");
        string box = null;
        Harness.Run(
            form => Compose(form, "0412345678[Ann],12ab[Typo],", "Refused test"),
            message => box = message.Answer());
        Assert.Contains("12ab - Invalid Recipient", box);
        // Only refused recipients are listed, so the valid number must not appear with a status.
        Assert.DoesNotContain("0412345678 -", box);
    }

    [Fact]
    public void WithoutMessageOrRecipientsNothingIsSent_AndAnApiErrorShowsABox()
    {
        Harness.Store("demo", "DEMO-KEY-1234");
        string noMessage = null, noRecipients = null, apiError = null;
        // A message made only of spaces counts as empty. The wrong key is set in memory for the
        // last send only, and the next Store call writes new credentials.
        Harness.Run(
            form => Compose(form, "0412345678", "  "),
            message => noMessage = message.Answer(),
            form => Compose(form, "", "Nobody to send to"),
            message => noRecipients = message.Answer(),
            form => { Settings.Default.SecureKey = "WRONG-KEY"; Compose(form, "0412345678", "Wrong key"); },
            message => apiError = message.Answer());
        Assert.Equal("Please enter message to be sent", noMessage);
        Assert.Equal("Please enter the phone # or select the recipient(s) for the message !", noRecipients);
        Assert.Contains("401", apiError);
        // Neither text appears in the API's log of sent messages.
        Assert.DoesNotContain("Nobody to send to", Harness.ApiOutput.ToString());
        Assert.DoesNotContain("Wrong key", Harness.ApiOutput.ToString());
    }
}
