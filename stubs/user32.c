/* Stand-in for Windows' user32.dll on an X server with no window manager (such as Xvfb), where
   the top-level windows are the root window's children. Mono resolves DllImport("user32.dll") to
   this library, libuser32.so, on LD_LIBRARY_PATH. A window handle is the X window's id. */
#include <X11/Xlib.h>
#include <stdio.h>
#include <string.h>

typedef struct { int x, y; } POINT;

#define VK_LBUTTON 0x01

static Display *display(void)
{
    static Display *d;
    if (!d)
        d = XOpenDisplay(NULL);
    return d;
}

/* X's default error handler ends the program; a window that is gone is an error to report instead. */
static int failed;

static int note_error(Display *d, XErrorEvent *e)
{
    failed = 1;
    return 0;
}

static XErrorHandler guard(void)
{
    failed = 0;
    return XSetErrorHandler(note_error);
}

static int unguard(XErrorHandler old)
{
    XSync(display(), False);
    XSetErrorHandler(old);
    return !failed;
}

/* The window's WM_NAME, or NULL; free it with XFree. */
static char *title(Window w)
{
    char *name = NULL;
    if (w)
        XFetchName(display(), w, &name);
    return name;
}

Window FindWindow(const char *className, const char *windowName)
{
    Window root, parent, *children, found = 0;
    unsigned int count;
    XErrorHandler old = guard();
    if (XQueryTree(display(), DefaultRootWindow(display()), &root, &parent, &children, &count)) {
        /* Topmost first, as Windows searches. */
        while (count-- > 0 && !found) {
            char *name = title(children[count]);
            if (name && strcmp(name, windowName) == 0)
                found = children[count];
            XFree(name);
        }
        XFree(children);
    }
    unguard(old);
    return found;
}

int SetWindowText(Window w, const char *text)
{
    Display *d = display();
    XErrorHandler old;
    if (!w)
        return 0;
    old = guard();
    XStoreName(d, w, text);
    XChangeProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), XInternAtom(d, "UTF8_STRING", False), 8,
                    PropModeReplace, (const unsigned char *)text, strlen(text));
    return unguard(old);
}

int GetWindowText(Window w, char *buffer, int size)
{
    XErrorHandler old = guard();
    char *name = title(w);
    snprintf(buffer, size, "%s", name ? name : "");
    XFree(name);
    unguard(old);
    return strlen(buffer);
}

/* The pointer's place on the root window and its button mask. */
static unsigned int pointer(POINT *at)
{
    Window root, child;
    int x, y, winX, winY;
    unsigned int mask = 0;
    XQueryPointer(display(), DefaultRootWindow(display()), &root, &child, &x, &y, &winX, &winY, &mask);
    if (at) {
        at->x = x;
        at->y = y;
    }
    return mask;
}

int GetCursorPos(POINT *point)
{
    pointer(point);
    return 1;
}

short GetAsyncKeyState(int key)
{
    return key == VK_LBUTTON && (pointer(NULL) & Button1Mask) ? (short)0x8000 : 0;
}

/* The deepest window at the point, as on Windows. */
Window WindowFromPoint(POINT point)
{
    Display *d = display();
    Window root = DefaultRootWindow(d), w = root, child;
    int x, y;
    XErrorHandler old = guard();
    while (XTranslateCoordinates(d, root, w, point.x, point.y, &x, &y, &child) && child)
        w = child;
    unguard(old);
    return w;
}

/* Only GA_ROOT is asked for: the top-level window that holds the window. */
Window GetAncestor(Window w, unsigned int flags)
{
    Window root, parent, *children;
    unsigned int count;
    XErrorHandler old = guard();
    while (XQueryTree(display(), w, &root, &parent, &children, &count)) {
        XFree(children);
        if (!parent || parent == root)
            break;
        w = parent;
    }
    unguard(old);
    return w;
}
