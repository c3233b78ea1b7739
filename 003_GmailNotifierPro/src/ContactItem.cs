// A person of a mail (sender, recipient) or of the account's address book.
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class ContactItem
    {
        public ContactItem()
        {
        }

        public ContactItem(string name, string email)
        {
            Name = name;
            Email = email;
        }

        public string Name { get; set; }
        public string Email { get; set; }
    }
}
