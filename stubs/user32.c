/*
 * 替身：Windows 的 user32.dll（仅 ReleaseCapture 与 SendMessage）。
 * 无边框窗体按下标题栏时调用这两个函数来拖动窗口；在 Linux 上由窗口管理器管理窗口，
 * 这里只返回成功，让程序代码照常运行。Mono 在 LD_LIBRARY_PATH 中按 "user32.dll" 找到 libuser32.so。
 */
#include <stdint.h>

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 1;
}
