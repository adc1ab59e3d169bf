/*
 * 替身：Windows 的 user32.dll（仅 ReleaseCapture 与 SendMessage）。
 * 无边框窗体按下标题栏时先 ReleaseCapture（这里只返回成功），再发送 WM_SYSCOMMAND 与 SC_MOVE，
 * 由 Windows 运行窗口的移动循环。这里用 Xlib 做同样的事：Mono 下控件的 Handle 就是它的 X 窗口，
 * 上溯到父窗口为根窗口的顶层窗口，在鼠标左键按住期间让窗口随指针移动，松开后返回；其他消息返回 0。
 * Mono 经自己的事件得知新位置。Mono 在 LD_LIBRARY_PATH 中按 "user32.dll" 找到 libuser32.so。
 */
#include <stdint.h>
#include <unistd.h>
#include <X11/Xlib.h>

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    Display *dpy;
    Window w = (Window)(uintptr_t)hwnd, root, parent, child, *children;
    XWindowAttributes attr;
    unsigned int n, mask;
    int px, py, x, y, dx, dy;
    (void)lparam;
    if (msg != 0x0112 || (wparam & 0xFFF0) != 0xF010 || !(dpy = XOpenDisplay(NULL)))
        return 0;
    while (XQueryTree(dpy, w, &root, &parent, &children, &n)) {
        if (children)
            XFree(children);
        if (parent == root)
            break;
        w = parent;
    }
    XGetWindowAttributes(dpy, w, &attr);
    XQueryPointer(dpy, root, &root, &child, &px, &py, &x, &y, &mask);
    /* 指针相对窗口的偏移保持不变，直到左键松开 */
    for (dx = px - attr.x, dy = py - attr.y; mask & Button1Mask; usleep(10000)) {
        XMoveWindow(dpy, w, px - dx, py - dy);
        XFlush(dpy);
        XQueryPointer(dpy, root, &root, &child, &px, &py, &x, &y, &mask);
    }
    XCloseDisplay(dpy);
    return 0;
}
