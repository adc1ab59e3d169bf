/*
 * 替身：厂商的设备网络库 netmanager.dll（NetClient 以 ".\MyApi\netmanager.dll" 引入，001 的 App.config
 * 用 dllmap 把它映射为本库 libnetmanager.so）。只实现程序调用的函数：Net_Init、Net_SetLogOption、Net_Exit、
 * Net_StartSearchDevices、Net_StopSearchDevices、Net_SearchDevicesByIPs、Net_ActivateDevice、Net_ModifyDevice。
 *
 * 设备不在网络上，而在环境变量 NETMANAGER_DEVICES 指定的文本表里，一行一台设备，字段以 '|' 分隔：
 *   协议类型|已激活(0/1)|设备类型|设备类别|序列号|软件版本|MAC|IPv4|子网掩码|网关|DHCP(0/1)|设备端口|HTTP端口|网卡名|密码
 * 密码是最后一个字段，取到行尾。以 '#' 开头的行与空行原样保留。激活与修改写回该文件，之后的搜索即可看到。
 * 带本机地址参数的函数每次调用向 $MINENEX_STUB_LOG（默认 /tmp/minenex-stubs.log）追加一行
 * "netmanager.dll <函数名> <本机地址，未给出时为 ->"。
 *
 * 结构体与 NetLibrary.cs 中 C# 的封送布局逐字段一致：char 数组一字节一字符，bool 为 4 字节 BOOL，自然对齐。
 * Windows 上的 stdcall 在 x86_64 Linux 上就是普通的 C 调用约定。
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef int BOOL;

typedef struct {
    BOOL bValide;
    char szName[32];
    char szMac[40];
    char reserved1[64];
    char IPv4_Address[16];
    char IPv4_SubnetMask[16];
    char IPv4_DefaultGateway[16];
    BOOL IPv4_DhcpEnable;
    char IPv6_Address[64];
    char IPv6_SubnetMask[64];
    char IPv6_DefaultGateway[64];
    BOOL IPv6_DhcpEnable;
    char reserved2[128];
} STU_SEARCH_NETCARD;

typedef struct {
    int nProtocolType;
    BOOL bActivated;
    char szDeviceClass[64];
    char szDeviceType[64];
    char szSerialNumber[64];
    char szSoftVersion[32];
    char szVendorName[64];
    char szMac[40];
    int nCurNetCardIndex;
    int nDtsPort;
    int nHttpPort;
    char szDefaultNetCard[16];
    STU_SEARCH_NETCARD stuNetCardArr[8];
    unsigned char reserved[256];
} STU_DEVICE_SEARCH_INFO;

typedef struct {
    unsigned int dwSize;
    int nIpNum;
    char szIPs[256][64];
} STU_DEVICE_IP_SEARCH_INFO;

typedef struct {
    unsigned int dwSize;
    char szEncType[32];
    char szDeviceIpv4[16];
    char szMac[40];
    char szPassword[64];
    unsigned char reserved[256];
} STU_DEVICE_ACTIVATE_INFO;

typedef struct {
    char szEthname[64];
    char szMac[40];
    char szUser[64];
    char szPassword[64];
    unsigned char reserved1[64];
    unsigned short nDtsPort;
    unsigned short nHttpPort;
    unsigned short nHttpsPort;
    unsigned short nRtspPort;
    unsigned char reserved2[64];
    char IPv4_Address[16];
    char IPv4_SubnetMask[16];
    char IPv4_DefaultGateway[16];
    BOOL IPv4_DhcpEnable;
    char IPv6_Address[64];
    char IPv6_SubnetMask[64];
    char IPv6_DefaultGateway[64];
    BOOL IPv6_DhcpEnable;
    char szDeviceIpv4[16];
    unsigned char reserved3[112];
} STU_DEVICE_NETCFG_MODIFY_INFO;

/* 与 Marshal.SizeOf 在 C# 一侧得到的大小相同 */
_Static_assert(sizeof(STU_DEVICE_SEARCH_INFO) == 4748, "STU_DEVICE_SEARCH_INFO");
_Static_assert(sizeof(STU_DEVICE_IP_SEARCH_INFO) == 16392, "STU_DEVICE_IP_SEARCH_INFO");
_Static_assert(sizeof(STU_DEVICE_ACTIVATE_INFO) == 412, "STU_DEVICE_ACTIVATE_INFO");
_Static_assert(sizeof(STU_DEVICE_NETCFG_MODIFY_INFO) == 744, "STU_DEVICE_NETCFG_MODIFY_INFO");

typedef void (*fSearchDevicesCallBack)(STU_DEVICE_SEARCH_INFO *pDevSearchInfo, void *pUser);

/* 表中的一台设备；line 是它在 lines 中的行号 */
typedef struct {
    int protocol, activated, dhcp, dts_port, http_port, line;
    char cls[64], type[64], sn[64], ver[32], mac[40], ip[16], mask[16], gw[16], card[32], pwd[64];
} DEVICE;

typedef struct {
    char **lines;
    int nlines;
    DEVICE *devs;
    int ndevs;
} TABLE;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;

/* 未停止的广播搜索句柄 */
typedef struct ACTIVE {
    unsigned int handle;
    struct ACTIVE *next;
} ACTIVE;
static ACTIVE *g_active;
static unsigned int g_next_handle;

static void stub_log(const char *func, const char *local_ip)
{
    const char *path = getenv("MINENEX_STUB_LOG");
    FILE *f = fopen(path && *path ? path : "/tmp/minenex-stubs.log", "a");
    if (!f) {
        return;
    }
    fprintf(f, "netmanager.dll %s %s\n", func, local_ip && *local_ip ? local_ip : "-");
    fclose(f);
}

/* 把最多 n 字节、不一定以 0 结尾的 src 复制为以 0 结尾的 dst（dst 至少 n+1 字节） */
static void take(char *dst, const char *src, size_t n)
{
    size_t len = strnlen(src, n);
    memcpy(dst, src, len);
    dst[len] = '\0';
}

#define PUT(dst, src) snprintf((dst), sizeof(dst), "%s", (src))

static int parse_device(char *s, DEVICE *d)
{
    char *f[15];
    int i;
    for (i = 0; i < 14; ++i) {
        f[i] = s;
        s = strchr(s, '|');
        if (!s) {
            return 0;
        }
        *s++ = '\0';
    }
    f[14] = s;
    memset(d, 0, sizeof(*d));
    d->protocol = atoi(f[0]);
    d->activated = atoi(f[1]);
    PUT(d->cls, f[2]);
    PUT(d->type, f[3]);
    PUT(d->sn, f[4]);
    PUT(d->ver, f[5]);
    PUT(d->mac, f[6]);
    PUT(d->ip, f[7]);
    PUT(d->mask, f[8]);
    PUT(d->gw, f[9]);
    d->dhcp = atoi(f[10]);
    d->dts_port = atoi(f[11]);
    d->http_port = atoi(f[12]);
    PUT(d->card, f[13]);
    PUT(d->pwd, f[14]);
    return 1;
}

static void free_table(TABLE *t)
{
    int i;
    for (i = 0; i < t->nlines; ++i) {
        free(t->lines[i]);
    }
    free(t->lines);
    free(t->devs);
    memset(t, 0, sizeof(*t));
}

/* 读入整张表；没有设置 NETMANAGER_DEVICES 或文件打不开时表为空（没有设备） */
static void load_table(TABLE *t)
{
    const char *path = getenv("NETMANAGER_DEVICES");
    char buf[1024];
    FILE *f;
    memset(t, 0, sizeof(*t));
    if (!path || !(f = fopen(path, "r"))) {
        return;
    }
    while (fgets(buf, sizeof(buf), f)) {
        DEVICE d;
        char *copy;
        buf[strcspn(buf, "\r\n")] = '\0';
        t->lines = realloc(t->lines, (t->nlines + 1) * sizeof(char *));
        t->lines[t->nlines] = strdup(buf);
        copy = strdup(buf);
        if (buf[0] != '#' && parse_device(copy, &d)) {
            d.line = t->nlines;
            t->devs = realloc(t->devs, (t->ndevs + 1) * sizeof(DEVICE));
            t->devs[t->ndevs++] = d;
        }
        free(copy);
        ++t->nlines;
    }
    fclose(f);
}

/* 把 d 的字段重新写成它那一行，再把整张表写回文件 */
static int save_device(TABLE *t, const DEVICE *d)
{
    const char *path = getenv("NETMANAGER_DEVICES");
    char buf[1024];
    FILE *f;
    int i;
    snprintf(buf, sizeof(buf), "%d|%d|%s|%s|%s|%s|%s|%s|%s|%s|%d|%d|%d|%s|%s",
             d->protocol, d->activated, d->cls, d->type, d->sn, d->ver, d->mac, d->ip, d->mask, d->gw,
             d->dhcp, d->dts_port, d->http_port, d->card, d->pwd);
    free(t->lines[d->line]);
    t->lines[d->line] = strdup(buf);
    if (!path || !(f = fopen(path, "w"))) {
        return 0;
    }
    for (i = 0; i < t->nlines; ++i) {
        fprintf(f, "%s\n", t->lines[i]);
    }
    return fclose(f) == 0;
}

static void fill_info(const DEVICE *d, STU_DEVICE_SEARCH_INFO *info)
{
    STU_SEARCH_NETCARD *card = &info->stuNetCardArr[0];
    memset(info, 0, sizeof(*info));
    info->nProtocolType = d->protocol;
    info->bActivated = d->activated != 0;
    PUT(info->szDeviceClass, d->cls);
    PUT(info->szDeviceType, d->type);
    PUT(info->szSerialNumber, d->sn);
    PUT(info->szSoftVersion, d->ver);
    PUT(info->szMac, d->mac);
    info->nCurNetCardIndex = 0;
    info->nDtsPort = d->dts_port;
    info->nHttpPort = d->http_port;
    snprintf(info->szDefaultNetCard, sizeof(info->szDefaultNetCard), "%.15s", d->card);
    card->bValide = 1;
    PUT(card->szName, d->card);
    PUT(card->szMac, d->mac);
    PUT(card->IPv4_Address, d->ip);
    PUT(card->IPv4_SubnetMask, d->mask);
    PUT(card->IPv4_DefaultGateway, d->gw);
    card->IPv4_DhcpEnable = d->dhcp != 0;
}

/* 在锁内读表，取出 want(d, arg) 为真的设备的搜索信息；返回个数，*out 由调用者释放 */
static int collect(int (*want)(const DEVICE *, const void *), const void *arg, STU_DEVICE_SEARCH_INFO **out)
{
    TABLE t;
    int i, n = 0;
    pthread_mutex_lock(&g_lock);
    load_table(&t);
    *out = calloc(t.ndevs ? t.ndevs : 1, sizeof(STU_DEVICE_SEARCH_INFO));
    for (i = 0; i < t.ndevs; ++i) {
        if (!want || want(&t.devs[i], arg)) {
            fill_info(&t.devs[i], &(*out)[n++]);
        }
    }
    free_table(&t);
    pthread_mutex_unlock(&g_lock);
    return n;
}

static int is_active(unsigned int handle)
{
    ACTIVE *a;
    int found = 0;
    pthread_mutex_lock(&g_lock);
    for (a = g_active; a && !found; a = a->next) {
        found = a->handle == handle;
    }
    pthread_mutex_unlock(&g_lock);
    return found;
}

typedef struct {
    unsigned int handle;
    fSearchDevicesCallBack cb;
    void *user;
} SEARCH;

/* 广播搜索的应答线程：像真实设备的应答一样在库自己的线程上逐台回调，搜索被停止后不再回调 */
static void *search_thread(void *p)
{
    SEARCH *s = p;
    STU_DEVICE_SEARCH_INFO *infos;
    int i, n = collect(NULL, NULL, &infos);
    for (i = 0; i < n && is_active(s->handle); ++i) {
        s->cb(&infos[i], s->user);
    }
    free(infos);
    free(s);
    return NULL;
}

BOOL Net_Init(void *fDisConnCB, void *user)
{
    (void)fDisConnCB; (void)user;
    return 1;
}

BOOL Net_SetLogOption(unsigned char nOption)
{
    (void)nOption;
    return 1;
}

void Net_Exit(void)
{
    pthread_mutex_lock(&g_lock);
    while (g_active) {
        ACTIVE *a = g_active;
        g_active = a->next;
        free(a);
    }
    pthread_mutex_unlock(&g_lock);
}

/* 只注销句柄、不等待应答线程：线程里的回调可能正同步等待界面线程，而界面线程正在这里 */
BOOL Net_StopSearchDevices(unsigned int searchHandle)
{
    ACTIVE **pp, *a;
    BOOL found = 0;
    pthread_mutex_lock(&g_lock);
    for (pp = &g_active; *pp; pp = &(*pp)->next) {
        if ((*pp)->handle == searchHandle) {
            a = *pp;
            *pp = a->next;
            free(a);
            found = 1;
            break;
        }
    }
    pthread_mutex_unlock(&g_lock);
    return found;
}

unsigned int Net_StartSearchDevices(fSearchDevicesCallBack cbSearchDevices, void *pUserData, const char *szLocalIp)
{
    SEARCH *s;
    ACTIVE *a;
    pthread_t th;
    unsigned int handle;
    stub_log("Net_StartSearchDevices", szLocalIp);
    if (!cbSearchDevices) {
        return 0;
    }
    s = malloc(sizeof(*s));
    a = malloc(sizeof(*a));
    pthread_mutex_lock(&g_lock);
    handle = a->handle = s->handle = ++g_next_handle;
    a->next = g_active;
    g_active = a;
    pthread_mutex_unlock(&g_lock);
    s->cb = cbSearchDevices;
    s->user = pUserData;
    if (pthread_create(&th, NULL, search_thread, s) != 0) {
        Net_StopSearchDevices(handle);
        free(s);
        return 0;
    }
    pthread_detach(th);
    return handle;
}

static int ip_requested(const DEVICE *d, const void *arg)
{
    const STU_DEVICE_IP_SEARCH_INFO *req = arg;
    char ip[65];
    int i, n = req->nIpNum < 256 ? req->nIpNum : 256;
    for (i = 0; i < n; ++i) {
        take(ip, req->szIPs[i], 64);
        if (strcmp(ip, d->ip) == 0) {
            return 1;
        }
    }
    return 0;
}

/* 单播搜索：同步回调地址在请求之中的每台设备，全部报告后返回 */
BOOL Net_SearchDevicesByIPs(STU_DEVICE_IP_SEARCH_INFO *pIpSearchInfo, fSearchDevicesCallBack cbSearchDevices,
                            void *dwUserData, const char *szLocalIp, void *pReserved, int nWaitTime)
{
    STU_DEVICE_SEARCH_INFO *infos;
    int i, n;
    (void)pReserved; (void)nWaitTime;
    stub_log("Net_SearchDevicesByIPs", szLocalIp);
    if (!pIpSearchInfo || !cbSearchDevices) {
        return 0;
    }
    n = collect(ip_requested, pIpSearchInfo, &infos);
    for (i = 0; i < n; ++i) {
        cbSearchDevices(&infos[i], dwUserData);
    }
    free(infos);
    return 1;
}

static DEVICE *find_by_mac(TABLE *t, const char *mac40)
{
    char mac[41];
    int i;
    take(mac, mac40, 40);
    for (i = 0; i < t->ndevs; ++i) {
        if (strcasecmp(t->devs[i].mac, mac) == 0) {
            return &t->devs[i];
        }
    }
    return NULL;
}

/* 激活：按 MAC 找设备；未知或已激活的设备拒绝，否则置为已激活并设定密码 */
BOOL Net_ActivateDevice(STU_DEVICE_ACTIVATE_INFO *ptrInfo, const char *ptrIp, int waitTime)
{
    TABLE t;
    DEVICE *d;
    BOOL ok = 0;
    (void)waitTime;
    stub_log("Net_ActivateDevice", ptrIp);
    if (!ptrInfo) {
        return 0;
    }
    pthread_mutex_lock(&g_lock);
    load_table(&t);
    d = find_by_mac(&t, ptrInfo->szMac);
    if (d && !d->activated) {
        d->activated = 1;
        take(d->pwd, ptrInfo->szPassword, sizeof(d->pwd) - 1);
        ok = save_device(&t, d);
    }
    free_table(&t);
    pthread_mutex_unlock(&g_lock);
    return ok;
}

/* 修改网络参数：按 MAC 与当前地址找设备；未知设备、用户不是 admin 或密码不是激活时所设的则拒绝，
 * 否则改为新的地址、掩码、网关与 DHCP */
BOOL Net_ModifyDevice(STU_DEVICE_NETCFG_MODIFY_INFO *ptrInfo, const char *ptrIp, int nWaitTime)
{
    TABLE t;
    DEVICE *d;
    char cur_ip[17], user[65], pwd[65];
    BOOL ok = 0;
    (void)nWaitTime;
    stub_log("Net_ModifyDevice", ptrIp);
    if (!ptrInfo) {
        return 0;
    }
    take(cur_ip, ptrInfo->szDeviceIpv4, 16);
    take(user, ptrInfo->szUser, 64);
    take(pwd, ptrInfo->szPassword, 64);
    pthread_mutex_lock(&g_lock);
    load_table(&t);
    d = find_by_mac(&t, ptrInfo->szMac);
    if (d && strcmp(d->ip, cur_ip) == 0 && d->activated
        && strcmp(user, "admin") == 0 && strcmp(pwd, d->pwd) == 0) {
        take(d->ip, ptrInfo->IPv4_Address, 15);
        take(d->mask, ptrInfo->IPv4_SubnetMask, 15);
        take(d->gw, ptrInfo->IPv4_DefaultGateway, 15);
        d->dhcp = ptrInfo->IPv4_DhcpEnable != 0;
        ok = save_device(&t, d);
    }
    free_table(&t);
    pthread_mutex_unlock(&g_lock);
    return ok;
}
