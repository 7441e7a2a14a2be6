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
#include "utf16.h"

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
