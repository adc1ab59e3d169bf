/*
 * Two enums listing button sets (OK, OKCancel, YesNo) and message severities (Info, Warn, Error).
 */
namespace MINENEX.Tools.NetParamsModify.Dialogs
{
    public enum MsgButton
    {
        OK,
        OKCancel,
        YesNo
    }

    public enum MsgType
    {
        Info,
        Warn,
        Error
    }
}
