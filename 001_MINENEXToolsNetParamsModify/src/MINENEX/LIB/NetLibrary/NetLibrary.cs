/*
 * Callback delegate signatures and fixed-layout structs for exchanging data with a native network
 * device library: disconnects, live data, upgrades, subscriptions, device search, downloads, audio
 * and drawing. No struct here carries a StructLayout attribute, so each gets the C# default of
 * sequential layout with Ansi characters. Fields sit in declaration order, each char in a
 * ByValArray becomes one native byte, and each bool becomes a 4-byte Win32 BOOL. Field order,
 * array sizes and field types therefore fix the native byte layout, and reordering or resizing one
 * field shifts every later offset.
 */
using System;
using System.Runtime.InteropServices;
using MINENEX.LIB.NetLibrary.v5._0;

namespace MINENEX.LIB.NetLibrary
{
    #region 委托定义
    /// <summary>
    /// None of these delegates has an UnmanagedFunctionPointer attribute, so each marshals with the
    /// platform default calling convention. Any instance handed to native code must stay referenced
    /// from managed code for as long as native code may call it, or the garbage collector can
    /// reclaim it.
    /// </summary>
    public delegate void fDisConnectCallBack(int loginId, string ip, int port, IntPtr user);
    public delegate void fReConnectedCallBack(int loginId, string ip, int port, IntPtr user);
    public delegate void fRealPlayDisConnectCallBack(uint operateHandle, EM_REALPLAY_DISCONNECT_EVENT_TYPE eventType, IntPtr param, IntPtr user);
    /// <summary>
    /// isOnline uses default bool marshaling for a callback argument, a 4-byte BOOL in which any
    /// non-zero value reads as true.
    /// </summary>
    public delegate void fSubDisConnectCallBack(EM_INTERFACE_TYPE emInterfaceType, bool isOnline, int operateHandle, int loginId, IntPtr user);
    /// <summary>
    /// buffer and bufSize arrive only as an address and a length, so a handler that keeps the bytes
    /// must copy them, for example with Marshal.Copy into a new byte[bufSize].
    /// </summary>
    public delegate void fRealDataCallBackEx(uint realPlayHandle, int dataType, IntPtr buffer, int bufSize, int param, IntPtr user);
    public delegate void fRealplayDataCallBack(uint realPlayHandle, int dataType, IntPtr buffer, int bufSize, System.IntPtr user);
    /// <summary>
    /// totalSize and sendSize are int, so a percentage computed as sendSize * 100 / totalSize
    /// overflows int once sendSize passes 21,474,836. Widening to long first avoids this, and a
    /// totalSize of 0 must be checked before dividing.
    /// </summary>
    public delegate void fUpgradeCallBack(uint loginId, uint upgradeId, int totalSize, int sendSize, System.IntPtr user);
    public delegate void fSubscribeDataCallBack(uint subscribeHandle, int eventType, IntPtr dataInfo, IntPtr buffer, int bufSize, IntPtr user, int sequence, IntPtr reserved); 
    public delegate void fLoadPosCallBack(uint playHandle, int totalSize, int downLoadSize, System.IntPtr user);
    /// <summary>
    /// Both arguments are raw pointers; reading the record needs Marshal.PtrToStructure with a
    /// struct whose layout matches what native code wrote.
    /// </summary>
    public delegate void fSearchDevicesCallBack(IntPtr pDevSearchInfo, IntPtr pUser);
    public delegate void fMultiFileDownLoadPosCallBack(uint downLoadHandle, uint fileID, uint fileTotalSize, uint downLoadSize, int nError, IntPtr user, IntPtr reserved);
    public delegate void fAudioDataCallBack(uint talkHandle, System.IntPtr buffer, int bufSize, byte flag, System.IntPtr user);
    public delegate void fDrawCallBack(uint loginId, uint playHandle, System.IntPtr dc, System.IntPtr user);
    /// <summary>
    /// fDataCallBack is the only delegate here that returns a value; its int goes back to the
    /// native caller.
    /// </summary>
    public delegate int fDataCallBack(uint realHandle, int dataType, System.IntPtr pBuffer, int bufSize, System.IntPtr user);
    #endregion

    #region 结构体定义
    /// <summary>
    /// Marshal.SizeOf gives 4 + 32 + 16 + 40 + 64 + 256 = 412 bytes, so dwSize, the struct size, is
    /// 412.
    /// </summary>
    public struct STU_DEVICE_ACTIVATE_INFO
    {
        public uint dwSize;                       // 结构体大小
        /// <summary>
        /// Before this struct is marshaled to native code, every ByValArray field must hold an
        /// array of exactly SizeConst elements, or marshaling throws ArgumentException.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szEncType;                  // 加密方式
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szDeviceIpv4;               // 设备IP
        /// <summary>
        /// The XX:XX:XX:XX:XX:XX form takes 17 characters, well inside the 40 slots.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] szMac;                      // MAC 地址，XX:XX:XX:XX:XX:XX
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szPassword;                 // 激活密码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved;                   // 保留字段
    }

    /// <summary>
    /// Marshaled size is 4 + 4 + 16384 = 16392 bytes.
    /// </summary>
    public struct STU_DEVICE_IP_SEARCH_INFO
    {
        public uint dwSize;                       // 结构体大小
        public int nIpNum;                        // 要搜索的IP个数
        /// <summary>
        /// IP slot i starts at char offset i * 64, so index 2 starts at 128 and the last slot,
        /// index 255, starts at 16320.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16384)]
        public char[] szIPs;                      // 要搜索的IP，共256个，每个64字节
    }

    /// <summary>
    /// Marshaled size is 744 bytes, and it has no dwSize field; the offsets given below follow from
    /// the sequential layout.
    /// </summary>
    public struct STU_DEVICE_NETCFG_MODIFY_INFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szEthname;                 // 网卡名
        // MAC 地址，XX:XX:XX:XX:XX:XX
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] szMac;
        // 登入用户名
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szUser;
        // 登入密码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szPassword; 
        /// <summary>
        /// reserved1 sits between the credentials and the ports, so the four ushort ports start at
        /// byte 296 and reserved2 at 304.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] reserved1;                
        /// <summary>
        /// Ports are ushort, so an int such as ModifyNetParams.port must be range-checked before
        /// the cast; in an unchecked context 70000 wraps to 4464.
        /// </summary>
        public ushort nDtsPort;           // DTS 端口
        public ushort nHttpPort;                  // HTTP 端口
        public ushort nHttpsPort;                 // HTTPS端口
        public ushort nRtspPort;                  // RTSP端口
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] reserved2;                

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPv4_Address;               // IP地址
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPv4_SubnetMask;            // 子网掩码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPv4_DefaultGateway;        // 网关
        /// <summary>
        /// As a 4-byte BOOL this flag takes bytes 416 to 419, so the IPv6 block starts at 420.
        /// </summary>
        public bool IPv4_DhcpEnable;              // DHCP开关，true = 使能

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] IPv6_Address;               // IP地址
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] IPv6_SubnetMask;            // 子网掩码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] IPv6_DefaultGateway;        // 网关
        /// <summary>
        /// This flag takes bytes 612 to 615; szDeviceIpv4 starts at 616 and reserved3 at 632.
        /// </summary>
        public bool IPv6_DhcpEnable;              // DHCP开关，true = 使能
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szDeviceIpv4;                // 用于修改设备的IP, c7新增
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 112)]
        public byte[] reserved3;                  // 保留字段
    }

    /// <summary>
    /// Marshaled size is 408 bytes. The reserved fields here are char[] rather than byte[], but
    /// under Ansi marshaling each char is still one byte.
    /// </summary>
    public struct STU_DEVICE_SEARCH_CONDITION_INFO
    {
        public uint dwSize;
        /// <summary>
        /// bMac, bIPv4 and bIPv6 are each 4-byte BOOLs, so bIPv4 sits at offset 48 and bIPv6 at
        /// 148.
        /// </summary>
        public bool bMac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] szMac;
        public bool bIPv4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szStartIPv4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szEndIPv4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] reserved1;
        public bool bIPv6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szStartIPv6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szEndIPv6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public char[] reserved2;
    }

    /// <summary>
    /// The explicit MarshalAs attributes on nProtocolType and bActivated match the defaults for int
    /// and bool, a 4-byte integer and a 4-byte BOOL, so they do not change the layout.
    /// </summary>
    public struct STU_DEVICE_SEARCH_INFO
    {
        //设备信息
        [MarshalAs(UnmanagedType.I4)]
        public int nProtocolType;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bActivated;                  //是否已经激活
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szDeviceClass;             //设备类型
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szDeviceType;              //设备类别
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szSerialNumber;            //序列号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szSoftVersion;             //设备软件版本
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szVendorName;              //设备的供应商名称
        //网络配置
        //当前搜索的设备的网卡mac,xx:xx:xx:xx:xx:xx
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] szMac;
        //默认指定设备关联的网卡索引，-1表示未关联到网卡(保留)
        public int nCurNetCardIndex;
        /// <summary>
        /// Ports are int here but ushort in STU_DEVICE_NETCFG_MODIFY_INFO, so copying a port from
        /// one to the other needs a cast.
        /// </summary>
        public int nDtsPort;
        public int nHttpPort;                    //实际上是rtsp端口
        //默认网卡1名称(保留)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szDefaultNetCard;          //不建议
        /// <summary>
        /// Eight STU_SEARCH_NETCARD records of 516 bytes each are stored inline, 4128 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public STU_SEARCH_NETCARD[] stuNetCardArr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved;                  //保留字段
    }

    /// <summary>
    /// There is no day field; the day comes from weekOrDayType and weekOrDayValue. For example,
    /// type 1 with value 10 is the 10th of the month, and type 0 with value 0 is the first week.
    /// </summary>
    public struct STU_DST_POINT
    {
        public int year;
        public int month;
        public int hour;
        public int minute;
        public int weekOrDayType;                                         // 星期或月份日，0-以星期为步长 1-以月份为步长
        public int weekOrDayValue;                                        // 当步长为星期时，此值表示当月的第几周，0-第一周;
                                                                          // 当步长为月份时，此值表示每月的第几天
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public UInt32[] reserved;                                           // 保留字节
    }

    /// <summary>
    /// Marshaled size is 4 + 4 + 1016 = 1024 bytes.
    /// </summary>
    public struct STU_EVENT_COMMON_INFO
    {
        public byte picType;                          // 0-实况图片，1-目标抓拍图片
        /// <summary>
        /// The 3 reserved bytes after the one-byte picType place stuResolution at offset 4.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] reserved1;
        public STU_RESOLUTION stuResolution;          // 图片分辨率
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1016)]
        public byte[] reserved2;
    }

    /// <summary>
    /// Marshal.SizeOf gives 4 + 32 + 16 + 76 = 128 bytes, which is also the step between entries
    /// when walking an array of these in unmanaged memory.
    /// </summary>
    public struct STU_EVENT_FACE_INFO
    {
        public UInt32 objcetID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szObjectType;                   // 与抓拍点关系，"Background .. 远处背景","Crowd ..近处"
        /// <summary>
        /// Coordinates are normalised, so a left of about 4096 lies roughly halfway across the
        /// picture whatever its pixel width.
        /// </summary>
        public STU_RECT_L stuBoundingBox;             // 左上角和右下角坐标，归一到0~8191
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 76)]		
        public byte[] reserved;                      // 保留字段
    }

    /// <summary>
    /// The first four fields take 16 bytes and the three 64-char names end at 208, which is already
    /// 8-aligned, so dPTS needs no padding.
    /// </summary>
    public struct STU_EVENT_FACE_SNAP_PART
    {
        public int nChannel;                    // 视频输入通道  
        public UInt32 nGroupID;                 // 序列ID
        public UInt32 nIndexInGroup;            // 抓图序列的序号
        public UInt32 nCountInGroup;            // 抓图序列的数量
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szEvent;                  // 事件主名称
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szClass;                  // 事件类别
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szAction;                 // 触发动作
        /// <summary>
        /// dPTS is in microseconds, e.g. 2,500,000 is 2.5 s.
        /// </summary>
        public double dPTS;                     // PTS值，微秒级时间
        /// <summary>
        /// nUTC and nUTCMS combine as seconds plus milliseconds, e.g. 1000 and 250 give 1000.25 s.
        /// </summary>
        public uint nUTC;                       // UTC时间秒
        public ushort nUTCMS;                   // UTC时间毫秒
        /// <summary>
        /// These 2 bytes fill the gap after the ushort nUTCMS, so szTimeZone starts at offset 224.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szTimeZone;               // 时区
        public int nTimeZoneMS;                 // 时区补偿(分钟)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved2;
        /// <summary>
        /// One face record is stored inline here, whereas STU_EVENT_FACE_SNAP_WHOLE refers to a
        /// list through a pointer.
        /// </summary>
        public STU_EVENT_FACE_INFO stuFaceInfo; // 检测到的人脸信息
        public STU_EVENT_COMMON_INFO stuCommInfo; // 公共信息
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] reserved3;
    }

    public struct STU_EVENT_FACE_SNAP_WHOLE
    {
        public int nChannel;                    // 视频输入通道  
        public UInt32 nGroupID;                 // 序列ID
        public UInt32 nIndexInGroup;            // 抓图序列的序号
        public UInt32 nCountInGroup;            // 抓图序列的数量
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szEvent;                  // 事件主名称
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szClass;                  // 事件类别
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szAction;                 // 触发动作
        public double dPTS;                     // PTS值，微秒级时间
        public uint nUTC;                       // UTC时间秒
        public ushort nUTCMS;                   // UTC时间毫秒
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szTimeZone;
        public int nTimeZoneMS;                 // 时区补偿(分钟)
        /// <summary>
        /// faceCount is a ushort, so it can report at most 65535 faces.
        /// </summary>
        public ushort faceCount;                   // 检测到的人脸数量
        /// <summary>
        /// Entry i is read with Marshal.PtrToStructure at pstuFaceInfoArray + i * 128, for i below
        /// faceCount, after checking for IntPtr.Zero. The IntPtr is 4 bytes in a 32-bit process and
        /// 8 in a 64-bit one, so every later offset depends on the process bitness.
        /// </summary>
        public IntPtr pstuFaceInfoArray;                // 检测到的人脸信息列表
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved1;
        public STU_EVENT_COMMON_INFO stuCommInfo; // 公共信息
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] reserved2;
    }

    /// <summary>
    /// The sequence and time header matches STU_EVENT_FACE_SNAP_PART up to reserved2, followed by
    /// traffic-specific blocks.
    /// </summary>
    public struct STU_EVENT_TRAFFIC_PASS
    {
        public int nChannel;                        // 视频输入通道  
        public UInt32 nGroupID;                     // 序列ID
        public UInt32 nIndexInGroup;                // 抓图序列的序号
        public UInt32 nCountInGroup;                // 抓图序列的数量
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szEvent;                      // 事件主名称
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szClass;                      // 事件类别
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szAction;                     // 触发动作
        public double dPTS;                         // PTS值，微秒级时间
        public uint nUTC;                           // UTC时间秒
        public ushort nUTCMS;                       // UTC时间毫秒
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szTimeZone;                   // 时区
        public int nTimeZoneMS;                     // 时区补偿(分钟)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved2;
        /// <summary>
        /// Private fields are still marshaled in declaration order, so these four keep their place
        /// in the native layout between reserved2 and reserved3, although code outside the struct
        /// cannot read them.
        /// </summary>
        private STU_TRAFFIC_COMMON_INFO stuTrafficCommInfo;
        private STU_TRAFFIC_OBJECT_INFO stuPlateInfo;        // 车牌信息
        private STU_TRAFFIC_OBJECT_INFO stuVehicleInfo;      // 车身信息
        private STU_EVENT_COMMON_INFO stuCommInfo;           // 公共信息
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1280)]
        public byte[] reserved3;
    }

    /// <summary>
    /// Only one STU_TRAFFIC_OBJECT_INFO follows stuTrafficCommInfo here, against two in
    /// STU_EVENT_TRAFFIC_PASS. Everything after it therefore sits 2232 bytes earlier than in that
    /// struct.
    /// </summary>
    public struct STU_EVENT_TRAFFIC_PASS_CUTOUT
    {
        public int nChannel;                        // 视频输入通道  
        public UInt32 nGroupID;                     // 序列ID
        public UInt32 nIndexInGroup;                // 抓图序列的序号
        public UInt32 nCountInGroup;                // 抓图序列的数量
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szEvent;                      // 事件主名称
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szClass;                      // 事件类别
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] szAction;                     // 触发动作
        public double dPTS;                         // PTS值，微秒级时间
        public uint nUTC;                           // UTC时间秒
        public ushort nUTCMS;                       // UTC时间毫秒
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] szTimeZone;                   // 时区
        public int nTimeZoneMS;                     // 时区补偿(分钟)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved2;
        private STU_TRAFFIC_COMMON_INFO stuTrafficCommInfo;
        private STU_TRAFFIC_OBJECT_INFO stuObjectInfo;       // 抠图信息
        private STU_EVENT_COMMON_INFO stuCommInfo;           // 公共信息
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1280)]
        public byte[] reserved3;
    }

    /// <summary>
    /// Marshaled size is 4 + 4 + 4 + 260 + 260 = 532 bytes. Because fileSize is an int, the largest
    /// size it can hold is 2,147,483,647 bytes.
    /// </summary>
    public struct STU_FILE_DOWNLOAD_PARAM
    {
        public UInt32 size;                       // 数据结构体大小
        public UInt32 fileID;                     // 文件ID
        [MarshalAs(UnmanagedType.I4)]
        public int fileSize;                      // 文件大小
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
        public char[] szSourceFilePath;           // 远程文件绝对路径
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
        public char[] szSavedFileName;            // 保存到本地的绝对路径
    }

    public struct STU_IN_MULTI_FILE_DOWNLOAD_PARAM
    {
        public UInt32 size;                       // 输入参数struct总大小
        public int fileCount;                     // 文件个数
        /// <summary>
        /// fileInfos carries only an address, so the records it points to live outside this struct;
        /// fileCount gives their number.
        /// </summary>
        public IntPtr fileInfos;                  // 文件信息
        /// <summary>
        /// A delegate field marshals as a function pointer, so the delegate assigned here must stay
        /// referenced from managed code for as long as progress calls can arrive.
        /// </summary>
        public fMultiFileDownLoadPosCallBack cbPosCallBack; // 下载进度回调
        public IntPtr userData;                   // 用户自定义参数
    }

    /// <summary>
    /// The one-byte networkType is followed by 3 padding bytes, so loginTimeout starts at offset 4.
    /// With eleven ints and 128 reserved bytes, the total is 4 + 44 + 128 = 176 bytes.
    /// </summary>
    public struct STU_NET_PARAM
    {
        public byte networkType;                   // 暂时保留，请勿使用
        /// <summary>
        /// Timeouts are int milliseconds, e.g. 8000 is 8 seconds.
        /// </summary>
        public int loginTimeout;                   // 登录超时时间（单位：毫秒），默认值 8000
        public int connectTimeout;                 // 设置主连接超时时间（单位：毫秒），默认值 8000
        public int connectTryNum;                  // 设置主连接尝试次数，默认值 3
        public int subConnectTimespan;             // 设置子连接的等待时间（单位：毫秒），默认值 30000
        public int getDevInfoTimeout;              // 查询子功能超时时间（单位：毫秒），默认值 5000
        public int getSubConnectTimeout;           // 查询子功能尝试超时时间（单位：毫秒），默认值 300
        public int searchRecordTimeout;            // 查询录像信息的超时时间（单位：毫秒），默认值 8000
        public int detectSubDisconnTimeout;        // 设置子连接断开事件接口检测断线延时时长(单位：毫秒)，默认值 5000
        /// <summary>
        /// The default buffer sizes work out to 250*1024 = 256000 bytes here and 2*1024*1024 =
        /// 2097152 bytes for the picture and playback buffers.
        /// </summary>
        public int connectBufSize;                 // 设置主连接接收数据 buf 大小，默认值 250*1024
        public int picBufSize;                     // 设置查询图片接收数据 buf 大小，默认值  2*1024*1024
        public int playbackBufSize;                // 设置录像连接接收数据 buf 大小, 默认值  2*1024*1024

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] reserved;                    // 保留字段
    }

    /// <summary>
    /// size is an int here but a UInt32 in the input struct.
    /// </summary>
    public struct STU_OUT_MULTI_FILE_DOWNLOAD_PARAM
    {
        public int size;                    // 结构体大小
        /// <summary>
        /// downLoadHandle has the same name and type as the first argument of
        /// fMultiFileDownLoadPosCallBack.
        /// </summary>
        public uint downLoadHandle;         // 文件下载句柄
    }

    /// <summary>
    /// Two shorts make 4 bytes per point, with coordinates between -32768 and 32767.
    /// </summary>
    public struct STU_POINT
    {
        public short ptX;
        public short ptY;
    }

    public struct STU_POLY_POINTS
    {
        /// <summary>
        /// points always marshals as 20 entries, 80 bytes, whatever pointNum says, so the array
        /// needs 20 elements even for a triangle.
        /// </summary>
        public int pointNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public STU_POINT[] points;
    }

    /// <summary>
    /// STU_RECT_D, STU_RECT_F and STU_RECT_I order their fields left, right, top, bottom, whereas
    /// STU_RECT_L uses left, top, right, bottom. Sequential layout maps fields by position, so
    /// these orders must not be aligned with one another.
    /// </summary>
    public struct STU_RECT_D
    {
        public double left;
        public double right;
        public double top;
        public double bottom;
    }

    public struct STU_RECT_F
    {
        public float left;
        public float right;
        public float top;
        public float bottom;
    }

    public struct STU_RECT_I
    {
        public int left;
        public int right;
        public int top;
        public int bottom;
    }

    /// <summary>
    /// Two corners given as left, top then right, bottom: 16 bytes.
    /// </summary>
    public struct STU_RECT_L
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// width and hight are short, so each dimension tops out at 32767.
    /// </summary>
    public struct STU_RESOLUTION
    {
        public short width;                             // 图像宽度
        public short hight;                             // 图像高度
    }

    /// <summary>
    /// Marshaled size is 516 bytes: 4 + 32 + 40 + 64 + 48, then a 4-byte BOOL at 188, 192 for IPv6,
    /// a BOOL at 384, and 128 reserved.
    /// </summary>
    public struct STU_SEARCH_NETCARD
    {
        public bool bValide;                // 是否有效
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szName;               // 网卡名称
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] szMac;                //mac地址
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] reserved1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPv4_Address;               // IP地址
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPv4_SubnetMask;            // 子网掩码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPv4_DefaultGateway;        // 网关
        public bool IPv4_DhcpEnable;              // DHCP开关，true = 使能
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] IPv6_Address;               // IP地址
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] IPv6_SubnetMask;            // 子网掩码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] IPv6_DefaultGateway;        // 网关
        public bool IPv6_DhcpEnable;              // DHCP开关，true = 使能
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public char[] reserved2;                //保留字段
    }

    public struct STU_SIZE
    {
        public int width;
        public int height;
    }

    /// <summary>
    /// Marshaled size is 32 + 32 + 64 + 1280 = 1408 bytes.
    /// </summary>
    public struct STU_SYS_DEVICE_INFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] deviceType;                 // 设备类型
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] deviceClass;                // 规格类别
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] serialNumber;               // 序列号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1280)]
        public byte[] reserved;                   // 保留字节
    }

    public struct STU_SYS_HARDWARE_VERSION
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] version;                    // 硬件主版本
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] model;                      // 硬件型号，用于在监视器上显示，此版本是 C8 的定制对应。
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved;                   // 保留字节
    }

    /// <summary>
    /// supportLangNum and processorNum are separate counts, while languages (640 chars) and
    /// processorInfoArray (16 entries of 112 bytes, 1792 in all) are always marshaled at full size.
    /// </summary>
    public struct STU_SYS_INFO
    {
        public bool appAutoStart;                           // App自启动应用
        public int supportLangNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 640)]
        public char[] languages;                            // 支持的查询语言集合
        public int processorNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public STU_SYS_PROCESSOR_INFO[] processorInfoArray; // 查询到的CPU信息
        public STU_SYS_DEVICE_INFO deviceInfo;
        public STU_SYS_SOFTWARE_VERSION softWareVer;
        public STU_SYS_HARDWARE_VERSION hardWareVer;
        public STU_SYS_MEMORY_INFO memoryInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
        public byte[] reserved;
    }


    public struct STU_SYS_MEMORY_INFO
    {
        public uint totalSize;
        public uint freeSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] reserved;
    }

    /// <summary>
    /// Marshaled size is 32 + 16 + 1 + 1 + 2 + 60 = 112 bytes; usage and temperature are single
    /// bytes holding 0 to 255.
    /// </summary>
    public struct STU_SYS_PROCESSOR_INFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] model;                     // CPU型号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] frequency;                 // 频率
        public byte usage;                       // 使用率
        public byte temperature;                 // CPU温度，C8调用        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved1;                 //保留字段
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
        public byte[] reserved2;                 //保留字段
    }

    public struct STU_SYS_SOFTWARE_VERSION
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] version;                   // 软件主版本
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] buildDate;                 // 软件构建日期
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] reserved;                  // 保留字节
    }

    /// <summary>
    /// Six uints make 24 bytes.
    /// </summary>
    public struct STU_TIME
    {
        public uint year;                  // 年
        public uint month;                 // 月
        public uint day;                   // 日
        public uint hour;                  // 时
        public uint minute;                // 分
        public uint second;                // 秒
    }

    /// <summary>
    /// Seven uints and 2 reserved bytes come to 30, which padding to 4-byte alignment rounds up to
    /// 32 bytes.
    /// </summary>
    public struct STU_TIME_EX
    {
        public uint year;                  // 年
        public uint month;                 // 月
        public uint day;                   // 日
        public uint hour;                  // 时
        public uint minute;                // 分
        public uint second;                // 秒
        public uint millisecond;           // 毫秒
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved;            // 保留字段
    }

    public struct STU_TIME_MIN
    {
        /// <summary>
        /// A value of 90 is 90 minutes, i.e. 1 h 30 min.
        /// </summary>
        public uint nTime;             // 时间, 单位: min
    }

    /// <summary>
    /// Start and end are separate hour, minute and second triples, e.g. 08:30:00 to 17:45:00 is 8,
    /// 30, 0 and 17, 45, 0.
    /// </summary>
    public struct STU_TIME_SECTION
    {
        public int nEnable;            // 时间段是否启用
        public int nStartHour;        // 开始时间-时
        public int nStartMinute;      // 开始时间-分
        public int nStartSecond;      // 开始时间-秒
        public int nEndHour;          // 结束时间-时
        public int nEndMinute;        // 结束时间-分
        public int nEndSecond;        // 结束时间-秒
    }

    /// <summary>
    /// Marshaled size is 4 + 4 + 2560 = 2568 bytes.
    /// </summary>
    public struct STU_TRAFFIC_COMMON_INFO
    {
        public int nLane;                            // 车道号，0-n
        public int nSpeed;                           // 速度(当前固定配置为km/h（千米/小时）)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2560)]
        public byte[] reserved;
    }

    /// <summary>
    /// Marshaled size is 4 + 4 + 4*32 + 16 + 2080 = 2232 bytes.
    /// </summary>
    public struct STU_TRAFFIC_OBJECT_INFO
    {
        // 车辆ID
        public UInt32 nObjectID;
        // 相关车牌或车身ID，默认为0，没有关联车牌车身ID时为0由客户端维护
        public UInt32 nRelatedID;
        // 车辆类型：保留暂时为空串"",取值范围：[ "Unknown" : 未知, "Motor" : 摩托车,"Car" : 小型车 ,"Bus" : 大巴车,"Bicycle" : 自行车,"Tricycle" : 三轮车,"Truck" : 中型卡车, "Van" : 面包车],车辆类型[废弃用szObjectSubType]",]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szObjectType;
        //[ 1.TrafficCar主编码无用需代码层屏蔽，2.StateDetectCycle红绿灯时序检测编码]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szObjectSubType;
        // 车牌颜色 [ "Unknown" : 未知, "Blue" : 蓝色,"Yellow" : 黄色 , "White" : 白色,"Black" : 黑色,"WhiteBlueTemp" : 白蓝双色",]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szLabel;
        //[ 1.NoViolation无违章,2.Other其他违章,3.InvalidScene非法车道，4.HoldedLine绿灯闪烁时变道,5.IllegalInterceptLane闯红灯,6.IllegalTurn非法掉头,]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] szColor;
        // 左上角和右下角坐标
        public STU_RECT_L stuBoundingBox;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2080)]
        public byte[] reserved;
    }

    public struct STU_T_FILE
    {
        public int channel;                       //  通道索引
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 240)]
        public char[] filename;                   //  文件名 [240] 
        public int size;                          //文件长度
        public STU_TIME starttime;                //文件的开始时间
        public STU_TIME endtime;                  //文件的结束时间
        public STU_TIME snaptime;                 //面片时间点
        public EM_ST_FILE_TYPE filetype;          //录像类型
        public EM_VIDEO_STREAM_TYPE emVStreamType;    //视
        /// <summary>
        /// pEvents is pointer-sized, so in a 64-bit process it is 8 bytes on an 8-byte boundary and
        /// the struct size differs from a 32-bit build.
        /// </summary>
        public IntPtr pEvents;                    // 记录关联事件ID列表，以逗号分割事件类型 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] reserved;                  //保留
    }

    /// <summary>
    /// Marshaled size is 4 + 64 = 68 bytes; progress runs from 0 to 100.
    /// </summary>
    public struct STU_UPGRADE_PROGRESS_INFO
    {
        public int progress;                // 当前升级进度 0-100
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] status;     // 当前升级状态
    }
    #endregion
}
