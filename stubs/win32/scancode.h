/*
 * Part of the stand-in for Windows' keyboard filter driver (kbfilter.c) and user32.dll
 * (user32.c, MapVirtualKey): the keyboard's set-1 scan codes, as a Windows keyboard driver
 * reports them, next to the Linux input key numbers that the X server's evdev keycodes carry
 * (X keycode = Linux key number + 8).
 *
 * A scan code is written as a Windows keyboard driver writes it: the make code, plus the
 * prefix byte of the extended keys (E0) or of Pause (E1) in the high byte, e.g. 0xE048 for the
 * Up arrow, 0x0048 for the keypad's 8.
 */
#ifndef WIN32_STANDIN_SCANCODE_H
#define WIN32_STANDIN_SCANCODE_H

#include <linux/input-event-codes.h>

struct scancode_entry
{
    unsigned short linux_key;
    unsigned short scan;
};

static const struct scancode_entry scancode_table[] =
{
    /* Linux key numbers 1..88 are the set-1 make codes themselves. */
    { KEY_ESC, 0x01 }, { KEY_1, 0x02 }, { KEY_2, 0x03 }, { KEY_3, 0x04 }, { KEY_4, 0x05 },
    { KEY_5, 0x06 }, { KEY_6, 0x07 }, { KEY_7, 0x08 }, { KEY_8, 0x09 }, { KEY_9, 0x0A },
    { KEY_0, 0x0B }, { KEY_MINUS, 0x0C }, { KEY_EQUAL, 0x0D }, { KEY_BACKSPACE, 0x0E },
    { KEY_TAB, 0x0F }, { KEY_Q, 0x10 }, { KEY_W, 0x11 }, { KEY_E, 0x12 }, { KEY_R, 0x13 },
    { KEY_T, 0x14 }, { KEY_Y, 0x15 }, { KEY_U, 0x16 }, { KEY_I, 0x17 }, { KEY_O, 0x18 },
    { KEY_P, 0x19 }, { KEY_LEFTBRACE, 0x1A }, { KEY_RIGHTBRACE, 0x1B }, { KEY_ENTER, 0x1C },
    { KEY_LEFTCTRL, 0x1D }, { KEY_A, 0x1E }, { KEY_S, 0x1F }, { KEY_D, 0x20 }, { KEY_F, 0x21 },
    { KEY_G, 0x22 }, { KEY_H, 0x23 }, { KEY_J, 0x24 }, { KEY_K, 0x25 }, { KEY_L, 0x26 },
    { KEY_SEMICOLON, 0x27 }, { KEY_APOSTROPHE, 0x28 }, { KEY_GRAVE, 0x29 },
    { KEY_LEFTSHIFT, 0x2A }, { KEY_BACKSLASH, 0x2B }, { KEY_Z, 0x2C }, { KEY_X, 0x2D },
    { KEY_C, 0x2E }, { KEY_V, 0x2F }, { KEY_B, 0x30 }, { KEY_N, 0x31 }, { KEY_M, 0x32 },
    { KEY_COMMA, 0x33 }, { KEY_DOT, 0x34 }, { KEY_SLASH, 0x35 }, { KEY_RIGHTSHIFT, 0x36 },
    { KEY_KPASTERISK, 0x37 }, { KEY_LEFTALT, 0x38 }, { KEY_SPACE, 0x39 }, { KEY_CAPSLOCK, 0x3A },
    { KEY_F1, 0x3B }, { KEY_F2, 0x3C }, { KEY_F3, 0x3D }, { KEY_F4, 0x3E }, { KEY_F5, 0x3F },
    { KEY_F6, 0x40 }, { KEY_F7, 0x41 }, { KEY_F8, 0x42 }, { KEY_F9, 0x43 }, { KEY_F10, 0x44 },
    { KEY_NUMLOCK, 0x45 }, { KEY_SCROLLLOCK, 0x46 }, { KEY_KP7, 0x47 }, { KEY_KP8, 0x48 },
    { KEY_KP9, 0x49 }, { KEY_KPMINUS, 0x4A }, { KEY_KP4, 0x4B }, { KEY_KP5, 0x4C },
    { KEY_KP6, 0x4D }, { KEY_KPPLUS, 0x4E }, { KEY_KP1, 0x4F }, { KEY_KP2, 0x50 },
    { KEY_KP3, 0x51 }, { KEY_KP0, 0x52 }, { KEY_KPDOT, 0x53 }, { KEY_102ND, 0x56 },
    { KEY_F11, 0x57 }, { KEY_F12, 0x58 },
    /* F13..F24 */
    { KEY_F13, 0x64 }, { KEY_F14, 0x65 }, { KEY_F15, 0x66 }, { KEY_F16, 0x67 },
    { KEY_F17, 0x68 }, { KEY_F18, 0x69 }, { KEY_F19, 0x6A }, { KEY_F20, 0x6B },
    { KEY_F21, 0x6C }, { KEY_F22, 0x6D }, { KEY_F23, 0x6E }, { KEY_F24, 0x76 },
    /* Extended keys (E0 prefix) */
    { KEY_KPENTER, 0xE01C }, { KEY_RIGHTCTRL, 0xE01D }, { KEY_KPSLASH, 0xE035 },
    { KEY_SYSRQ, 0xE037 }, { KEY_RIGHTALT, 0xE038 }, { KEY_HOME, 0xE047 }, { KEY_UP, 0xE048 },
    { KEY_PAGEUP, 0xE049 }, { KEY_LEFT, 0xE04B }, { KEY_RIGHT, 0xE04D }, { KEY_END, 0xE04F },
    { KEY_DOWN, 0xE050 }, { KEY_PAGEDOWN, 0xE051 }, { KEY_INSERT, 0xE052 },
    { KEY_DELETE, 0xE053 }, { KEY_LEFTMETA, 0xE05B }, { KEY_RIGHTMETA, 0xE05C },
    { KEY_COMPOSE, 0xE05D },
    /* Pause sends E1 1D 45 */
    { KEY_PAUSE, 0xE11D },
};

#define SCANCODE_COUNT (sizeof(scancode_table) / sizeof(scancode_table[0]))

/* Scan code of a Linux key number, 0 when the key has none in the table. */
static inline unsigned short scancode_from_linux_key(unsigned int linux_key)
{
    for (unsigned int i = 0; i < SCANCODE_COUNT; i++)
    {
        if (scancode_table[i].linux_key == linux_key)
        {
            return scancode_table[i].scan;
        }
    }
    return 0;
}

/* Linux key number of a scan code, 0 when the scan code is not in the table. */
static inline unsigned int linux_key_from_scancode(unsigned int scan)
{
    for (unsigned int i = 0; i < SCANCODE_COUNT; i++)
    {
        if (scancode_table[i].scan == scan)
        {
            return scancode_table[i].linux_key;
        }
    }
    return 0;
}

#endif
