/*
 * The test walks the recent-contacts list through filtering, copying into the recipients, clearing
 * with a confirmation, and saving when the window closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RenviRen_SMS_Outlook_Addin.Properties;
using Xunit;

public class RecentContactsTests
{
    [Fact]
    public void ListIsFilteredCopiedIntoTheRecipientsClearedAndSavedOnClose()
    {
        Harness.Store("demo", "DEMO-KEY-1234", recent: new List<string[]> {
            new[] { "Ann", "0411 111 111", "Mobile" }, new[] { "Ann", "(02) 9999 1111", "Business" }, new[] { "Bob", "0422 222 222", "Mobile" } });
        List<int> rows = new List<int>();
        string recipients = null, selected = null, question = null;
        Harness.Run(
            form =>
            {
                ListView list = form.Get<ListView>("lvContacts");
                CheckBox mobileOnly = form.Get<CheckBox>("chkShowMobileOnly");
                // Three rows are stored and two of them are mobile numbers, so checking the box
                // shows 2 and unchecking it restores 3.
                rows.Add(list.Items.Count); mobileOnly.Checked = true; rows.Add(list.Items.Count); mobileOnly.Checked = false; rows.Add(list.Items.Count);
                list.Items[1].Selected = true;
                // Double-clicking adds the selected Business row once. Selecting row 2 as well
                // makes the count 2, and copying then adds both rows, so Ann's number appears
                // twice.
                list.Raise("OnDoubleClick");
                list.Items[2].Selected = true;
                selected = form.Get<TextBox>("txtContactsSelected").Text;
                form.Get<Button>("btnCopyNumbers").PerformClick();
                recipients = form.Get<TextBox>("txtRecipients").Text;
                // Clearing asks for confirmation in a message box, which the next step answers
                // with Yes.
                form.Get<Button>("btnClearRecent").PerformClick();
            },
            box => question = box.Answer(DialogResult.Yes),
            form => { rows.Add(form.Get<ListView>("lvContacts").Items.Count); form.Get<Button>("btnCancel").PerformClick(); });
        Assert.Equal(new[] { 3, 2, 3, 0 }, rows);
        Assert.Equal("2", selected);
        Assert.Equal("(02) 9999 1111[Ann],(02) 9999 1111[Ann],0422 222 222[Bob],", recipients);
        Assert.Equal("Are you sure you want to delete all the recent contacts ?", question);
        // Reload rereads the stored settings, so an empty list shows that the clear was saved when
        // Cancel closed the window and was not only held in memory.
        Settings.Default.Reload();
        Assert.Empty(Settings.Default.RecentContacts);
    }
}
