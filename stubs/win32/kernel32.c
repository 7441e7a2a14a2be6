/*
 * Stand-in for Windows' kernel32.dll (libkernel32.so): the process-handle entry points that the
 * program calls through Win32API (OpenProcess, QueryFullProcessImageName, CloseHandle), done
 * over /proc.
 *
 * A process handle holds an open descriptor of the process's /proc directory, so it keeps
 * naming the process it was opened for: once that process is gone, queries through the handle
 * fail instead of reading another process that got the same id.
 */
#define _GNU_SOURCE
#include <fcntl.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

typedef int32_t BOOL;
typedef uint16_t WCHAR;

#define TRUE 1
#define FALSE 0

#define PROCESS_HANDLE_MAGIC 0x50524f43u

struct process_handle
{
    uint32_t magic;
    int proc_dir;
    uint32_t pid;
};

static struct process_handle *process_handle_from(void *handle)
{
    struct process_handle *process = handle;
    if (process == NULL || process->magic != PROCESS_HANDLE_MAGIC)
    {
        return NULL;
    }
    return process;
}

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

/* A handle of a running process, NULL when there is no such process. */
void *OpenProcess(uint32_t desiredAccess, BOOL inheritHandle, uint32_t processId)
{
    (void)desiredAccess;
    char path[32];
    snprintf(path, sizeof(path), "/proc/%u", processId);
    int proc_dir = open(path, O_RDONLY | O_DIRECTORY | (inheritHandle ? 0 : O_CLOEXEC));
    if (proc_dir < 0)
    {
        return NULL;
    }
    struct process_handle *process = malloc(sizeof(*process));
    if (process == NULL)
    {
        close(proc_dir);
        return NULL;
    }
    process->magic = PROCESS_HANDLE_MAGIC;
    process->proc_dir = proc_dir;
    process->pid = processId;
    return process;
}

/*
 * Full path of the process's executable (/proc/<pid>/exe) in UTF-16. *size is the buffer's
 * size in characters going in and the path's length (without the terminating 0) coming out.
 */
BOOL QueryFullProcessImageName(void *hProcess, uint32_t flags, WCHAR *exeName, int32_t *size)
{
    (void)flags;
    struct process_handle *process = process_handle_from(hProcess);
    if (process == NULL || exeName == NULL || size == NULL)
    {
        return FALSE;
    }
    char target[PATH_MAX];
    ssize_t length = readlinkat(process->proc_dir, "exe", target, sizeof(target) - 1);
    if (length <= 0)
    {
        return FALSE;
    }
    target[length] = 0;

    int units = utf8_to_utf16(target, NULL, 0);
    if (units + 1 > *size)
    {
        return FALSE;
    }
    utf8_to_utf16(target, exeName, units);
    exeName[units] = 0;
    *size = units;
    return TRUE;
}

BOOL CloseHandle(void *hObject)
{
    struct process_handle *process = process_handle_from(hObject);
    if (process == NULL)
    {
        return FALSE;
    }
    close(process->proc_dir);
    process->magic = 0;
    free(process);
    return TRUE;
}
