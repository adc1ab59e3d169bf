/*
 * Holds the state of one device found on the network: identity, IPv4 and IPv6 settings, ports,
 * DHCP flags and the sub-window it is shown in. The constructor reads a Language value from the
 * uninstall registry key into value_Language, which PingTest uses to choose the text of its
 * message box. PingTest and GoWeb act on the stored IPv4 address. Static helpers convert between
 * hex strings and bytes and build random strings.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using MINENEX.Tools.NetParamsModify.IWindows;
using MINENEX.Tools.NetParamsModify.Dialogs;
using MINENEX.Tools.NetParamsModify.Windows;
using TordeRix.Delegate;
using System.Diagnostics;
using Microsoft.Win32;

namespace MINENEX.Tools.NetParamsModify
{
    public class Device
    {
        private const int _TIME_OUT = 120000;
        public DateTime _LastTime = new DateTime(2000, 1, 1);
        public ModifyNetParams _Modify_NetParams = new ModifyNetParams();

        private string _name = string.Empty;
        private EM_DEVICE_TYPE _type = EM_DEVICE_TYPE.Unknown;
        private string _desc = string.Empty;
        private string _mac = string.Empty;
        private string _sn = string.Empty;
        private string _softver = string.Empty;
        private string _netCardEthname = string.Empty;

        private string _ipv4 = string.Empty;
        private string _submask = string.Empty;
        private string _defaultGateway = string.Empty;

        private string _ipv6 = string.Empty;

        private int _searchProtocolType = 0;
        private bool _activated = false;
        private int _dtsPort = 0;
        private int _httpPort = 0;
        private bool _dhcpEnable = false;
        private bool _dhcp_enable_ipv6 = false;
        /// <summary>
        /// Language code parsed from the registry. It stays 0 when the value is missing, unreadable
        /// or not numeric, and PingTest treats 0 as English.
        /// </summary>
        private int value_Language;

        public int _SearchProtocolType
        {
            get { return _searchProtocolType; }
            set { _searchProtocolType = value; }
        }

        public bool _Activated
        {
            get { return _activated; }
            set { _activated = value; }
        }

        /// <summary>
        /// Only the IPv4 address, type and MAC come from the caller. The IPv4 mask and gateway,
        /// device type string and serial number start empty, while the IPv6 mask and gateway
        /// auto-properties are left null.
        /// </summary>
        public Device(EM_DEVICE_TYPE type, string ip, string mac)
        {
            _ipv4 = ip;
            _type = type;
            _desc = string.Empty;
            _mac = mac;
            _DeviceType = string.Empty;
            _IPv4SubMask = string.Empty;
            _IPv4Gateway = string.Empty;
            _SN = string.Empty;
            _activated = false;

            string language = string.Empty;
            // Any registry exception is swallowed, so construction never fails here and language
            // simply stays empty.
            try
            {
                RegistryKey localmachine = Registry.LocalMachine;
                RegistryKey newparamskey = localmachine.OpenSubKey(
                    @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\NetParamsModify"
                    , false);

                if (newparamskey != null)
                {
                    // 没有 Language 值时 GetValue 返回 null，按空串处理
                    language = Convert.ToString(newparamskey.GetValue("Language"));
                    newparamskey.Close();
                }
            }
            catch (Exception)
            {
            }
            // TryParse writes 0 into value_Language when language is empty or not a number: "2052"
            // gives 2052, but "" gives 0.
            int.TryParse(language, out value_Language);
        }

        ~Device()
        {
        }

        public string _Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string _DeviceType { get; set; }

        public EM_DEVICE_TYPE _Type
        {
            get { return _type; }
            set { _type = value; }
        }


        public string _Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public string _MAC
        {
            get { return _mac; }
            set { _mac = value; }
        }

        public string _SN
        {
            get { return _sn; }
            set { _sn = value; }
        }

        public string _SoftwareVersion
        {
            get { return _softver; }
            set { _softver = value; }
        }

        public string _NetcardEthname
        {
            get { return _netCardEthname; }
            set { _netCardEthname = value; }
        }

        public int _DtsPort
        {
            get { return _dtsPort; }
            set { _dtsPort = value; }
        }

        public int _HttpPort
        {
            get { return _httpPort; }
            set { _httpPort = value; }
        }


        public string _Ipv4
        {
            get { return _ipv4; }
            set { _ipv4 = value; }
        }

        public string _IPv4SubMask
        {
            get { return _submask; }
            set { _submask = value; }
        }

        public string _IPv4Gateway
        {
            get { return _defaultGateway; }
            set { _defaultGateway = value; }
        }

        public bool _DhcpEnable
        {
            get { return _dhcpEnable; }
            set { _dhcpEnable = value; }
        }

        public string _Ipv6 
        {
            get { return _ipv6; }
            set { _ipv6 = value; }
        }

        public string _IPv6SubMask { get; set; }

        public string _IPv6Gateway { get; set; }

        public bool _DhcpEnableIPv6
        {
            get { return _dhcp_enable_ipv6; }
            set { _dhcp_enable_ipv6 = value; }
        }


        private EM_UPGRADE_STATUS _upgrade_status = EM_UPGRADE_STATUS.Prepare;
        private ISubWindow _related_subwindow = null;
        /// <summary>
        /// PingTest casts this window to Form to own its message box, so it must be a Form or null.
        /// </summary>
        public ISubWindow _RelatedSubWindow
        {
            get { return _related_subwindow; }
            set { _related_subwindow = value; }
        }

        /// <summary>
        /// Sends one echo to the stored IPv4 address with a 1000 ms timeout and returns true only
        /// on IPStatus.Success. With showMsg false it returns the result straight away. Otherwise
        /// it first shows a localized info or warning box naming the address, then returns.
        /// </summary>
        public bool PingTest(bool showMsg = true)
        {
            Ping pingSender = new Ping();
            PingReply reply = pingSender.Send(_ipv4,1000);
            pingSender.Dispose();

            string title, string_PingFailed, string_PingSuccess;
            // 2052 selects the simplified Chinese texts. 1033 and any other value, including 0
            // from a missing registry entry, select English.
            switch (value_Language)
            {
                case 2052:
                    //简体中文
                    title = "提示";
                    string_PingFailed = "Ping \"{0}\" 测试失败！";
                    string_PingSuccess = "Ping \"{0}\" 测试成功！";
                    break;
                case 1033:
                    //English
                    title = "prompt";
                    string_PingFailed = "Ping \"{0}\" test failed!";
                    string_PingSuccess = "Ping \"{0}\" test successful!";
                    break;
                default:
                    //English
                    title = "prompt";
                    string_PingFailed = "Ping \"{0}\" test failed!";
                    string_PingSuccess = "Ping \"{0}\" test successful!";
                    break;
            }
            if (reply.Status != IPStatus.Success)
            {
                if (!showMsg)
                {
                    return false;
                }

                MyMessageBox.Show(
                    (Form)_related_subwindow,
                    string.Format(string_PingFailed, _ipv4),
                    title,
                    MsgButton.OK,
                    MsgType.Warn);

                return false;
            }
            else
            {
                if (!showMsg)
                {
                    return true;
                }

                MyMessageBox.Show(
                    (Form)_related_subwindow,
                    string.Format(string_PingSuccess, _ipv4),
                    title,
                    MsgButton.OK,
                    MsgType.Info);

                return true;
            }            
        }
        
        /// <summary>
        /// Starts iexplore.exe with the IPv4 address as its argument. A null or empty address does
        /// nothing.
        /// </summary>
        public void GoWeb()
        {
            if (string.IsNullOrEmpty(_ipv4))
            {
                return;
            }
            Process.Start("iexplore.exe", _ipv4);
        }

        /// <summary>
        /// Reads two hex digits per byte, left to right. An odd length gets a leading zero, so
        /// "ABC" becomes "0ABC" and yields { 0x0A, 0xBC }. Null or empty input returns null rather
        /// than an empty array, and a non-hex digit makes Convert.ToByte throw.
        /// </summary>
        public static byte[] HexStringToByteArray(String hexString)
        {
            if (string.IsNullOrEmpty(hexString))
            {
                return null;
            }

            if (hexString.Length % 2 != 0)
            {
                hexString = "0" + hexString;
            }

            byte[] byteArray = new byte[hexString.Length / 2];
            for (int i = 0; i < hexString.Length; i += 2)
            {
                string s = string.Format("{0}{1}", hexString[i], hexString[i + 1]);
                byteArray[i / 2] = Convert.ToByte(s, 16);
            }
            return byteArray;
        }

        /// <summary>
        /// Appends each byte as two uppercase hex digits, so { 0x0A, 0xBC } gives "0ABC", the
        /// inverse of HexStringToByteArray for even-length input. An empty array gives an empty
        /// string.
        /// </summary>
        public static string ByteArrayToHexString(byte[] byteArray)
        {
            string returnValue = "";
            for (int i = 0; i < byteArray.Length; i++)
            {
                returnValue += byteArray[i].ToString("X2");
            }
            return returnValue;
        }

        /// <summary>
        /// Returns len random decimal digits, or an empty string when len is zero or negative.
        /// </summary>
        public static string GetRandomNumString(int len)
        {
            if (len <= 0)
            {
                return "";
            }

            int i = 0;
            // Only the first ten slots are filled and i ends at 10, so rnd.Next(0, i) picks
            // indexes 0 to 9 and the rest of the buffer is never read.
            char[] arrChar = new char[16];
            Array.Clear(arrChar, 0, 16);
            for (char c = '0'; c <= '9'; c++)
            {
                arrChar[i++] = c;
            }

            Random rnd = new Random();
            char[] code = new char[len];
            for (int j = 0; j < len; j++)
            {
                code[j] = arrChar[rnd.Next(0, i)];
            }

            return new string(code);
        }

        /// <summary>
        /// Uses the same scheme as GetRandomNumString over 62 characters. The loops fill a-z, A-Z
        /// and 0-9 in that order, leaving i at 62, so only indexes 0 to 61 of the 100-slot buffer
        /// are drawn from.
        /// </summary>
        public static string GetRandomString(int len)
        {
            if (len <= 0)
            {
                return "";
            }

            int i = 0;
            char[] arrChar = new char[100];
            Array.Clear(arrChar, 0, 100);
            for (char c = 'a'; c <= 'z'; c++)
            {
                arrChar[i++] = c;
            }
            for (char c = 'A'; c <= 'Z'; c++)
            {
                arrChar[i++] = c;
            }
            for (char c = '0'; c <= '9'; c++)
            {
                arrChar[i++] = c;
            }

            Random rnd = new Random();
            char[] code = new char[len];
            for (int j = 0; j < len; j++)
            {
                code[j] = arrChar[rnd.Next(0, i)];
            }

            return new string(code);
        }
    }
}
