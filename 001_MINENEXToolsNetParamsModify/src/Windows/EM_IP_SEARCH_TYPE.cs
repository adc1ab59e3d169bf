/*
 * Enum choosing an IP search over IPv4, Ipv6 or All.
 */
namespace MINENEX.Tools.NetParamsModify.Windows
{
    public enum EM_IP_SEARCH_TYPE
    {
        IPv4,
        Ipv6,
        All
    };
}
