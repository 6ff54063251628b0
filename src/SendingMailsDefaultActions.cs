/*
 * Default sending action choices, with ContractorMail first at 0.
 */
using System.Windows.Forms;

namespace magazyn
{
    public enum SendingMailsDefaultActions { ContractorMail, AddressBook, OneMail }
}
