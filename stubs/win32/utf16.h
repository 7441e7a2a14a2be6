/* Part of the stand-in for Windows' user32.dll and kernel32.dll (see README.md): the UTF-8 to
 * UTF-16 conversion both use for the strings they hand back to the program. */
#ifndef UTF16_H
#define UTF16_H

#include <stdint.h>

typedef uint16_t WCHAR;

/* UTF-8 to UTF-16; writes at most max units when out is not NULL; returns the full length. */
static int utf8_to_utf16(const char *text, WCHAR *out, int max)
{
    const unsigned char *s = (const unsigned char *)text;
    int length = 0;

    while (*s != 0)
    {
        uint32_t c;
        int extra;
        if (*s < 0x80)
        {
            c = *s;
            extra = 0;
        }
        else if ((*s & 0xE0) == 0xC0)
        {
            c = *s & 0x1F;
            extra = 1;
        }
        else if ((*s & 0xF0) == 0xE0)
        {
            c = *s & 0x0F;
            extra = 2;
        }
        else if ((*s & 0xF8) == 0xF0)
        {
            c = *s & 0x07;
            extra = 3;
        }
        else
        {
            c = 0xFFFD;
            extra = 0;
        }
        s++;
        for (int i = 0; i < extra; i++)
        {
            if ((*s & 0xC0) != 0x80)
            {
                c = 0xFFFD;
                break;
            }
            c = (c << 6) | (*s & 0x3F);
            s++;
        }

        if (c >= 0x10000)
        {
            c -= 0x10000;
            if (out != NULL && length + 1 < max)
            {
                out[length] = (WCHAR)(0xD800 | (c >> 10));
                out[length + 1] = (WCHAR)(0xDC00 | (c & 0x3FF));
            }
            length += 2;
        }
        else
        {
            if (out != NULL && length < max)
            {
                out[length] = (WCHAR)c;
            }
            length++;
        }
    }
    return length;
}

#endif
