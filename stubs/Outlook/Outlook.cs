// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which no registry
// serves: only the members the add-in calls. The address book is read from a plain text file
// (see stubs/addressbook.txt), and the Select Names dialog is a small list window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlRecipientSelectors { olShowTo }
    public enum OlAddressEntryUserType
    {
        olExchangeUserAddressEntry, olExchangeRemoteUserAddressEntry, olExchangeDistributionListAddressEntry,
        olOutlookContactAddressEntry, olOutlookDistributionListAddressEntry, olSmtpAddressEntry
    }

    public class Application
    {
        public NameSpace Session { get; }

        public Application(string addressBookPath)
        {
            Session = new NameSpace(addressBookPath);
        }
    }

    public class NameSpace
    {
        private readonly List<AddressEntry> entries = new List<AddressEntry>();

        /// <summary>
        /// One entry a line: kind|name|mobile|business|home for users and contacts, and
        /// kind|name|member;member for lists, whose members are named by earlier lines or are one-off addresses.
        /// </summary>
        internal NameSpace(string path)
        {
            // Outlook builds its address book from the user's stores and Exchange; this stub reads
            // it from the text file at path, and a missing file or a line with too few fields or
            // an unknown kind throws.
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim() == "" || line.StartsWith("#")) continue;
                string[] f = line.Split('|');
                AddressEntry entry = new AddressEntry { Name = f[1], AddressEntryUserType = (OlAddressEntryUserType)Enum.Parse(typeof(OlAddressEntryUserType), f[0]) };
                switch (entry.AddressEntryUserType)
                {
                    case OlAddressEntryUserType.olExchangeUserAddressEntry:
                    case OlAddressEntryUserType.olExchangeRemoteUserAddressEntry:
                        entry.user = new ExchangeUser { Name = f[1], MobileTelephoneNumber = Field(f, 2), BusinessTelephoneNumber = Field(f, 3), PropertyAccessor = new PropertyAccessor { home = Field(f, 4) } };
                        break;
                    case OlAddressEntryUserType.olOutlookContactAddressEntry:
                        entry.contact = new ContactItem { FullName = f[1], MobileTelephoneNumber = Field(f, 2), BusinessTelephoneNumber = Field(f, 3), HomeTelephoneNumber = Field(f, 4) };
                        break;
                    default:
                        entry.members = new AddressEntries();
                        foreach (string name in f[2].Split(';')) entry.members.Add(entries.Find(e => e.Name == name) ?? new AddressEntry { Name = name, AddressEntryUserType = OlAddressEntryUserType.olSmtpAddressEntry });
                        break;
                }
                entries.Add(entry);
            }
        }

        private static string Field(string[] f, int i)
        {
            return f.Length > i && f[i] != "" ? f[i] : null;
        }

        public SelectNamesDialog GetSelectNamesDialog()
        {
            return new SelectNamesDialog { entries = entries };
        }
    }

    public class SelectNamesDialog
    {
        internal List<AddressEntry> entries;
        public bool AllowMultipleSelection { get; set; }
        /// <summary>
        /// ForceResolution and NumberOfRecipientSelectors are stored but never read here, unlike
        /// Outlook, where they decide whether names must resolve and which To, Cc and Bcc boxes the
        /// dialog shows.
        /// </summary>
        public bool ForceResolution { get; set; }
        public string Caption { get; set; }
        public OlRecipientSelectors NumberOfRecipientSelectors { get; set; }
        public Recipients Recipients { get; } = new Recipients();

        /// <summary>
        /// Lists the address book; OK puts the chosen entries into Recipients, Cancel leaves it empty.
        /// </summary>
        public void Display()
        {
            ListBox list = new ListBox { Name = "lstAddressBook", Dock = DockStyle.Fill, SelectionMode = AllowMultipleSelection ? SelectionMode.MultiExtended : SelectionMode.One };
            foreach (AddressEntry entry in entries) list.Items.Add(entry.Name + "   (" + entry.AddressEntryUserType + ")");
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            using (Form form = new Form { Text = Caption, Width = 480, Height = 360, AcceptButton = ok, CancelButton = cancel })
            {
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                if (form.ShowDialog() == DialogResult.OK)
                    foreach (int i in list.SelectedIndices) Recipients.Add(new Recipient { AddressEntry = entries[i] });
            }
        }
    }

    /// <summary>
    /// Recipients and AddressEntries are Lists indexed from 0 here, while Outlook's collections
    /// index from 1.
    /// </summary>
    public class Recipients : List<Recipient> { }

    public class Recipient
    {
        public AddressEntry AddressEntry { get; internal set; }
    }

    public class AddressEntries : List<AddressEntry> { }

    public class AddressEntry
    {
        internal ExchangeUser user;
        internal ContactItem contact;
        internal AddressEntries members;
        public string Name { get; internal set; }
        public OlAddressEntryUserType AddressEntryUserType { get; internal set; }

        public AddressEntries Members
        {
            get { return AddressEntryUserType == OlAddressEntryUserType.olOutlookDistributionListAddressEntry ? members : null; }
        }

        public ExchangeUser GetExchangeUser()
        {
            return user;
        }

        public object GetContact()
        {
            return contact;
        }

        public ExchangeDistributionList GetExchangeDistributionList()
        {
            return AddressEntryUserType == OlAddressEntryUserType.olExchangeDistributionListAddressEntry ? new ExchangeDistributionList { Name = Name, members = members } : null;
        }
    }

    public class ExchangeUser
    {
        public string Name { get; internal set; }
        public string MobileTelephoneNumber { get; internal set; }
        public string BusinessTelephoneNumber { get; internal set; }
        public PropertyAccessor PropertyAccessor { get; internal set; }
    }

    public class ExchangeDistributionList
    {
        internal AddressEntries members;
        public string Name { get; internal set; }

        public AddressEntries GetExchangeDistributionListMembers()
        {
            return members;
        }
    }

    public class ContactItem
    {
        public string FullName { get; internal set; }
        public string MobileTelephoneNumber { get; internal set; }
        public string BusinessTelephoneNumber { get; internal set; }
        public string HomeTelephoneNumber { get; internal set; }
    }

    /// <summary>
    /// Holds the home number under its MAPI property tag; any other tag, or a missing number, throws.
    /// </summary>
    public class PropertyAccessor
    {
        internal string home;

        public object GetProperty(string schemaName)
        {
            // Only the home-number tag is answered in this stub; Outlook's PropertyAccessor reads
            // any MAPI property the entry holds.
            if (schemaName == "http://schemas.microsoft.com/mapi/proptag/0x3a09001f" && home != null) return home;
            throw new ArgumentException("Property not found: " + schemaName);
        }
    }
}
