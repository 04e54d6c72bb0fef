/* Stand-in for Windows' user32.dll for running under Mono on X11: FindWindowW and
   SetWindowTextW only. X11 has no window classes, so FindWindow compares the title alone. */
#include <X11/Xlib.h>
#include <string.h>

static Display *dpy;

static void utf8(const unsigned short *s, char *out)
{
    for (; *s; s++)
        if (*s < 0x80) *out++ = *s;
        else if (*s < 0x800) { *out++ = 0xC0 | *s >> 6; *out++ = 0x80 | (*s & 0x3F); }
        else { *out++ = 0xE0 | *s >> 12; *out++ = 0x80 | (*s >> 6 & 0x3F); *out++ = 0x80 | (*s & 0x3F); }
    *out = 0;
}

static Window find(Window w, const char *title)
{
    Window root, parent, *kids, found = 0;
    unsigned int n;
    char *name;
    if (XFetchName(dpy, w, &name)) {
        if (!strcmp(name, title)) found = w;
        XFree(name);
    }
    if (!found && XQueryTree(dpy, w, &root, &parent, &kids, &n)) {
        for (unsigned int i = 0; i < n && !found; i++) found = find(kids[i], title);
        if (kids) XFree(kids);
    }
    return found;
}

Window FindWindowW(const unsigned short *cls, const unsigned short *title)
{
    char t[1024];
    if (!dpy) dpy = XOpenDisplay(NULL);
    utf8(title, t);
    return find(DefaultRootWindow(dpy), t);
}

int SetWindowTextW(Window w, const unsigned short *text)
{
    char t[1024];
    utf8(text, t);
    XStoreName(dpy, w, t);
    XChangeProperty(dpy, w, XInternAtom(dpy, "_NET_WM_NAME", False), XInternAtom(dpy, "UTF8_STRING", False),
                    8, PropModeReplace, (unsigned char *)t, strlen(t));
    return XFlush(dpy);
}
