/*
 * Activation outcomes; OK is 0, and None comes last at 5.
 */
using System.Windows.Forms;

namespace magazyn.Logika
{
    public enum ActivationStatuses { OK, Failure, EncryptionError, ConnectionError, OtherError, None }
}
