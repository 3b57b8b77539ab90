/*
 * Stand-in for user32.dll, the window library of the Win32 API, under Mono on X11: the two calls of 006's MainForm
 * (FindWindow, PostMessage) for the windows of Mono's Windows Forms on the same display. Built as libuser32.so,
 * which Mono loads for DllImport("user32.dll") from beside the assembly.
 *
 * Mono gives a form a titled top-level window (a child of the root, or of a window manager's frame) whose only
 * child is the form's Handle; a message posted to that child as the ClientMessage `_SWF_PostMessageAtom`
 * (hwnd, msg, wparam, lparam) reaches the form's WndProc.
 */
#include <string.h>
#include <X11/Xlib.h>

/* A window that goes away during a call is skipped, not a fatal X error. */
static int ignore_error(Display *dpy, XErrorEvent *e) { return 0; }

/* The first child of the window titled name among w's children (depth levels deep, top-most first), else 0. */
static Window find_titled(Display *dpy, Window w, const char *name, int depth)
{
    Window root, parent, *children = NULL, *inner = NULL, found = 0;
    unsigned int n = 0, m = 0, i;
    char *title;

    if (!XQueryTree(dpy, w, &root, &parent, &children, &n))
        return 0;
    for (i = n; i-- > 0 && !found; ) {
        title = NULL;
        if (XFetchName(dpy, children[i], &title) && strcmp(title, name) == 0
            && XQueryTree(dpy, children[i], &root, &parent, &inner, &m) && m > 0)
            found = inner[0];
        if (title) XFree(title);
        if (inner) XFree(inner);
        inner = NULL;
        if (!found && depth > 1)
            found = find_titled(dpy, children[i], name, depth - 1);
    }
    if (children) XFree(children);
    return found;
}

void *FindWindow(const char *className, const char *windowName)
{
    Display *dpy = XOpenDisplay(NULL);
    XErrorHandler old;
    Window found;

    if (!dpy || !windowName)
        return 0;
    old = XSetErrorHandler(ignore_error);
    found = find_titled(dpy, DefaultRootWindow(dpy), windowName, 2);
    XSync(dpy, False);
    XSetErrorHandler(old);
    XCloseDisplay(dpy);
    return (void *)found;
}

int PostMessage(void *hwnd, int msg, int wparam, int lparam)
{
    Display *dpy = XOpenDisplay(NULL);
    XErrorHandler old;
    XEvent ev;
    Status sent;

    if (!dpy)
        return 0;
    old = XSetErrorHandler(ignore_error);
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)hwnd;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    sent = XSendEvent(dpy, (Window)hwnd, False, NoEventMask, &ev);
    XSync(dpy, False);
    XSetErrorHandler(old);
    XCloseDisplay(dpy);
    return sent != 0;
}
