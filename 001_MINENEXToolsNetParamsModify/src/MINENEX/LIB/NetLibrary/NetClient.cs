/*
 * Declares static P/Invoke entry points into one native network library. They cover
 * initialization, login, live preview, playback, device settings, upgrade, configuration import
 * and export, device search, picture subscription, file download, JSON RPC and telnet. Operations
 * are chained by numeric handles: Net_LoginDevice yields the loginId the device calls take, and
 * several start calls return a uint handle that the matching stop call takes. The class holds no
 * state of its own. Since no CharSet or MarshalAs is given, strings marshal as ANSI and bool as a
 * four-byte Win32 BOOL.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MINENEX.LIB.NetLibrary.v5._0;
namespace MINENEX.LIB.NetLibrary
{
    public class NetClient
    {
        /// <summary>
        /// The path is relative and is resolved only when the first import here is called. A
        /// missing DLL therefore shows up at that call as DllNotFoundException rather than at
        /// startup.
        /// </summary>
        public const string dll_name = @".\MyApi\netmanager.dll";

        #region 搜索协议类型
        /// <summary>
        /// These are plain int constants rather than an enum, so the compiler does not restrict
        /// where they are used.
        /// </summary>
        public class NET_SEARCH_PROTOCOL_TYPE
        {
            public const int PT_UNKNOWN = 0;    // 未知协议
            public const int PT_DAHUA = 1;      // 可激活的协议
        }
        #endregion

        #region 固有接口

        #region Net_Init 初始化
        /// <summary>
        /// The caller must keep every callback delegate passed into the library referenced for as
        /// long as the library may call it. The marshaler keeps it alive only during this call, and
        /// a collected delegate fails on the next callback. The same holds for the reconnect,
        /// search, upgrade and data callbacks below.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_Init(fDisConnectCallBack fDisConnCB, IntPtr user);
        #endregion

        #region Net_Exit 退出网络资源
        [DllImport(dll_name)]
        public static extern void Net_Exit();
        #endregion

        #region Net_Version 获取版本号
        [DllImport(dll_name)]
        public static extern uint Net_Version();
        #endregion

        #region Net_LastError 获取错误码
        /// <summary>
        /// No import here sets SetLastError, so failure details come from this call rather than
        /// from Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_LastError();
        #endregion

        #region Net_SetLogOption 设置日志信息选项
        [DllImport(dll_name)]
        public static extern bool Net_SetLogOption(byte nOption);
        #endregion

        #region Net_SetReconnectCallBack 设置重连回调函数
        [DllImport(dll_name)]
        public static extern void Net_SetReconnectCallBack(fReConnectedCallBack fReConnectedCB, IntPtr user);
        #endregion

        #region Net_SetSubDisconnCallBack 设置二级子连接断开回调函数
        [DllImport(dll_name)]
        public static extern void Net_SetSubDisconnCallBack(fSubDisConnectCallBack fSubDisConnCB, IntPtr user);
        #endregion

        #region Net_SetConnectTime 设置连接设备超时时间和尝试次数 
        [DllImport(dll_name)]
        public static extern void Net_SetConnectTime(int waitTime, int tryTimes);
        #endregion

        #region Net_SetNetworkParam 设置加载设备超时时间和尝试次数
        [DllImport(dll_name)]
        public static extern void Net_SetNetworkParam(STU_NET_PARAM netParam);

        #endregion
        #endregion
        #region 用户登陆登出

        #region Net_LoginDevice 用户登陆设备
        /// <summary>
        /// StdCall matches what the other imports get by default on Windows. The uint result is the
        /// loginId that later device calls take, and error is passed by reference so the library
        /// can write a code back into it.
        /// </summary>
        [DllImport(dll_name, CallingConvention = CallingConvention.StdCall)]
        public static extern uint Net_LoginDevice(string ip, int port, string userName, string password, IntPtr reserved, ref int error);
        #endregion

        #region Net_LogoutDevice 用户退出设备
        [DllImport(dll_name)]
        public static extern bool Net_LogoutDevice(uint loginId);
        #endregion

        #region Net_GetSessionID 获取当前登陆d的SessionID
        [DllImport(dll_name)]
        public static extern uint Net_GetSessionID(uint loginId);
        #endregion




        #endregion

        #region 实时预览

        #region Net_RealPlay 开始预览视频(旧)
        /// <summary>
        /// The default argument is compiled into each call site that omits it, so changing it here
        /// reaches those callers only after they are recompiled. The same holds for every wait-time
        /// default below.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_RealPlay(uint loginId, int channelId, IntPtr wnd, EM_REALPLAY_TYPE type = EM_REALPLAY_TYPE.Realplay);
        #endregion

        #region Net_StartRealPlay  开始预览视频(新)-加载预览失败或超时 返回失败
        /// <summary>
        /// The returned uint is the realPlayHandle that Net_StopRealPlay and the recording, fluency
        /// and data-callback calls take. Both callbacks must stay referenced for as long as the
        /// library may call them.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_StartRealPlay(uint loginID, int channel, IntPtr hWnd, EM_REALPLAY_STREAM_TYPE emType, fRealDataCallBackEx fRealDataCB, fRealPlayDisConnectCallBack fRealPlayDisconnCB, IntPtr user, uint waitTime = 10000);
        #endregion

        #region Net_StopRealPlay 停止预览视频
        [DllImport(dll_name)]
        public static extern bool Net_StopRealPlay(uint realPlayHandle);
        #endregion

        #region Net_AdjustStrategyWhenPlayHD 当视频解码策略无法满足需求调整
        [DllImport(dll_name)]
        public static extern bool Net_AdjustStrategyWhenPlayHD(uint playHandle, bool isEnable);
        #endregion

        #region Net_SetRealDataCallBack 设置预览数据回调函数
        [DllImport(dll_name)]
        public static extern bool Net_SetRealDataCallBack(uint realPlayHandle, fRealplayDataCallBack cbRealData, IntPtr user);
        #endregion

        #region Net_AdjustFluency  平滑度调整
        [DllImport(dll_name)]
        public static extern bool Net_AdjustFluency(uint realPlayHandle, int level);
        #endregion

        #region Net_SetDisplayRegion 设置显示窗口
        [DllImport(dll_name)]
        public static extern bool Net_SetDisplayRegion(uint playHandle, int regionNumber, STU_RECT_D rect, IntPtr wnd, bool isEnable);
        #endregion

        #region Net_SetPlayMethod 控制拉流速率
        [DllImport(dll_name)]
        public static extern bool Net_SetPlayMethod(uint realPlayHandle, int startTime, int slowTime, int fastTime, int failedTime);
        #endregion

        #region Net_StartSaveRealData 实时预览启动录像
        /// <summary>
        /// Returns only bool: the recording is identified by realPlayHandle, which
        /// Net_StopSaveRealData takes again to stop it.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_StartSaveRealData(uint realPlayHandle, string dataFilePath);
        #endregion

        #region Net_StopSaveRealData 实时预览停止录像
        [DllImport(dll_name)]
        public static extern bool Net_StopSaveRealData(uint realPlayHandle);
        #endregion

        #region Net_SetVideoBasicEffect  设置视频亮度、对比度等信息
        [DllImport(dll_name)]
        public static extern bool Net_SetVideoBasicEffect(uint playHandle, byte brightness, byte contrast, byte hue, byte saturation);
        #endregion

        #region Net_GetVideoBasicEffect  获取视频亮度、对比度等信息
        [DllImport(dll_name)]
        public static extern bool Net_GetVideoBasicEffect(uint playHandle, out byte brightness, out byte contrast, out byte hue, out byte saturation);
        #endregion

        #region Net_RigisterDrawCallBack 图形水印
        [DllImport(dll_name)]
        public static extern bool Net_RigisterDrawCallBack(fDrawCallBack cbDraw, IntPtr user);
        #endregion

        #region Net_CapturePicture 采集单帧数据
        [DllImport(dll_name)]
        public static extern bool Net_CapturePicture(uint playHandle, string picFilePath, EM_CATCH_PIC_TYPE emPicType);
        #endregion

        #region Net_GetStatisticFlux 进度条查询流数据信息
        [DllImport(dll_name)]
        public static extern long Net_GetStatisticFlux(uint loginId, uint playHandle);
        #endregion

        #region Net_SetDataDrawEnable 设置TS码流调试接口是否启用
        [DllImport(dll_name)]
        public static extern bool Net_SetDataDrawEnable(int renderType, uint lHandle, bool enable, uint reserved = 0);
        #endregion

        #region Net_OpenSound 开启声音
        [DllImport(dll_name)]
        public static extern bool Net_OpenSound(uint playHandle);
        #endregion

        #region Net_SetVolume 设置音量
        [DllImport(dll_name)]
        public static extern bool Net_SetVolume(uint playHandle, int volume);
        #endregion

        #region Net_CloseSound 关闭声音
        /// <summary>
        /// Takes no play handle, unlike Net_OpenSound and Net_SetVolume, so it cannot name the
        /// stream to silence.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_CloseSound();
        #endregion
        #endregion

        #region 回放控制

        #region Net_PreFindFile 开始查找录像
        /// <summary>
        /// startTime, endTime, events and dirs are raw pointers to unmanaged memory that the caller
        /// allocates and frees. The returned findHandle is later passed to Net_FindOneFile and
        /// Net_CloseFindFile.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_PreFindFile(uint loginID, int channel, EM_DATABASE_TYPE emDBType, IntPtr startTime, IntPtr endTime, IntPtr events, IntPtr dirs, EM_VIDEO_STREAM_TYPE emVStreamType, EM_ORDER_TYPE emOrderType = EM_ORDER_TYPE.ORDER_TYPE_DESCENT, int nWaitTime = 5000);
        #endregion

        #region Net_FindOneFile 查找录像记录
        /// <summary>
        /// The int result goes straight back to the caller, who interprets it, and file is passed
        /// by reference so the library can fill it.
        /// </summary>
        [DllImport(dll_name)]
        public static extern int Net_FindOneFile(uint loginID, uint findHandle,ref STU_T_FILE file, int nWaitTime = 3000);
        #endregion

        #region Net_CloseFindFile  关闭查找录像文件
        [DllImport(dll_name)]
        public static extern bool Net_CloseFindFile(uint loginID, uint findHandle, int nWaitTime = 3000);
        #endregion

        #region Net_PlayBackByRecordFile  按文件回放录像
        /// <summary>
        /// file is a native pointer rather than an STU_T_FILE. A record from Net_FindOneFile has to
        /// be copied into unmanaged memory first, for example with Marshal.StructureToPtr.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_PlayBackByRecordFile(uint loginID, IntPtr file, IntPtr hWnd, fLoadPosCallBack cbLoadPos, IntPtr posUser, fDataCallBack cbData, IntPtr dataUser);
        #endregion

        #region Net_SeekPlayBackByTime 回放指定时间
        [DllImport(dll_name)]
        public static extern bool Net_SeekPlayBackByTime(uint playHandle, IntPtr seekTime);
        #endregion

        #region Net_PausePlayBack 暂停/继续回放
        [DllImport(dll_name)]
        public static extern bool Net_PausePlayBack(uint playHandle, bool pause);
        #endregion

        #region Net_FastPlayBack 快进回放
        [DllImport(dll_name)]
        public static extern bool Net_FastPlayBack(uint playHandle);
        #endregion

        #region Net_SlowPlayBack 慢放回放
        [DllImport(dll_name)]
        public static extern bool Net_SlowPlayBack(uint playHandle);
        #endregion

        #region Net_StepPlayBack 单帧回放
        [DllImport(dll_name)]
        public static extern bool Net_StepPlayBack(uint playHandle, bool stop);
        #endregion

        #region Net_NormalPlayBack 正常速率回放
        [DllImport(dll_name)]
        public static extern bool Net_NormalPlayBack(uint playHandle);
        #endregion

        #region Net_StopPlayBack  停止回放
        [DllImport(dll_name)]
        public static extern bool Net_StopPlayBack(uint playHandle);
        #endregion

        #endregion

        #region 参数设置

        #region 基本操作

        #region Net_RebootDevice 重启设备
        [DllImport(dll_name)]
        public static extern bool Net_RebootDevice(uint loginId);
        #endregion

        #region Net_ShutDownDevice 关闭设备
        [DllImport(dll_name)]
        public static extern bool Net_ShutDownDevice(uint loginId);
        #endregion




        #endregion

        #region 设备基本信息

        #region Net_ActivateDevice 设备初始化
        /// <summary>
        /// Both arguments are caller-owned unmanaged pointers. The marshaler neither allocates nor
        /// frees them, so the caller is responsible for releasing them.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_ActivateDevice(IntPtr ptrInfo, IntPtr ptrIp, int waitTime = 3000);
        #endregion

        #region Net_ModifyDevice   设备参数修改
        [DllImport(dll_name)]
        public static extern bool Net_ModifyDevice(IntPtr ptrInfo, IntPtr ptrIp, int nWaitTime = 3000);
        #endregion

        #region Net_GetSysInfo 获取设备的系统信息
        [DllImport(dll_name)]
        public static extern bool Net_GetSysInfo(uint loginId, ref STU_SYS_INFO pSysInfo, int nWaitTime = 2000);
        #endregion

        #region  Net_GetSpecifiedSysInfo 获取某种特定的设备信息
        /// <summary>
        /// pSysInfo is a raw buffer whose byte size goes in nSysInfoSize. The caller sizes it, for
        /// example with Marshal.SizeOf, and reads it back, for example with Marshal.PtrToStructure.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_GetSpecifiedSysInfo(uint loginId, int nType, IntPtr pSysInfo, int nSysInfoSize, int nWaitTime = 2000);
        #endregion

        #region Net_GetSerialNumber 获取设备序列号
        /// <summary>
        /// 库把序列号写入调用方的缓冲区：serialNumber 传 new StringBuilder(nSize)。
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_GetSerialNumber(uint loginId, StringBuilder serialNumber, int nSize, int nWaitTime = 1500);
        #endregion

        #region Net_GetDeviceTime 获取设备时间
        [DllImport(dll_name)]
        public static extern bool Net_GetDeviceTime(uint loginId, ref STU_TIME deviceTime, int waitTime = 1500);
        #endregion

        #region Net_SetDeviceTime 校正设备时间
        /// <summary>
        /// Unlike Net_GetDeviceTime, which fills an STU_TIME by ref, this takes a pointer, so the
        /// time has to be placed in unmanaged memory first.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_SetDeviceTime(uint loginId, IntPtr deviceTime, int waitTime = 1500);
        #endregion
        #endregion
        #region  配置管理

        #region Net_StartUpgrade 开始升级

        /// <summary>
        /// The returned upgradeId is what Net_SendUpgrade and Net_StopUpgrade take, whereas
        /// Net_UpgradeProgress is queried by login id. The callback must stay referenced until the
        /// library stops calling it.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_StartUpgrade(uint loginId, string filePath, fUpgradeCallBack cbUpgrade, IntPtr user, int waitTime = 30000);
        #endregion

        #region Net_SendUpgrade  开始向设备发送升级包数据
        [DllImport(dll_name)]
        public static extern bool Net_SendUpgrade(uint upgradeId);
        #endregion

        #region Net_StopUpgrade  停止升级
        [DllImport(dll_name)]
        public static extern bool Net_StopUpgrade(uint upgradeId);
        #endregion

        #region Net_UpgradeProgress 升级进度查询
        [DllImport(dll_name)]
        public static extern bool Net_UpgradeProgress(uint logindId, ref STU_UPGRADE_PROGRESS_INFO info, int waitTime = 2000);
        #endregion

        #region Net_ImportConfigFile 导入配置文件
        /// <summary>
        /// The returned uint is the importHandle for Net_StopImportCfgFile. The export pair below
        /// works the same way with its own handle.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_ImportConfigFile(uint loginID, string filename, fLoadPosCallBack cbUploadPos, IntPtr user);
        #endregion

        #region Net_StopImportCfgFile 停止导入配置文件

        [DllImport(dll_name)]
        public static extern bool Net_StopImportCfgFile(uint importHandle);
        #endregion

        #region Net_ExportConfigFile 导出配置文件
        [DllImport(dll_name)]
        public static extern uint Net_ExportConfigFile(uint loginID, EM_CONFIG_FILE_TYPE emConfigFileType, string savedFilePath, fLoadPosCallBack cbDownLoadPos, IntPtr user);
        #endregion

        #region Net_StopExportCfgFile 停止导出配置文件
        [DllImport(dll_name)]
        public static extern bool Net_StopExportCfgFile(uint exportHandle);
        #endregion
        #endregion
        #region 设备搜索

        #region Net_StartSearchDevices 开始搜索设备
        /// <summary>
        /// The returned uint is the searchHandle that Net_StopSearchDevices takes. szLocalIp is a
        /// native string pointer the caller allocates, for example with
        /// Marshal.StringToHGlobalAnsi.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_StartSearchDevices(fSearchDevicesCallBack cbSearchDevices, IntPtr pUserData, IntPtr szLocalIp);
        #endregion

        #region Net_StartSearchDevicesByCondition 设置搜索条件搜索设备
        [DllImport(dll_name)]
        public static extern uint Net_StartSearchDevicesByCondition(IntPtr ptrSearchCondition, fSearchDevicesCallBack cbSearchDevices, IntPtr pUserData, IntPtr szLocalIp);
        #endregion

        #region Net_StopSearchDevices 停止搜索设备
        [DllImport(dll_name)]
        public static extern bool Net_StopSearchDevices(uint searchHandle);
        #endregion

        #region Net_SearchDevicesByIPs 单播搜索设备
        /// <summary>
        /// Returns bool rather than a handle, so this unicast search gives Net_StopSearchDevices
        /// nothing to take. Results still arrive through cbSearchDevices.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_SearchDevicesByIPs(IntPtr pIpSearchInfo, fSearchDevicesCallBack cbSearchDevices, IntPtr dwUserData, IntPtr szLocalIp, IntPtr pReserved, int nWaitTime);
        #endregion

        #endregion

        #region NetSDK事件图片订阅

        #region Net_RealLoadPicture 订阅事件上传图片接口

        /// <summary>
        /// The returned uint is the subscribeDataHandle for Net_StopLoadPicture, and
        /// cbSubscribeData must stay referenced until the subscription is stopped.
        /// </summary>
        [DllImport(dll_name)]
        public static extern uint Net_RealLoadPicture(uint loginId, int nChannelId, uint eventType, int dataType, fSubscribeDataCallBack cbSubscribeData, IntPtr user, IntPtr reserved);

        #endregion

        #region Net_StopLoadPicture 停止订阅事件上传图片接口
        [DllImport(dll_name)]
        public static extern bool Net_StopLoadPicture(uint subscribeDataHandle);
        #endregion
        #endregion

        #region NetSDK文件管理

        #region Net_DownLoadMultiFile 文件多路下载接口

        /// <summary>
        /// Returns only bool, so the downloadHandle that Net_StopLoadMultiFile takes is not this
        /// call's return value. inParam and outParam are caller-owned unmanaged buffers.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_DownLoadMultiFile(uint loginID, IntPtr inParam, IntPtr outParam, int waitTime = 5000);

        #endregion

        #region Net_StopLoadMultiFile 停止下载
        [DllImport(dll_name)]
        public static extern bool Net_StopLoadMultiFile(uint downloadHandle);
        #endregion
        #endregion

        #region NetSDK自定义协议

        #region Net_TransJsonByRpc 自定义协议接口

        /// <summary>
        /// 库把应答写入调用方的缓冲区：outBuffer 传 new StringBuilder((int)outBufSize)。
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_TransJsonByRpc(uint loginId, string inBuffer, uint inBufSize, StringBuilder outBuffer, uint outBufSize, IntPtr reserved, int waitTime = 3000);

        #endregion
        #endregion

        #region NetSDK操作telnet设置

        #region Net_SetDeviceTelnet telnet设置
        /// <summary>
        /// Both IP arguments are native string pointers owned by the caller, and bEnable is
        /// marshaled as a four-byte BOOL.
        /// </summary>
        [DllImport(dll_name)]
        public static extern bool Net_SetDeviceTelnet(bool bEnable, IntPtr ptrDstIp, IntPtr ptrLocalIp, int nWaitTime = 2000);
        #endregion
        #endregion

        #endregion

    }
}
