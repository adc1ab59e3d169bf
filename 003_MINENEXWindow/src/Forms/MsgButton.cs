/*
 * Lists the button sets a message form can be created with.
 */
namespace MINENEX.Window.Forms
{
    public enum MsgButton
    {
        OK,
        OKCancel,
        YesNo,
        YesNoRetry
    }
}
