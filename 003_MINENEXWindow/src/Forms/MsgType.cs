/*
 * Lists the message kinds a message form can be created with.
 */
namespace MINENEX.Window.Forms
{
    public enum MsgType
    {
        None,
        Info,
        Warn,
        Error
    }
}
