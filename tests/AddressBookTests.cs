/*
 * Each test opens the address book from the Send SMS window, selects entries by name, accepts the
 * dialog, and then reads back the recipients box and the recent-contacts list. The expected values
 * show that single entries become numbers tagged with a name. They also show that distribution
 * lists expand into their members' numbers, and that the recent list grows and is capped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class AddressBookTests
{
    /// <summary>
    /// Rows come back as "name|number|type" in list order, and recipients gets the recipients box
    /// text after the dialog closes. A null recent list is stored as an empty one.
    /// </summary>
    static List<string> Choose(bool mobileOnly, List<string[]> recent, out string recipients, params string[] names)
    {
        Harness.Store("demo", "DEMO-KEY-1234", mobileOnly, recent);
        List<string> rows = new List<string>();
        // An out parameter cannot be used inside the lambdas, so this local carries the text and
        // is copied out after Run returns.
        string chosen = null;
        Harness.Run(
            form => form.Get<Button>("btnAddressBook").PerformClick(),
            dialog =>
            {
                ListBox list = dialog.Get<ListBox>("lstAddressBook");
                // Matching on the name followed by a space stops a name from selecting an entry
                // that only begins with it. Every entry that does not match is deselected.
                for (int i = 0; i < list.Items.Count; i++) list.SetSelected(i, names.Any(name => list.Items[i].ToString().StartsWith(name + " ")));
                dialog.AcceptButton.PerformClick();
            },
            form =>
            {
                chosen = form.Get<TextBox>("txtRecipients").Text;
                foreach (ListViewItem item in form.Get<ListView>("lvContacts").Items) rows.Add(item.Text + "|" + item.SubItems[1].Text + "|" + item.SubItems[2].Text);
            });
        recipients = chosen;
        return rows;
    }

    [Fact]
    public void OneEntryOfEachKind_GoesToTheRecipientsAndTheLimitedRecentList()
    {
        // There are 21 fillers plus Alice, which makes 22 recent rows. Adding the 8 chosen rows
        // would give 29, and the expected list keeps 22 by losing Filler 1 to 7. Alice's earlier
        // mobile row is not kept twice.
        List<string[]> recent = Enumerable.Range(1, 21).Select(i => new[] { "Filler " + i, "0499 000 " + i.ToString("000"), "Mobile" }).ToList();
        recent.Add(new[] { "Alice Exchange", "0412 000 001", "Mobile" });
        List<string> rows = Choose(false, recent, out string recipients, "Alice Exchange", "Dora Contact", "Sales Team", "Family", "Book Club");
        Assert.Equal("0412 000 001[Alice Exchange],(02) 9000-0001[Alice Exchange],(02) 9000-0002[Alice Exchange],"
            + "0413 000 004[Dora Contact],(02) 8000-0004[Dora Contact],"
            + ",0412 000 001,0412 000 002[Sales Team],"
            + ",0413 000 004,(02) 8000-0004,(02) 8000-0005,(02) 8000-0006,"
            + ",+61413000006,0413 000 004,(02) 8000-0004,", recipients);
        Assert.Equal(22, rows.Count);
        Assert.Equal("Filler 8|0499 000 008|Mobile", rows[0]);
        Assert.Equal(new[] { "Alice Exchange|0412 000 001|Mobile", "Alice Exchange|(02) 9000-0001|Business", "Alice Exchange|(02) 9000-0002|Home",
            "Dora Contact|0413 000 004|Mobile", "Dora Contact|(02) 8000-0004|Business", "Sales Team|Distribution List|Exchange DL",
            "Family|Distribution List|Outlook DL", "Book Club|Distribution List|Outlook DL" }, rows.Skip(14));
    }

    [Fact]
    public void MobileOnly_LeavesOutBusinessAndHomeNumbers()
    {
        // Emil Contact is expected to add nothing at all, and Family is expected to add only its
        // mobile member.
        List<string> rows = Choose(true, null, out string recipients, "Alice Exchange", "Emil Contact", "Family");
        Assert.Equal("0412 000 001[Alice Exchange],,0413 000 004,", recipients);
        Assert.Equal(new[] { "Alice Exchange|0412 000 001|Mobile", "Family|Distribution List|Outlook DL" }, rows);
    }

    [Fact]
    public void ListMembersWithoutAUserOrAContact_AreLeftOut()
    {
        Choose(false, null, out string recipients, "Support Team", "Book Club");
        Assert.Equal(",0412 000 002[Support Team],,+61413000006,0413 000 004,(02) 8000-0004,", recipients);
    }
}
