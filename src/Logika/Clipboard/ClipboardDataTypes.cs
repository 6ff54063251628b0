/*
 * Internal clipboard payload kinds; DocumentElement is the only member.
 */
namespace magazyn.Logika.Clipboard
{
    enum ClipboardDataTypes { DocumentElement }
}
