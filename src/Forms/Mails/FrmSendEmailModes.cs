/*
 * Email form modes: Normal is 0, Multiple is 1.
 */
namespace magazyn.Forms.Mails
{
    public enum FrmSendEmailModes { Normal, Multiple }
}
