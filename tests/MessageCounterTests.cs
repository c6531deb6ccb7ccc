/*
 * The test sets the message box to texts at the edges of each part size and records the
 * characters, parts and maximum length for each. The expected values fit 160 characters for one
 * part, then 153 per part with a cap of 6 × 153 = 918. For Cyrillic text they fit 70, then 67 per
 * part, with a cap of 6 × 67 = 402.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

public class MessageCounterTests
{
    [Fact]
    public void PartsAndMaximumLengthFollowTheCharacterSet()
    {
        Harness.Store("", "");
        List<string> seen = new List<string>();
        Harness.Run(form =>
        {
            TextBox text = form.Get<TextBox>("txtSMSText");
            foreach (string message in new[] { "", new string('a', 160), new string('a', 161), new string('a', 306), new string('a', 307),
                "Call +61 400 000 000" + new string('a', 140), new string('ж', 70), new string('ж', 71), new string('ж', 134), new string('ж', 135) })
            {
                text.Text = message;
                seen.Add(form.Get<Label>("lblCharacters").Text + "/" + form.Get<Label>("lblSMS").Text + "/" + text.MaxLength);
            }
        });
        Assert.Equal(new[] { "0/0/918", "160/1/918", "161/2/918", "306/2/918", "307/3/918", "160/1/918", "70/1/402", "71/2/402", "134/2/402", "135/3/402" }, seen);
    }
}
