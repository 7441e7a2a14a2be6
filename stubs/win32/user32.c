/*
 * Stand-in for Windows' user32.dll (libuser32.so): the window, message and keyboard entry
 * points that the program calls through Win32API, done over the X server.
 *
 * A window handle (HWND) is an X window id, as Mono's X11 driver hands it out in
 * Control.Handle. That driver builds each window from two X windows: an outer one (for a form,
 * the top-level X window that a window manager frames) and the client window inside it, its
 * only child, whose id is the handle. So here an X window whose only child is another window is
 * the "frame" of that child, and the child stands for it: the foreground window, the windows
 * that EnumWindows reports and the owner that GetParent reports are given as that child
 * (for X windows without a single child, as the window itself).
 *
 * The library opens its own connection to the X server ($DISPLAY), apart from Mono's, and
 * serialises its use; it may be called from any thread.
 */
#define _GNU_SOURCE
#include <X11/Xlibint.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/XKBlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XResproto.h>
#include <X11/extensions/XTest.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#include "scancode.h"

typedef int32_t WINBOOL; /* Windows BOOL (Xmd.h has its own BOOL) */
typedef void *HWND;
#include "utf16.h"

#define TRUE 1
#define FALSE 0

#define SW_HIDE 0
#define SW_SHOWMINIMIZED 2
#define SW_MINIMIZE 6
#define SW_SHOWMINNOACTIVE 7
#define SW_FORCEMINIMIZE 11

#define WM_SHOWWINDOW 0x0018

#define MAPVK_VSC_TO_VK_EX 3

#define INPUT_KEYBOARD 1
#define KEYEVENTF_KEYUP 0x0002
#define KEYEVENTF_UNICODE 0x0004
#define KEYEVENTF_SCANCODE 0x0008

#define VK_LSHIFT 0xA0

/* Windows' MSG, as Win32API.MSG lays it out. */
typedef struct
{
    HWND hwnd;
    uint32_t message;
    intptr_t wParam;
    intptr_t lParam;
    uint32_t time;
    int32_t ptX;
    int32_t ptY;
} MSG;

/* Windows' KEYBDINPUT and INPUT, as Win32API lays them out. */
typedef struct
{
    uint16_t wVk;
    uint16_t wScan;
    uint32_t dwFlags;
    uint32_t time;
    uintptr_t dwExtraInfo;
} KEYBDINPUT;

typedef struct
{
    uint32_t type;
    union
    {
        KEYBDINPUT ki;
        /* MOUSEINPUT, the union's largest member: here it only gives INPUT its size. */
        struct
        {
            int32_t dx;
            int32_t dy;
            uint32_t mouseData;
            uint32_t dwFlags;
            uint32_t time;
            uintptr_t dwExtraInfo;
        } mi;
    } u;
} INPUT;

typedef WINBOOL (*WNDENUMPROC)(HWND hWnd, int32_t lParam);

static pthread_mutex_t x_lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static Window root;
static Atom atom_post_message;
static Atom atom_net_active_window;
static Atom atom_net_supporting_wm_check;
static Atom atom_net_wm_name;
static Atom atom_net_wm_pid;
static Atom atom_utf8_string;
static Atom atom_wm_state;
static int xres_major_opcode = -1;

/* --- X connection and errors ------------------------------------------------------------- */

static XErrorHandler chained_error_handler;
static int trapped_error;

/*
 * Xlib has one error handler for the whole process. Errors on this library's connection (a
 * window that has gone away meanwhile) are noted for the call that caused them; errors on any
 * other connection (Mono's) go on to the handler that was there before.
 */
static int on_x_error(Display *display, XErrorEvent *error)
{
    if (display == dpy)
    {
        trapped_error = error->error_code;
        return 0;
    }
    if (chained_error_handler != NULL)
    {
        return chained_error_handler(display, error);
    }
    return 0;
}

/* Takes the lock and opens the connection on first use; FALSE when there is no X server. */
static WINBOOL x_begin(void)
{
    pthread_mutex_lock(&x_lock);
    if (dpy == NULL)
    {
        XInitThreads();
        dpy = XOpenDisplay(NULL);
        if (dpy == NULL)
        {
            pthread_mutex_unlock(&x_lock);
            return FALSE;
        }
        root = DefaultRootWindow(dpy);
        atom_post_message = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
        atom_net_active_window = XInternAtom(dpy, "_NET_ACTIVE_WINDOW", False);
        atom_net_supporting_wm_check = XInternAtom(dpy, "_NET_SUPPORTING_WM_CHECK", False);
        atom_net_wm_name = XInternAtom(dpy, "_NET_WM_NAME", False);
        atom_net_wm_pid = XInternAtom(dpy, "_NET_WM_PID", False);
        atom_utf8_string = XInternAtom(dpy, "UTF8_STRING", False);
        atom_wm_state = XInternAtom(dpy, "WM_STATE", False);
    }
    /* Mono installs its own handler when its driver starts; keep ours in front of it. */
    XErrorHandler previous = XSetErrorHandler(on_x_error);
    if (previous != on_x_error)
    {
        chained_error_handler = previous;
    }
    /* The only events this connection gets are keymap changes: reading them keeps the keymap
     * that Xlib holds for the key look-ups here in step with the server's. */
    while (XPending(dpy) > 0)
    {
        XEvent event;
        XNextEvent(dpy, &event);
        if (event.type == MappingNotify)
        {
            XRefreshKeyboardMapping(&event.xmapping);
        }
    }
    trapped_error = 0;
    return TRUE;
}

static void x_end(void)
{
    XFlush(dpy);
    pthread_mutex_unlock(&x_lock);
}

/* --- Window tree ------------------------------------------------------------------------- */

/* Parent of w, 0 when w does not exist. */
static Window x_parent(Window w)
{
    Window root_return;
    Window parent = 0;
    Window *children = NULL;
    unsigned int count = 0;

    if (!XQueryTree(dpy, w, &root_return, &parent, &children, &count))
    {
        return 0;
    }
    if (children != NULL)
    {
        XFree(children);
    }
    return parent;
}

/* The only child of w, 0 when w has none or several. */
static Window x_only_child(Window w)
{
    Window root_return;
    Window parent;
    Window *children = NULL;
    unsigned int count = 0;
    Window child = 0;

    if (!XQueryTree(dpy, w, &root_return, &parent, &children, &count))
    {
        return 0;
    }
    if (count == 1)
    {
        child = children[0];
    }
    if (children != NULL)
    {
        XFree(children);
    }
    return child;
}

static WINBOOL x_has_property(Window w, Atom property)
{
    Atom type = None;
    int format;
    unsigned long count;
    unsigned long after;
    unsigned char *data = NULL;

    if (XGetWindowProperty(dpy, w, property, 0, 0, False, AnyPropertyType, &type, &format,
                           &count, &after, &data) != Success)
    {
        return FALSE;
    }
    if (data != NULL)
    {
        XFree(data);
    }
    return type != None;
}

/* First 32-bit item of a property (a WINDOW or CARDINAL), 0 when absent. */
static unsigned long x_get_cardinal(Window w, Atom property, Atom type_wanted)
{
    Atom type = None;
    int format;
    unsigned long count;
    unsigned long after;
    unsigned char *data = NULL;
    unsigned long value = 0;

    if (XGetWindowProperty(dpy, w, property, 0, 1, False, type_wanted, &type, &format, &count,
                           &after, &data) != Success)
    {
        return 0;
    }
    if (data != NULL && type == type_wanted && format == 32 && count >= 1)
    {
        value = ((unsigned long *)data)[0];
    }
    if (data != NULL)
    {
        XFree(data);
    }
    return value;
}

/* The child of the root window that holds w (w itself when it is one), 0 when unknown. */
static Window toplevel_ancestor(Window w)
{
    while (w != 0 && w != root)
    {
        Window parent = x_parent(w);
        if (parent == root)
        {
            return w;
        }
        w = parent;
    }
    return 0;
}

/* The descendant of w (or w) that carries WM_STATE, 0 when none within a few levels. */
static Window find_wm_state(Window w, int depth)
{
    if (x_has_property(w, atom_wm_state))
    {
        return w;
    }
    if (depth >= 3)
    {
        return 0;
    }

    Window root_return;
    Window parent;
    Window *children = NULL;
    unsigned int count = 0;
    Window found = 0;

    if (XQueryTree(dpy, w, &root_return, &parent, &children, &count))
    {
        for (unsigned int i = 0; i < count && found == 0; i++)
        {
            found = find_wm_state(children[i], depth + 1);
        }
        if (children != NULL)
        {
            XFree(children);
        }
    }
    return found;
}

/* A window manager that follows the EWMH is running. */
static WINBOOL window_manager_running(void)
{
    Window check = (Window)x_get_cardinal(root, atom_net_supporting_wm_check, XA_WINDOW);
    if (check == 0)
    {
        return FALSE;
    }
    XWindowAttributes attributes;
    return XGetWindowAttributes(dpy, check, &attributes) != 0;
}

/*
 * The application's own window for a child of the root window: under a window manager, the
 * window with WM_STATE inside the manager's frame; without one, the window itself.
 */
static Window client_of(Window top)
{
    if (!window_manager_running())
    {
        return top;
    }
    Window client = find_wm_state(top, 0);
    return client != 0 ? client : top;
}

/* The handle that stands for the top-level window w (see the top of this file). */
static Window handle_of_toplevel(Window w)
{
    Window child = x_only_child(w);
    return child != 0 ? child : w;
}

/* The X window that h stands for: its frame when h is the only child of one, else h. */
static Window frame_of(Window h)
{
    Window parent = x_parent(h);
    if (parent != 0 && parent != root && x_only_child(parent) == h)
    {
        return parent;
    }
    return h;
}

static WINBOOL is_toplevel(Window w)
{
    Window parent = x_parent(w);
    return parent == root || (parent != 0 && x_has_property(w, atom_wm_state));
}

/* --- Text ---------------------------------------------------------------------------------- */

/* Name of w in UTF-8 (malloc'd), NULL when it has none. */
static char *x_window_name(Window w)
{
    Atom type = None;
    int format;
    unsigned long count;
    unsigned long after;
    unsigned char *data = NULL;
    char *name = NULL;

    if (XGetWindowProperty(dpy, w, atom_net_wm_name, 0, 65536, False, atom_utf8_string, &type,
                           &format, &count, &after, &data) == Success && data != NULL)
    {
        if (type == atom_utf8_string && format == 8)
        {
            name = strndup((const char *)data, count);
        }
        XFree(data);
    }
    if (name != NULL)
    {
        return name;
    }

    XTextProperty property;
    if (XGetWMName(dpy, w, &property) && property.value != NULL)
    {
        char **list = NULL;
        int list_count = 0;
        if (Xutf8TextPropertyToTextList(dpy, &property, &list, &list_count) >= Success
            && list_count > 0)
        {
            name = strdup(list[0]);
        }
        if (list != NULL)
        {
            XFreeStringList(list);
        }
        XFree(property.value);
    }
    return name;
}

/* Name of the window h stands for: its own, else its frame's. */
static char *handle_name(Window h)
{
    char *name = x_window_name(h);
    if (name == NULL)
    {
        Window frame = frame_of(h);
        if (frame != h)
        {
            name = x_window_name(frame);
        }
    }
    return name;
}

/* --- Process id of a window (X-Resource extension, else _NET_WM_PID) --------------------- */

static unsigned long xres_client_pid(Window w)
{
    if (xres_major_opcode == -1)
    {
        int major;
        int first_event;
        int first_error;
        xres_major_opcode = XQueryExtension(dpy, XRES_NAME, &major, &first_event, &first_error)
            ? major : -2;
    }
    if (xres_major_opcode < 0)
    {
        return 0;
    }

    xXResQueryClientIdsReq *request;
    xXResQueryClientIdsReply reply;
    xXResClientIdSpec spec;
    unsigned long pid = 0;

    LockDisplay(dpy);
    GetReq(XResQueryClientIds, request);
    request->reqType = (CARD8)xres_major_opcode;
    request->XResReqType = X_XResQueryClientIds;
    request->length += sz_xXResClientIdSpec >> 2;
    request->numSpecs = 1;
    spec.client = (CARD32)w;
    spec.mask = X_XResLocalClientPIDMask;
    Data(dpy, (const char *)&spec, sz_xXResClientIdSpec);

    if (_XReply(dpy, (xReply *)&reply, 0, xFalse))
    {
        long remaining = (long)reply.length * 4;
        for (CARD32 i = 0; i < reply.numIds && remaining >= sz_xResClientIdValue; i++)
        {
            xXResClientIdValue value;
            _XRead(dpy, (char *)&value, sz_xResClientIdValue);
            remaining -= sz_xResClientIdValue;
            /* The value's length is in bytes; a process id is one CARD32. */
            long bytes = (long)value.length;
            if (bytes > remaining)
            {
                bytes = remaining;
            }
            if ((value.spec.mask & X_XResLocalClientPIDMask) && bytes == 4)
            {
                CARD32 value_pid;
                _XRead(dpy, (char *)&value_pid, 4);
                pid = value_pid;
            }
            else if (bytes > 0)
            {
                _XEatData(dpy, (unsigned long)bytes);
            }
            remaining -= bytes;
        }
        if (remaining > 0)
        {
            _XEatData(dpy, (unsigned long)remaining);
        }
    }
    UnlockDisplay(dpy);
    SyncHandle();
    return pid;
}

static unsigned long window_pid(Window h)
{
    XWindowAttributes attributes;
    if (h == 0 || !XGetWindowAttributes(dpy, h, &attributes))
    {
        return 0;
    }
    unsigned long pid = xres_client_pid(h);
    if (pid == 0)
    {
        Window top = toplevel_ancestor(h);
        if (top != 0)
        {
            pid = x_get_cardinal(client_of(top), atom_net_wm_pid, XA_CARDINAL);
        }
    }
    return pid;
}

/* --- Keyboard ------------------------------------------------------------------------------ */

/* Windows virtual-key code of a keysym (the key's unshifted symbol), 0 when none. */
static unsigned int vk_from_keysym(KeySym keysym)
{
    if (keysym >= XK_a && keysym <= XK_z)
    {
        return 'A' + (unsigned int)(keysym - XK_a);
    }
    if (keysym >= XK_A && keysym <= XK_Z)
    {
        return 'A' + (unsigned int)(keysym - XK_A);
    }
    if (keysym >= XK_0 && keysym <= XK_9)
    {
        return '0' + (unsigned int)(keysym - XK_0);
    }
    if (keysym >= XK_F1 && keysym <= XK_F24)
    {
        return 0x70 + (unsigned int)(keysym - XK_F1);
    }
    if (keysym >= XK_KP_0 && keysym <= XK_KP_9)
    {
        return 0x60 + (unsigned int)(keysym - XK_KP_0);
    }
    switch (keysym)
    {
    case XK_BackSpace: return 0x08;
    case XK_Tab: return 0x09;
    case XK_ISO_Left_Tab: return 0x09;
    case XK_Return: return 0x0D;
    case XK_KP_Enter: return 0x0D;
    case XK_Pause: return 0x13;
    case XK_Caps_Lock: return 0x14;
    case XK_Escape: return 0x1B;
    case XK_space: return 0x20;
    case XK_Prior: return 0x21;
    case XK_Next: return 0x22;
    case XK_End: return 0x23;
    case XK_Home: return 0x24;
    case XK_Left: return 0x25;
    case XK_Up: return 0x26;
    case XK_Right: return 0x27;
    case XK_Down: return 0x28;
    case XK_Print: return 0x2C;
    case XK_Insert: return 0x2D;
    case XK_Delete: return 0x2E;
    case XK_Super_L: return 0x5B;
    case XK_Super_R: return 0x5C;
    case XK_Menu: return 0x5D;
    case XK_KP_Multiply: return 0x6A;
    case XK_KP_Add: return 0x6B;
    case XK_KP_Separator: return 0x6C;
    case XK_KP_Subtract: return 0x6D;
    case XK_KP_Decimal: return 0x6E;
    case XK_KP_Divide: return 0x6F;
    case XK_Num_Lock: return 0x90;
    case XK_Scroll_Lock: return 0x91;
    case XK_Shift_L: return 0xA0;
    case XK_Shift_R: return 0xA1;
    case XK_Control_L: return 0xA2;
    case XK_Control_R: return 0xA3;
    case XK_Alt_L: return 0xA4;
    case XK_Meta_L: return 0xA4;
    case XK_Alt_R: return 0xA5;
    case XK_ISO_Level3_Shift: return 0xA5;
    case XK_semicolon: return 0xBA;
    case XK_equal: return 0xBB;
    case XK_comma: return 0xBC;
    case XK_minus: return 0xBD;
    case XK_period: return 0xBE;
    case XK_slash: return 0xBF;
    case XK_grave: return 0xC0;
    case XK_bracketleft: return 0xDB;
    case XK_backslash: return 0xDC;
    case XK_bracketright: return 0xDD;
    case XK_apostrophe: return 0xDE;
    case XK_less: return 0xE2;
    default: return 0;
    }
}

/*
 * Virtual-key code of an X keycode under the server's current keymap. The keypad's digit keys
 * give their digit (NumPad0..9, Decimal) whatever the Num Lock state.
 */
static unsigned int vk_from_keycode(KeyCode keycode)
{
    KeySym keysym = XkbKeycodeToKeysym(dpy, keycode, 0, 0);
    if (keysym >= XK_KP_Home && keysym <= XK_KP_Delete)
    {
        KeySym shifted = XkbKeycodeToKeysym(dpy, keycode, 0, 1);
        if (shifted != NoSymbol)
        {
            keysym = shifted;
        }
    }
    return vk_from_keysym(keysym);
}

/* The keycode that gives the virtual-key code under the server's keymap (the lowest one), the
 * way MapVirtualKey reads keys; 0 when the keymap has no such key. */
static KeyCode keycode_from_vk(unsigned int vk)
{
    int min_keycode;
    int max_keycode;
    XDisplayKeycodes(dpy, &min_keycode, &max_keycode);
    for (int keycode = min_keycode; keycode <= max_keycode; keycode++)
    {
        if (vk_from_keycode((KeyCode)keycode) == vk)
        {
            return (KeyCode)keycode;
        }
    }
    /* F13..F24: the keys that MapVirtualKey gives these codes for. */
    if (vk >= 0x7C && vk <= 0x87 && KEY_F13 + 8 + (int)(vk - 0x7C) <= max_keycode)
    {
        return (KeyCode)(KEY_F13 + 8 + (vk - 0x7C));
    }
    return 0;
}

/* X keysym of a Unicode character: Latin-1 characters are their own keysyms. */
static KeySym keysym_from_char(uint32_t c)
{
    if ((c >= 0x20 && c <= 0x7E) || (c >= 0xA0 && c <= 0xFF))
    {
        return c;
    }
    return 0x01000000 | c;
}

/* The server's core keymap, fetched once for each SendInput that types characters. */
struct keymap
{
    int min_keycode;
    int max_keycode;
    int per_keycode;
    KeySym *keysyms;
};

static KeySym keymap_keysym(const struct keymap *map, int keycode, int level)
{
    return level < map->per_keycode
        ? map->keysyms[(keycode - map->min_keycode) * map->per_keycode + level] : NoSymbol;
}

/*
 * Characters that the keymap lacks are put for a while on keycodes that have no symbols
 * (spare keycodes), on both levels. A window looks the keycode up when it reads the key event,
 * maybe later than the keys are sent, so a borrowed keycode keeps its character for
 * BORROW_HOLD_MS after its last use; then a thread gives it back its empty mapping. Keymap
 * changes are BORROW_SETTLE_MS apart: a window (Xlib) can lose a change that comes while it
 * is still reading the one before.
 */
#define BORROW_HOLD_MS 500
#define BORROW_SETTLE_MS 30
#define BORROW_MAX 64

struct borrowed_keycode
{
    KeyCode keycode;
    KeySym keysym;
    int64_t last_use;
};

static struct borrowed_keycode borrowed[BORROW_MAX];
static int borrowed_count;
static WINBOOL restore_thread_running;

static int64_t now_ms(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (int64_t)now.tv_sec * 1000 + now.tv_nsec / 1000000;
}

static void set_keycode_keysym(KeyCode keycode, KeySym keysym)
{
    KeySym keysyms[2] = { keysym, keysym };
    XChangeKeyboardMapping(dpy, keycode, 2, keysyms, 1);
    XSync(dpy, False);
}

static void *restore_borrowed_keycodes(void *unused)
{
    (void)unused;
    WINBOOL done = FALSE;
    while (!done)
    {
        usleep(BORROW_HOLD_MS * 1000);
        x_begin();
        int64_t now = now_ms();
        int kept = 0;
        for (int i = 0; i < borrowed_count; i++)
        {
            if (now - borrowed[i].last_use >= BORROW_HOLD_MS)
            {
                set_keycode_keysym(borrowed[i].keycode, NoSymbol);
                usleep(BORROW_SETTLE_MS * 1000);
            }
            else
            {
                borrowed[kept++] = borrowed[i];
            }
        }
        borrowed_count = kept;
        done = kept == 0;
        restore_thread_running = !done;
        x_end();
    }
    return NULL;
}

/* A keycode with no symbols that is not borrowed already, highest first; 0 when none. */
static KeyCode spare_keycode(const struct keymap *map)
{
    for (int keycode = map->max_keycode; keycode >= map->min_keycode; keycode--)
    {
        WINBOOL spare = TRUE;
        for (int level = 0; level < map->per_keycode && spare; level++)
        {
            spare = keymap_keysym(map, keycode, level) == NoSymbol;
        }
        for (int i = 0; i < borrowed_count && spare; i++)
        {
            spare = borrowed[i].keycode != keycode;
        }
        if (spare)
        {
            return (KeyCode)keycode;
        }
    }
    return 0;
}

/*
 * The keycode that types the keysym: a borrowed one, else one whose first or (with Shift,
 * *shift set) second level carries it, else a newly borrowed one. With no spare keycode left
 * and reuse set, the keycode used longest ago is taken once its hold is over. 0 when none can
 * be had.
 */
static KeyCode keycode_for_keysym(const struct keymap *map, KeySym keysym, WINBOOL reuse,
                                  WINBOOL *shift)
{
    *shift = FALSE;
    for (int i = 0; i < borrowed_count; i++)
    {
        if (borrowed[i].keysym == keysym)
        {
            borrowed[i].last_use = now_ms();
            return borrowed[i].keycode;
        }
    }
    for (int level = 0; level < 2; level++)
    {
        for (int keycode = map->min_keycode; keycode <= map->max_keycode; keycode++)
        {
            if (keymap_keysym(map, keycode, level) == keysym)
            {
                *shift = level == 1;
                return (KeyCode)keycode;
            }
        }
    }

    KeyCode keycode = borrowed_count < BORROW_MAX ? spare_keycode(map) : 0;
    int slot = borrowed_count;
    if (keycode != 0)
    {
        borrowed_count++;
    }
    else if (reuse && borrowed_count > 0)
    {
        slot = 0;
        for (int i = 1; i < borrowed_count; i++)
        {
            if (borrowed[i].last_use < borrowed[slot].last_use)
            {
                slot = i;
            }
        }
        int64_t wait = borrowed[slot].last_use + BORROW_HOLD_MS - now_ms();
        if (wait > 0)
        {
            XSync(dpy, False);
            usleep((useconds_t)wait * 1000);
        }
        keycode = borrowed[slot].keycode;
    }
    else
    {
        return 0;
    }
    borrowed[slot].keycode = keycode;
    borrowed[slot].keysym = keysym;
    borrowed[slot].last_use = now_ms();
    set_keycode_keysym(keycode, keysym);
    usleep(BORROW_SETTLE_MS * 1000);
    if (!restore_thread_running)
    {
        pthread_t thread;
        if (pthread_create(&thread, NULL, restore_borrowed_keycodes, NULL) == 0)
        {
            pthread_detach(thread);
            restore_thread_running = TRUE;
        }
    }
    return keycode;
}

/* --- Entry points -------------------------------------------------------------------------- */

/*
 * Queues a message for a window of a Mono program: a ClientMessage of the type that Mono's X11
 * driver uses for its own posted messages, data {hwnd, msg, wParam, lParam}, sent to the
 * window. The driver dispatches it to the window's WndProc.
 */
WINBOOL PostMessage(HWND hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    if (!x_begin())
    {
        return FALSE;
    }
    XEvent event;
    memset(&event, 0, sizeof(event));
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hWnd;
    event.xclient.message_type = atom_post_message;
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)(Window)hWnd;
    event.xclient.data.l[1] = (long)msg;
    event.xclient.data.l[2] = (long)wParam;
    event.xclient.data.l[3] = (long)lParam;
    Status sent = XSendEvent(dpy, (Window)hWnd, False, NoEventMask, &event);
    XSync(dpy, False);
    WINBOOL result = sent != 0 && trapped_error == 0;
    x_end();
    return result;
}

/* The window in front: the window manager's active window, else the one with the keyboard
 * focus (with the focus following the pointer, the one under the pointer). */
HWND GetForegroundWindow(void)
{
    if (!x_begin())
    {
        return NULL;
    }
    Window active = 0;
    if (window_manager_running())
    {
        active = (Window)x_get_cardinal(root, atom_net_active_window, XA_WINDOW);
    }
    if (active == 0)
    {
        Window focus = 0;
        int revert;
        XGetInputFocus(dpy, &focus, &revert);
        if (focus == PointerRoot)
        {
            Window root_return;
            Window child = 0;
            int root_x;
            int root_y;
            int x;
            int y;
            unsigned int mask;
            XQueryPointer(dpy, root, &root_return, &child, &root_x, &root_y, &x, &y, &mask);
            active = child;
        }
        else if (focus != None)
        {
            active = focus;
        }
    }
    Window result = 0;
    if (active != 0 && active != root)
    {
        Window top = toplevel_ancestor(active);
        if (top != 0)
        {
            result = handle_of_toplevel(client_of(top));
        }
    }
    if (trapped_error != 0)
    {
        result = 0;
    }
    x_end();
    return (HWND)result;
}

/* The parent of a child window; for a top-level window its owner (WM_TRANSIENT_FOR). */
HWND GetParent(HWND hWnd)
{
    if (!x_begin())
    {
        return NULL;
    }
    Window result = 0;
    Window frame = frame_of((Window)hWnd);
    if (is_toplevel(frame))
    {
        Window owner = 0;
        if (XGetTransientForHint(dpy, frame, &owner) && owner != 0 && owner != root)
        {
            result = handle_of_toplevel(owner);
        }
    }
    else
    {
        result = x_parent(frame);
    }
    if (trapped_error != 0)
    {
        result = 0;
    }
    x_end();
    return (HWND)result;
}

/*
 * Process id of the X client that created the window (X-Resource extension), else the
 * window's _NET_WM_PID. The thread id returned is the process's main thread (on Linux the
 * same number); 0 and *processId = 0 when the window is unknown.
 */
uint32_t GetWindowThreadProcessId(HWND hWnd, uint32_t *processId)
{
    unsigned long pid = 0;
    if (x_begin())
    {
        pid = window_pid((Window)hWnd);
        if (trapped_error != 0)
        {
            pid = 0;
        }
        x_end();
    }
    if (processId != NULL)
    {
        *processId = (uint32_t)pid;
    }
    return (uint32_t)pid;
}

/* Length in UTF-16 units of the window's name. */
int32_t GetWindowTextLength(HWND hWnd)
{
    if (!x_begin())
    {
        return 0;
    }
    int32_t length = 0;
    char *name = handle_name((Window)hWnd);
    if (name != NULL)
    {
        length = utf8_to_utf16(name, NULL, 0);
        free(name);
    }
    x_end();
    return length;
}

/* The window's name in UTF-16, at most maxCount - 1 units and a terminating 0. */
int32_t GetWindowText(HWND hWnd, WCHAR *text, int32_t maxCount)
{
    if (text == NULL || maxCount <= 0)
    {
        return 0;
    }
    text[0] = 0;
    if (!x_begin())
    {
        return 0;
    }
    int32_t written = 0;
    char *name = handle_name((Window)hWnd);
    if (name != NULL)
    {
        int32_t length = utf8_to_utf16(name, NULL, 0);
        WCHAR *whole = malloc(sizeof(WCHAR) * ((size_t)length + 1));
        if (whole != NULL)
        {
            utf8_to_utf16(name, whole, length);
            written = length < maxCount - 1 ? length : maxCount - 1;
            /* A surrogate pair is not split. */
            if (written > 0 && written < length && whole[written - 1] >= 0xD800
                && whole[written - 1] <= 0xDBFF)
            {
                written--;
            }
            memcpy(text, whole, sizeof(WCHAR) * (size_t)written);
            free(whole);
        }
        text[written] = 0;
        free(name);
    }
    x_end();
    return written;
}

/* Calls back for each top-level window, front to back, until the callback returns 0. */
WINBOOL EnumWindows(WNDENUMPROC callback, int32_t lParam)
{
    if (callback == NULL || !x_begin())
    {
        return FALSE;
    }
    Window root_return;
    Window parent;
    Window *children = NULL;
    unsigned int count = 0;
    Window *handles = NULL;
    unsigned int handle_count = 0;

    if (XQueryTree(dpy, root, &root_return, &parent, &children, &count) && count > 0)
    {
        handles = malloc(sizeof(Window) * count);
        /* XQueryTree lists the children bottom first. */
        for (unsigned int i = count; i-- > 0 && handles != NULL;)
        {
            trapped_error = 0;
            Window handle = handle_of_toplevel(client_of(children[i]));
            if (trapped_error == 0)
            {
                handles[handle_count++] = handle;
            }
        }
    }
    if (children != NULL)
    {
        XFree(children);
    }
    x_end();

    /* The callback calls back into this library, so it runs without the lock. */
    for (unsigned int i = 0; i < handle_count; i++)
    {
        if (!callback((HWND)handles[i], lParam))
        {
            break;
        }
    }
    free(handles);
    return TRUE;
}

/* Hides, minimizes or shows (and so restores) the window; TRUE when it was visible before. */
WINBOOL ShowWindow(HWND hWnd, int32_t nCmdShow)
{
    if (!x_begin())
    {
        return FALSE;
    }
    Window frame = frame_of((Window)hWnd);
    WINBOOL was_visible = FALSE;
    WINBOOL shown = FALSE;
    XWindowAttributes attributes;
    if (XGetWindowAttributes(dpy, frame, &attributes))
    {
        was_visible = attributes.map_state != IsUnmapped;
        int screen = XScreenNumberOfScreen(attributes.screen);
        switch (nCmdShow)
        {
        case SW_HIDE:
            if (is_toplevel(frame))
            {
                XWithdrawWindow(dpy, frame, screen);
            }
            else
            {
                XUnmapWindow(dpy, frame);
            }
            break;
        case SW_SHOWMINIMIZED:
        case SW_MINIMIZE:
        case SW_SHOWMINNOACTIVE:
        case SW_FORCEMINIMIZE:
            XIconifyWindow(dpy, frame, screen);
            break;
        default:
            XMapWindow(dpy, frame);
            shown = !was_visible;
            break;
        }
        XSync(dpy, False);
    }
    x_end();
    /* As on Windows, a hidden window that is shown gets WM_SHOWWINDOW (TRUE, 0): a Mono form
     * takes no note of the map itself. */
    if (shown)
    {
        PostMessage(hWnd, WM_SHOWWINDOW, TRUE, 0);
    }
    return was_visible;
}

/* Raises the window and gives it the keyboard focus (through the window manager if any). */
WINBOOL SetForegroundWindow(HWND hWnd)
{
    if (!x_begin())
    {
        return FALSE;
    }
    WINBOOL result = FALSE;
    Window frame = frame_of((Window)hWnd);
    Window top = toplevel_ancestor(frame);
    if (top != 0)
    {
        if (window_manager_running())
        {
            XEvent event;
            memset(&event, 0, sizeof(event));
            event.xclient.type = ClientMessage;
            event.xclient.window = frame;
            event.xclient.message_type = atom_net_active_window;
            event.xclient.format = 32;
            event.xclient.data.l[0] = 2; /* request from a pager-like tool: not refused */
            event.xclient.data.l[1] = CurrentTime;
            XSendEvent(dpy, root, False, SubstructureRedirectMask | SubstructureNotifyMask,
                       &event);
            result = TRUE;
        }
        else
        {
            XRaiseWindow(dpy, top);
            XWindowAttributes attributes;
            if (XGetWindowAttributes(dpy, frame, &attributes)
                && attributes.map_state == IsViewable)
            {
                XSetInputFocus(dpy, frame, RevertToPointerRoot, CurrentTime);
                result = TRUE;
            }
        }
        XSync(dpy, False);
        if (trapped_error != 0)
        {
            result = FALSE;
        }
    }
    x_end();
    return result;
}

/*
 * Messages posted with PostMessage go to the window's toolkit over the X server (above), so
 * this library holds no message queue of its own: there is no message here to remove.
 */
WINBOOL PeekMessage(MSG *msg, HWND hWnd, uint32_t filterMin, uint32_t filterMax, uint32_t removeMsg)
{
    (void)hWnd;
    (void)filterMin;
    (void)filterMax;
    (void)removeMsg;
    if (msg != NULL)
    {
        memset(msg, 0, sizeof(*msg));
    }
    return FALSE;
}

/* No message comes from PeekMessage (above), so there is none to translate or dispatch. */
WINBOOL TranslateMessage(const MSG *msg)
{
    (void)msg;
    return FALSE;
}

intptr_t DispatchMessage(const MSG *msg)
{
    (void)msg;
    return 0;
}

/* Most significant bit set (negative) while a key with this virtual-key code is down. */
int16_t GetAsyncKeyState(int32_t vKey)
{
    if (!x_begin())
    {
        return 0;
    }
    int16_t state = 0;
    char keys[32];
    int min_keycode;
    int max_keycode;
    XDisplayKeycodes(dpy, &min_keycode, &max_keycode);
    XQueryKeymap(dpy, keys);
    for (int keycode = min_keycode; keycode <= max_keycode && state == 0; keycode++)
    {
        if ((keys[keycode / 8] & (1 << (keycode % 8))) != 0
            && vk_from_keycode((KeyCode)keycode) == (unsigned int)vKey)
        {
            state = (int16_t)0x8000;
        }
    }
    x_end();
    return state;
}

/*
 * MAPVK_VSC_TO_VK_EX: virtual-key code (left/right modifiers told apart) of a scan code
 * (0xE0.. / 0xE1.. for the extended keys), under the X server's keymap. 0 when unknown.
 */
uint32_t MapVirtualKey(uint32_t code, uint32_t mapType)
{
    if (mapType != MAPVK_VSC_TO_VK_EX)
    {
        return 0;
    }
    unsigned int linux_key = linux_key_from_scancode(code);
    if (linux_key == 0 || !x_begin())
    {
        return 0;
    }
    uint32_t vk = 0;
    int min_keycode;
    int max_keycode;
    XDisplayKeycodes(dpy, &min_keycode, &max_keycode);
    /* X keycodes of the evdev driver are the Linux key numbers plus 8. */
    int keycode = (int)linux_key + 8;
    if (keycode >= min_keycode && keycode <= max_keycode)
    {
        vk = vk_from_keycode((KeyCode)keycode);
    }
    if (vk == 0 && linux_key >= KEY_F13 && linux_key <= KEY_F24)
    {
        /* X's default keymap gives these keys launcher symbols, not F13..F24. */
        vk = 0x7C + (linux_key - KEY_F13);
    }
    x_end();
    return vk;
}

/*
 * The character of a KEYEVENTF_UNICODE input; 0 for the high surrogate of a pair, which is
 * kept in *high for the low one that follows.
 */
static uint32_t unicode_char(const KEYBDINPUT *ki, uint16_t *high)
{
    uint32_t c = ki->wScan;
    if (c >= 0xD800 && c <= 0xDBFF)
    {
        *high = (uint16_t)c;
        return 0;
    }
    if (c >= 0xDC00 && c <= 0xDFFF)
    {
        c = 0x10000 + (((uint32_t)*high - 0xD800) << 10) + (c - 0xDC00);
    }
    return c;
}

/*
 * Keyboard input, sent with the XTEST extension to the window that has the keyboard focus:
 * - a virtual-key code presses or releases the key that gives that code under the server's
 *   keymap, as MapVirtualKey reads keys (KEYEVENTF_EXTENDEDKEY changes nothing here);
 * - KEYEVENTF_UNICODE types the UTF-16 unit in wScan (a surrogate pair as two inputs) on the
 *   key that carries the character, with Shift for a key's second level, or on a borrowed
 *   keycode (above). While spare keycodes last they are borrowed before any key of the call
 *   is sent: a window can lose a keymap change that comes among keys it is still reading.
 * Returns the number of inputs done: those of another type, with KEYEVENTF_SCANCODE, or for a
 * key that cannot be had are left out. 0 when cbSize is not the size of INPUT.
 */
uint32_t SendInput(uint32_t cInputs, const INPUT *pInputs, int32_t cbSize)
{
    static uint16_t high_surrogate;

    if (pInputs == NULL || cbSize != (int32_t)sizeof(INPUT) || !x_begin())
    {
        return 0;
    }
    struct keymap map = { 0, 0, 0, NULL };
    uint16_t high = high_surrogate;
    WINBOOL shift;
    for (uint32_t i = 0; i < cInputs; i++)
    {
        const KEYBDINPUT *ki = &pInputs[i].u.ki;
        if (pInputs[i].type != INPUT_KEYBOARD || (ki->dwFlags & KEYEVENTF_UNICODE) == 0
            || (ki->dwFlags & KEYEVENTF_SCANCODE) != 0)
        {
            continue;
        }
        uint32_t c = unicode_char(ki, &high);
        if (c != 0 && map.keysyms == NULL)
        {
            XDisplayKeycodes(dpy, &map.min_keycode, &map.max_keycode);
            map.keysyms = XGetKeyboardMapping(dpy, (KeyCode)map.min_keycode,
                                              map.max_keycode - map.min_keycode + 1,
                                              &map.per_keycode);
            if (map.keysyms == NULL)
            {
                break;
            }
        }
        if (c != 0)
        {
            keycode_for_keysym(&map, keysym_from_char(c), FALSE, &shift);
        }
    }

    uint32_t done = 0;
    for (uint32_t i = 0; i < cInputs; i++)
    {
        const KEYBDINPUT *ki = &pInputs[i].u.ki;
        if (pInputs[i].type != INPUT_KEYBOARD || (ki->dwFlags & KEYEVENTF_SCANCODE) != 0)
        {
            continue;
        }
        Bool press = (ki->dwFlags & KEYEVENTF_KEYUP) == 0;
        if ((ki->dwFlags & KEYEVENTF_UNICODE) == 0)
        {
            KeyCode keycode = keycode_from_vk(ki->wVk);
            if (keycode != 0)
            {
                XTestFakeKeyEvent(dpy, keycode, press, CurrentTime);
                done++;
            }
            continue;
        }

        uint32_t c = unicode_char(ki, &high_surrogate);
        if (c == 0)
        {
            done++;
            continue;
        }
        if (map.keysyms == NULL)
        {
            break;
        }
        KeyCode keycode = keycode_for_keysym(&map, keysym_from_char(c), TRUE, &shift);
        KeyCode shift_keycode = shift ? keycode_from_vk(VK_LSHIFT) : 0;
        if (keycode == 0 || (shift && shift_keycode == 0))
        {
            continue;
        }
        if (shift && press)
        {
            XTestFakeKeyEvent(dpy, shift_keycode, True, CurrentTime);
        }
        XTestFakeKeyEvent(dpy, keycode, press, CurrentTime);
        if (shift && !press)
        {
            XTestFakeKeyEvent(dpy, shift_keycode, False, CurrentTime);
        }
        done++;
    }
    if (map.keysyms != NULL)
    {
        XFree(map.keysyms);
    }
    XSync(dpy, False);
    x_end();
    return done;
}
