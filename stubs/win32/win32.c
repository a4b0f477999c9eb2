/*
 * Stand-in for the Windows API (user32, gdi32, kernel32, advapi32, setupapi, cfgmgr32, dwmapi)
 * used when Framework.Library and Framework.UIComponent run under Mono on Linux/X11.
 * Windows is not rebuilt here: each export does the plain work its callers need, on X11 windows,
 * libgdiplus graphics, the Unix account and Linux's power-supply class. Mapped by the dllmap
 * files beside this one.
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <grp.h>
#include <pthread.h>
#include <pwd.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/utsname.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;
typedef unsigned int DWORD;
typedef struct { int left, top, right, bottom; } RECT;

/* ---------------------------------------------------------------- X11 windows (user32) */

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static int x_error;

static int on_x_error(Display *d, XErrorEvent *e) { (void)d; (void)e; x_error = 1; return 0; }

/* Mono's own X connection (System.Windows.Forms.XplatUIX11.DisplayHandle), read through Mono's
 * embedding API. Drawing goes through it, so it lands after what Mono itself has drawn. */
static Display *host_display(void)
{
    static Display *host;
    if (host)
        return host;
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*field_from_name)(void *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_get_field_from_name");
    void *(*domain_get)(void) = dlsym(RTLD_DEFAULT, "mono_domain_get");
    void *(*class_vtable)(void *, void *) = dlsym(RTLD_DEFAULT, "mono_class_vtable");
    void (*static_get_value)(void *, void *, void *) = dlsym(RTLD_DEFAULT, "mono_field_static_get_value");
    if (!image_loaded || !class_from_name || !field_from_name || !domain_get || !class_vtable || !static_get_value)
        return host;
    void *image = image_loaded("System.Windows.Forms");
    void *cls = image ? class_from_name(image, "System.Windows.Forms", "XplatUIX11") : NULL;
    void *field = cls ? field_from_name(cls, "DisplayHandle") : NULL;
    void *vtable = field ? class_vtable(domain_get(), cls) : NULL;
    if (vtable)
        static_get_value(vtable, field, &host);
    return host;
}

/* Takes the lock and the X connection: Mono's for drawing, else one of the stand-in's own (window
 * management may come from any thread). end_x() syncs and releases it. X errors in between are
 * recorded, not fatal, and the program's own handler is restored. */
static XErrorHandler saved_handler;
static Display *own_display;
static Display *begin_x_on(int drawing)
{
    pthread_mutex_lock(&lock);
    if (!own_display)
        own_display = XOpenDisplay(NULL);
    display = drawing ? host_display() : NULL;
    if (!display)
        display = own_display;
    if (!display) {
        pthread_mutex_unlock(&lock);
        return NULL;
    }
    x_error = 0;
    saved_handler = XSetErrorHandler(on_x_error);
    return display;
}

static Display *begin_x(void) { return begin_x_on(0); }
static Display *begin_draw(void) { return begin_x_on(1); }

static int end_x(void)
{
    XSync(display, False);
    XSetErrorHandler(saved_handler);
    int failed = x_error;
    pthread_mutex_unlock(&lock);
    return !failed;
}

static Window parent_of(Window w)
{
    Window root, parent, *children = NULL;
    unsigned int n;
    if (!XQueryTree(display, w, &root, &parent, &children, &n))
        return 0;
    if (children)
        XFree(children);
    return parent;
}

/* The top-level window (a child of the root) that holds w. */
static Window top_level(Window w)
{
    Window root = DefaultRootWindow(display), p;
    while (w && (p = parent_of(w)) && p != root)
        w = p;
    return w;
}

static Window find_titled(Window w, const char *caption)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int n, i;
    char *name = NULL;
    if (XFetchName(display, w, &name) && name) {
        int same = strcmp(name, caption) == 0;
        XFree(name);
        if (same)
            return w;
    }
    if (!XQueryTree(display, w, &root, &parent, &children, &n))
        return 0;
    for (i = 0; i < n && !found; i++)
        found = find_titled(children[i], caption);
    if (children)
        XFree(children);
    return found;
}

/* The title sits on Mono's "whole" window; the form's handle is its client child. */
void *FindWindow(const char *cls, const char *caption)
{
    (void)cls;
    Window root, parent, *children = NULL, w;
    unsigned int n;
    if (!caption || !begin_x())
        return NULL;
    w = find_titled(DefaultRootWindow(display), caption);
    if (w && XQueryTree(display, w, &root, &parent, &children, &n) && n > 0)
        w = children[0];
    if (children)
        XFree(children);
    end_x();
    return (void *)w;
}

static BOOL alive(Window w)
{
    XWindowAttributes a;
    return w && XGetWindowAttributes(display, w, &a);
}

BOOL ShowWindow(void *hwnd, int cmd)
{
    (void)cmd;
    if (!begin_x())
        return 0;
    XMapRaised(display, top_level((Window)hwnd));
    return end_x();
}

BOOL SetForegroundWindow(void *hwnd)
{
    if (!begin_x())
        return 0;
    Window top = top_level((Window)hwnd);
    XRaiseWindow(display, top);
    XSetInputFocus(display, top, RevertToParent, CurrentTime);
    return end_x();
}

/* Reports whether the window is there; nothing is delivered. */
BOOL PostMessage(void *hwnd, int msg, int wparam, int lparam)
{
    (void)msg; (void)wparam; (void)lparam;
    if (!begin_x())
        return 0;
    BOOL ok = alive((Window)hwnd);
    return end_x() && ok;
}

BOOL GetWindowRect(void *hwnd, RECT *rect)
{
    XWindowAttributes a;
    Window child, top;
    int x = 0, y = 0;
    if (!begin_x())
        return 0;
    top = top_level((Window)hwnd);
    BOOL ok = XGetWindowAttributes(display, top, &a) &&
              XTranslateCoordinates(display, top, DefaultRootWindow(display), 0, 0, &x, &y, &child);
    if (ok) {
        rect->left = x;
        rect->top = y;
        rect->right = x + a.width;
        rect->bottom = y + a.height;
    }
    return end_x() && ok;
}

BOOL SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned int flags)
{
    (void)after;
    if (!begin_x())
        return 0;
    Window top = top_level((Window)hwnd);
    if ((flags & 0x0001) || cx <= 0 || cy <= 0)     /* SWP_NOSIZE */
        XMoveWindow(display, top, x, y);
    else
        XMoveResizeWindow(display, top, x, y, cx, cy);
    return end_x();
}

BOOL UpdateWindow(void *hwnd)
{
    (void)hwnd;
    if (!begin_x())
        return 0;
    return end_x();
}

void *GetDesktopWindow(void)
{
    void *root = NULL;
    if (begin_x()) {
        root = (void *)DefaultRootWindow(display);
        end_x();
    }
    return root;
}

BOOL OffsetRect(RECT *r, int dx, int dy)
{
    if (!r)
        return 0;
    r->left += dx;
    r->right += dx;
    r->top += dy;
    r->bottom += dy;
    return 1;
}

/* WinForms has already shown or hidden the window. */
BOOL AnimateWindow(void *hwnd, DWORD time, DWORD flags) { (void)hwnd; (void)time; (void)flags; return 1; }
int GetScrollPos(void *hwnd, int bar) { (void)hwnd; (void)bar; return 0; }
/* There are no native child windows (such as a list view header) to answer. */
intptr_t SendMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}
/* Mono draws its own caret. */
BOOL CreateCaret(void *hwnd, void *bitmap, int w, int h) { (void)hwnd; (void)bitmap; (void)w; (void)h; return 1; }
BOOL ShowCaret(void *hwnd) { (void)hwnd; return 1; }
BOOL HideCaret(void *hwnd) { (void)hwnd; return 1; }
BOOL DestroyCaret(void) { return 1; }

/* ---------------------------------------------------------------- device contexts (user32, gdi32) */

/* A DC is a libgdiplus graphics, which Graphics.FromHdc accepts: a window DC draws on an X window,
 * a memory DC on a 32-bit bitmap in memory whose pixels an XImage shares for BitBlt. */
extern int GdipCreateFromXDrawable_linux(Drawable d, Display *dpy, void **graphics);
extern int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, void **bitmap);
extern int GdipGetImageGraphicsContext(void *image, void **graphics);
extern int GdipDisposeImage(void *image);
extern int GdipDeleteGraphics(void *graphics);
#define PixelFormat32bppRGB 0x00022009

typedef struct dc {
    void *graphics;
    Window window;    /* window DC */
    void *bitmap;     /* memory DC */
    XImage *image;
    int width, height;
    struct dc *next;
} dc;
static dc *dcs;

static dc *find_dc(void *hdc)
{
    dc *d;
    for (d = dcs; d && d->graphics != hdc; d = d->next)
        ;
    return d;
}

static dc *add_dc(void *graphics, int width, int height)
{
    dc *d = calloc(1, sizeof(dc));
    d->graphics = graphics;
    d->width = width;
    d->height = height;
    d->next = dcs;
    dcs = d;
    return d;
}

static void *window_dc(Window w)
{
    XWindowAttributes a;
    void *graphics = NULL;
    if (!XGetWindowAttributes(display, w, &a) || GdipCreateFromXDrawable_linux(w, display, &graphics) != 0)
        return NULL;
    add_dc(graphics, a.width, a.height)->window = w;
    return graphics;
}

static void *memory_dc(int width, int height)
{
    Visual *visual = DefaultVisual(display, DefaultScreen(display));
    char *pixels = calloc((size_t)width * height, 4);
    XImage *image = XCreateImage(display, visual, 24, ZPixmap, 0, pixels, width, height, 32, width * 4);
    void *bitmap = NULL, *graphics = NULL;
    if (!image || GdipCreateBitmapFromScan0(width, height, width * 4, PixelFormat32bppRGB, pixels, &bitmap) != 0 ||
        GdipGetImageGraphicsContext(bitmap, &graphics) != 0) {
        if (bitmap)
            GdipDisposeImage(bitmap);
        if (image)
            XDestroyImage(image);
        else
            free(pixels);
        return NULL;
    }
    dc *d = add_dc(graphics, width, height);
    d->bitmap = bitmap;
    d->image = image;
    return graphics;
}

static BOOL free_dc(void *hdc)
{
    dc **p, *d;
    for (p = &dcs; *p && (*p)->graphics != hdc; p = &(*p)->next)
        ;
    if (!(d = *p))
        return 0;
    *p = d->next;
    GdipDeleteGraphics(d->graphics);
    if (d->bitmap)
        GdipDisposeImage(d->bitmap);
    if (d->image)
        XDestroyImage(d->image);
    free(d);
    return 1;
}

/* The whole window: Mono's parent of the handle, which includes the non-client border. */
void *GetWindowDC(void *hwnd)
{
    if (!begin_draw())
        return NULL;
    Window whole = parent_of((Window)hwnd);
    void *hdc = whole ? window_dc(whole) : NULL;
    end_x();
    return hdc;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    (void)hwnd;
    if (!begin_draw())
        return 0;
    BOOL ok = free_dc(hdc);
    end_x();
    return ok;
}

/* A memory DC the size of hdc's window. */
void *CreateCompatibleDC(void *hdc)
{
    void *mem = NULL;
    if (!begin_draw())
        return NULL;
    dc *src = find_dc(hdc);
    if (src)
        mem = memory_dc(src->width, src->height);
    end_x();
    if (!mem)
        errno = 6; /* ERROR_INVALID_HANDLE */
    return mem;
}

/* The memory DC already has its bitmap; the bitmap is only a token. */
void *CreateCompatibleBitmap(void *hdc, int w, int h) { (void)w; (void)h; return hdc; }
void *SelectObject(void *hdc, void *object) { (void)hdc; return object; }
BOOL DeleteObject(void *object) { (void)object; return 1; }

BOOL DeleteDC(void *hdc)
{
    if (!begin_draw())
        return 0;
    BOOL ok = free_dc(hdc);
    end_x();
    return ok;
}

/* Copies (SRCCOPY) between windows and memory DCs, clipped to both. */
BOOL BitBlt(void *dst, int x, int y, int w, int h, void *src, int sx, int sy, DWORD rop)
{
    (void)rop;
    if (!begin_draw())
        return 0;
    dc *d = find_dc(dst), *s = find_dc(src);
    if (d && s) {
        if (x + w > d->width) w = d->width - x;
        if (sx + w > s->width) w = s->width - sx;
        if (y + h > d->height) h = d->height - y;
        if (sy + h > s->height) h = s->height - sy;
    }
    if (d && s && w > 0 && h > 0 && x >= 0 && y >= 0 && sx >= 0 && sy >= 0) {
        GC gc = d->window ? XCreateGC(display, d->window, 0, NULL) : NULL;
        if (d->image && s->window)
            XGetSubImage(display, s->window, sx, sy, w, h, AllPlanes, ZPixmap, d->image, x, y);
        else if (d->window && s->image)
            XPutImage(display, d->window, gc, s->image, sx, sy, x, y, w, h);
        else if (d->window && s->window)
            XCopyArea(display, s->window, d->window, gc, sx, sy, w, h, x, y);
        if (gc)
            XFreeGC(display, gc);
    }
    return end_x() && d && s;
}

typedef struct {
    void *hdc;
    BOOL fErase;
    RECT rcPaint;
    BOOL fRestore, fIncUpdate;
    unsigned char rgbReserved[32];
} PAINTSTRUCT;

static BOOL window_rect(Window w, RECT *r)
{
    XWindowAttributes a;
    if (!XGetWindowAttributes(display, w, &a))
        return 0;
    r->left = r->top = 0;
    r->right = a.width;
    r->bottom = a.height;
    return 1;
}

/* The whole window counts as invalid. */
int GetUpdateRect(void *hwnd, RECT *r, BOOL erase)
{
    (void)erase;
    if (!begin_draw())
        return 0;
    BOOL ok = window_rect((Window)hwnd, r);
    return end_x() && ok;
}

void *BeginPaint(void *hwnd, PAINTSTRUCT *ps)
{
    memset(ps, 0, sizeof(*ps));
    if (!begin_draw())
        return NULL;
    if (window_rect((Window)hwnd, &ps->rcPaint))
        ps->hdc = window_dc((Window)hwnd);
    end_x();
    return ps->hdc;
}

BOOL EndPaint(void *hwnd, const PAINTSTRUCT *ps)
{
    return ReleaseDC(hwnd, ps->hdc);
}

/* ---------------------------------------------------------------- dwmapi */

/* Composition is on when a compositing manager owns the display's _NET_WM_CM_S<screen> selection. */
int DwmIsCompositionEnabled(BOOL *enabled)
{
    *enabled = 0;
    Display *d = begin_x();
    if (!d)
        return 0; /* S_OK */
    char name[32];
    snprintf(name, sizeof name, "_NET_WM_CM_S%d", DefaultScreen(d));
    *enabled = XGetSelectionOwner(d, XInternAtom(d, name, False)) != None;
    end_x();
    return 0; /* S_OK */
}

/* ---------------------------------------------------------------- kernel32 */

DWORD GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (DWORD)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

typedef struct {
    DWORD dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    char szCSDVersion[128];
} OSVERSIONINFOA;

/* The kernel's release, e.g. "6.1.0-28-arm64", gives major 6, minor 1, build 0. */
BOOL GetVersionEx(OSVERSIONINFOA *info)
{
    struct utsname u;
    unsigned int major = 0, minor = 0, build = 0;
    if (uname(&u) != 0)
        return 0;
    sscanf(u.release, "%u.%u.%u", &major, &minor, &build);
    info->dwMajorVersion = major;
    info->dwMinorVersion = minor;
    info->dwBuildNumber = build;
    info->dwPlatformId = 2; /* VER_PLATFORM_WIN32_NT */
    info->szCSDVersion[0] = 0;
    return 1;
}

/* ---------------------------------------------------------------- advapi32: SIDs and groups */

typedef struct {
    unsigned char Revision, SubAuthorityCount, IdentifierAuthority[6];
    DWORD SubAuthority[];
} SID;

static size_t sid_length(const SID *s) { return 8 + 4 * (size_t)s->SubAuthorityCount; }

BOOL AllocateAndInitializeSid(const unsigned char authority[6], unsigned char count,
                              DWORD s0, DWORD s1, DWORD s2, DWORD s3, DWORD s4, DWORD s5, DWORD s6, DWORD s7,
                              SID **sid)
{
    DWORD sub[8] = { s0, s1, s2, s3, s4, s5, s6, s7 };
    if (count < 1 || count > 8) {
        errno = 87; /* ERROR_INVALID_PARAMETER */
        return 0;
    }
    SID *s = malloc(8 + 4 * count);
    s->Revision = 1;
    s->SubAuthorityCount = count;
    memcpy(s->IdentifierAuthority, authority, 6);
    memcpy(s->SubAuthority, sub, 4 * count);
    *sid = s;
    return 1;
}

BOOL IsValidSid(const SID *s) { return s && s->Revision == 1 && s->SubAuthorityCount <= 15; }

BOOL EqualSid(const SID *a, const SID *b)
{
    return IsValidSid(a) && IsValidSid(b) && sid_length(a) == sid_length(b) && memcmp(a, b, sid_length(a)) == 0;
}

void *FreeSid(SID *s)
{
    free(s);
    return NULL;
}

typedef struct { SID *Sid; DWORD Attributes; } SID_AND_ATTRIBUTES;
typedef struct { DWORD GroupCount; SID_AND_ATTRIBUTES Groups[]; } TOKEN_GROUPS;

/* Administrators (S-1-5-32-544) for gid 0 and the sudo, wheel and admin groups; S-1-22-2-<gid>
 * (a Unix group) for the rest. */
static void group_sid(gid_t gid, SID *s)
{
    struct group *g = getgrgid(gid);
    int admin = gid == 0 || (g && (!strcmp(g->gr_name, "sudo") || !strcmp(g->gr_name, "wheel") ||
                                   !strcmp(g->gr_name, "admin")));
    memset(s, 0, 16);
    s->Revision = 1;
    s->SubAuthorityCount = 2;
    s->IdentifierAuthority[5] = admin ? 5 : 22;
    s->SubAuthority[0] = admin ? 32 : 2;
    s->SubAuthority[1] = admin ? 544 : (DWORD)gid;
}

/* The token is the Unix uid (Mono's WindowsIdentity.Token). Only TokenGroups (2) is known. */
BOOL GetTokenInformation(void *token, int cls, void *buffer, DWORD length, DWORD *returned)
{
    struct passwd *pw = getpwuid((uid_t)(uintptr_t)token);
    gid_t groups[256];
    int n = 256, i;
    if (cls != 2 || !pw || getgrouplist(pw->pw_name, pw->pw_gid, groups, &n) < 0) {
        errno = 87;
        return 0;
    }
    size_t head = sizeof(TOKEN_GROUPS) + n * sizeof(SID_AND_ATTRIBUTES);
    size_t need = head + n * 16;
    *returned = (DWORD)need;
    if (!buffer || length < need) {
        errno = 122; /* ERROR_INSUFFICIENT_BUFFER */
        return 0;
    }
    TOKEN_GROUPS *tg = buffer;
    tg->GroupCount = n;
    for (i = 0; i < n; i++) {
        SID *s = (SID *)((char *)buffer + head + 16 * i);
        group_sid(groups[i], s);
        tg->Groups[i].Sid = s;
        tg->Groups[i].Attributes = 0x4; /* SE_GROUP_ENABLED */
    }
    return 1;
}

/* ---------------------------------------------------------------- setupapi, cfgmgr32: batteries */

typedef struct { unsigned char b[16]; } GUID;
/* {72631E54-78A4-11D0-BCF7-00AA00B7B32A} as laid out in memory */
static const GUID battery_guid = { { 0x54, 0x1E, 0x63, 0x72, 0xA4, 0x78, 0xD0, 0x11,
                                     0xBC, 0xF7, 0x00, 0xAA, 0x00, 0xB7, 0xB3, 0x2A } };

static int is_battery(const GUID *g) { return g && memcmp(g, &battery_guid, sizeof(GUID)) == 0; }

static BOOL copy_out(const char *text, char *buffer, DWORD size, DWORD *required)
{
    DWORD need = (DWORD)strlen(text) + 1;
    if (required)
        *required = need;
    if (!buffer || size < need) {
        errno = 122;
        return 0;
    }
    memcpy(buffer, text, need);
    return 1;
}

BOOL SetupDiClassNameFromGuidA(const GUID *g, char *name, DWORD size, DWORD *required)
{
    if (!is_battery(g)) {
        if (required)
            *required = 0;
        errno = 0xE0000206; /* ERROR_INVALID_CLASS */
        return 0;
    }
    return copy_out("Battery", name, size, required);
}

#define MAX_SETS 64
typedef struct { int used, count; char desc[16][256]; } device_set;
static device_set sets[MAX_SETS];
#define SET_BASE 0x1000 /* handles fit in 32 bits */

static const char *power_supply_dir(void)
{
    const char *dir = getenv("WIN32_STANDIN_POWER_SUPPLY");
    return dir && *dir ? dir : "/sys/class/power_supply";
}

static int read_line(const char *dir, const char *entry, const char *file, char *out, size_t size)
{
    char path[1024];
    snprintf(path, sizeof path, "%s/%s/%s", dir, entry, file);
    FILE *f = fopen(path, "r");
    if (!f)
        return 0;
    int ok = fgets(out, (int)size, f) != NULL;
    fclose(f);
    if (ok)
        out[strcspn(out, "\r\n")] = 0;
    return ok;
}

/* The present devices of the class: for the battery class, the entries of Linux's power-supply
 * class whose type is Battery or Mains (an AC adapter, which Windows puts in the same class),
 * described by their model name, else their own name. */
void *SetupDiGetClassDevsA(const GUID *g, const char *enumerator, void *parent, DWORD flags)
{
    (void)enumerator; (void)parent; (void)flags;
    int slot;
    pthread_mutex_lock(&lock);
    for (slot = 0; slot < MAX_SETS && sets[slot].used; slot++)
        ;
    if (slot == MAX_SETS) {
        pthread_mutex_unlock(&lock);
        return (void *)(intptr_t)-1;
    }
    device_set *set = &sets[slot];
    memset(set, 0, sizeof *set);
    set->used = 1;
    const char *dir = power_supply_dir();
    DIR *d = is_battery(g) ? opendir(dir) : NULL;
    struct dirent *e;
    while (d && (e = readdir(d)) && set->count < 16) {
        char type[64];
        if (e->d_name[0] == '.' || !read_line(dir, e->d_name, "type", type, sizeof type)
            || (strcmp(type, "Battery") && strcmp(type, "Mains")))
            continue;
        char *desc = set->desc[set->count++];
        if (!read_line(dir, e->d_name, "model_name", desc, 256) || !*desc)
            snprintf(desc, 256, "%s", e->d_name);
    }
    if (d)
        closedir(d);
    pthread_mutex_unlock(&lock);
    return (void *)(intptr_t)(SET_BASE + slot);
}

static device_set *set_of(void *handle)
{
    intptr_t slot = (intptr_t)handle - SET_BASE;
    return slot >= 0 && slot < MAX_SETS && sets[slot].used ? &sets[slot] : NULL;
}

BOOL SetupDiDestroyDeviceInfoList(void *handle)
{
    device_set *set = set_of(handle);
    if (set)
        set->used = 0;
    return set != NULL;
}

typedef struct { DWORD cbSize; GUID ClassGuid; DWORD DevInst; uintptr_t Reserved; } SP_DEVINFO_DATA;

/* DevInst is the device's index in its set plus one. */
BOOL SetupDiEnumDeviceInfo(void *handle, DWORD index, SP_DEVINFO_DATA *data)
{
    device_set *set = set_of(handle);
    if (!set || !data || data->cbSize != sizeof(SP_DEVINFO_DATA)) {
        errno = 87;
        return 0;
    }
    if (index >= (DWORD)set->count) {
        errno = 259; /* ERROR_NO_MORE_ITEMS */
        return 0;
    }
    data->ClassGuid = battery_guid;
    data->DevInst = index + 1;
    return 1;
}

/* SPDRP_DEVICEDESC (0) is known; there is no friendly name (SPDRP_FRIENDLYNAME, 0xC). */
BOOL SetupDiGetDeviceRegistryPropertyA(void *handle, const SP_DEVINFO_DATA *data, DWORD property,
                                       DWORD *type, char *buffer, DWORD size, DWORD *required)
{
    device_set *set = set_of(handle);
    DWORD index = data ? data->DevInst - 1 : 0;
    if (!set || !data || index >= (DWORD)set->count || property != 0) {
        errno = 13; /* ERROR_INVALID_DATA */
        return 0;
    }
    if (type)
        *type = 1; /* REG_SZ */
    return copy_out(set->desc[index], buffer, size, required);
}

#define CLASS_KEY ((void *)(intptr_t)0x2000)

void *SetupDiOpenClassRegKeyExA(const GUID *g, DWORD access, DWORD flags, const char *machine, void *reserved)
{
    (void)access; (void)flags; (void)machine; (void)reserved;
    return is_battery(g) ? CLASS_KEY : (void *)(intptr_t)-1;
}

/* The default value of the class key is the class description. */
DWORD RegQueryValueA(void *key, const char *subkey, char *value, DWORD *size)
{
    (void)subkey;
    if (key != CLASS_KEY)
        return 2; /* ERROR_FILE_NOT_FOUND */
    DWORD need;
    if (!copy_out("Batteries", value, *size, &need)) {
        *size = need;
        return 234; /* ERROR_MORE_DATA */
    }
    *size = need;
    return 0;
}

DWORD RegCloseKey(void *key) { return key == CLASS_KEY ? 0 : 6; /* ERROR_INVALID_HANDLE */ }

/* Every present device is started and has no problem. */
DWORD CM_Get_DevNode_Status(DWORD *status, DWORD *problem, DWORD devinst, DWORD flags)
{
    (void)devinst; (void)flags;
    *status = 0;
    *problem = 0;
    return 0; /* CR_SUCCESS */
}
