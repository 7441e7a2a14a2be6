/*
 * Stand-in for the keyboard filter driver (libkbfilter.so) that KeyboardHook registers with:
 * while a filter context is open it receives every key stroke of the keyboard as the driver
 * reports it, a scan code (set 1, with the E0/E1 prefix as a flag) going down or up.
 *
 * The strokes are the X server's real key events (RECORD extension, device events of all
 * clients, XTEST-made ones included), the keycode turned back into the keyboard's scan code.
 * Unless the context is opened to keep the keys for itself, the keys also reach the windows as
 * usual; opened that way, it holds the keyboard grab, so no window gets them.
 *
 * Interface (one thread receives, any thread cancels):
 *   void *kbfilter_create(int keepKeys)        NULL when the X server cannot be reached
 *   int   kbfilter_receive(void *, stroke *)    1: a stroke, 0: cancelled
 *   void  kbfilter_cancel(void *)               makes kbfilter_receive return 0
 *   void  kbfilter_destroy(void *)              after the receiving thread has returned
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <X11/Xproto.h>
#include <X11/extensions/record.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#include "scancode.h"

#define KBFILTER_KEY_UP 0x01
#define KBFILTER_KEY_E0 0x02
#define KBFILTER_KEY_E1 0x04

#define QUEUE_SIZE 256

struct kbfilter_stroke
{
    uint16_t code;
    uint16_t state;
};

struct kbfilter
{
    Display *control;      /* requests: context, grab */
    Display *data;         /* the recorded key events arrive here */
    XRecordContext context;
    XRecordRange *range;
    int started;
    int keeps_keys;
    int wake[2];           /* kbfilter_cancel writes here */
    pthread_mutex_t lock;
    int cancelled;
    struct kbfilter_stroke queue[QUEUE_SIZE];
    unsigned int head;
    unsigned int count;
};

static void on_record(XPointer closure, XRecordInterceptData *record)
{
    struct kbfilter *filter = (struct kbfilter *)closure;

    if (record->category == XRecordStartOfData)
    {
        filter->started = 1;
    }
    else if (record->category == XRecordFromServer && record->data != NULL)
    {
        const xEvent *event = (const xEvent *)record->data;
        int type = event->u.u.type & 0x7F;
        if (type == KeyPress || type == KeyRelease)
        {
            /* X keycodes of the evdev driver are the Linux key numbers plus 8. */
            unsigned short scan = scancode_from_linux_key((unsigned int)event->u.u.detail - 8);
            if (scan != 0)
            {
                struct kbfilter_stroke stroke;
                stroke.code = scan & 0xFF;
                stroke.state = (uint16_t)((type == KeyRelease ? KBFILTER_KEY_UP : 0)
                                          | ((scan >> 8) == 0xE0 ? KBFILTER_KEY_E0 : 0)
                                          | ((scan >> 8) == 0xE1 ? KBFILTER_KEY_E1 : 0));
                pthread_mutex_lock(&filter->lock);
                if (filter->count < QUEUE_SIZE)
                {
                    filter->queue[(filter->head + filter->count) % QUEUE_SIZE] = stroke;
                    filter->count++;
                }
                pthread_mutex_unlock(&filter->lock);
            }
        }
    }
    XRecordFreeData(record);
}

static void close_filter(struct kbfilter *filter)
{
    if (filter->control != NULL)
    {
        if (filter->keeps_keys)
        {
            XUngrabKeyboard(filter->control, CurrentTime);
        }
        if (filter->context != 0)
        {
            XRecordDisableContext(filter->control, filter->context);
            XRecordFreeContext(filter->control, filter->context);
        }
        XSync(filter->control, False);
        XCloseDisplay(filter->control);
    }
    if (filter->data != NULL)
    {
        XCloseDisplay(filter->data);
    }
    if (filter->range != NULL)
    {
        XFree(filter->range);
    }
    if (filter->wake[0] >= 0)
    {
        close(filter->wake[0]);
        close(filter->wake[1]);
    }
    pthread_mutex_destroy(&filter->lock);
    free(filter);
}

void *kbfilter_create(int keepKeys)
{
    struct kbfilter *filter = calloc(1, sizeof(*filter));
    if (filter == NULL)
    {
        return NULL;
    }
    filter->wake[0] = -1;
    filter->wake[1] = -1;
    pthread_mutex_init(&filter->lock, NULL);

    XInitThreads();
    filter->control = XOpenDisplay(NULL);
    filter->data = XOpenDisplay(NULL);
    int major;
    int minor;
    if (filter->control == NULL || filter->data == NULL
        || !XRecordQueryVersion(filter->control, &major, &minor)
        || pipe2(filter->wake, O_CLOEXEC | O_NONBLOCK) != 0)
    {
        close_filter(filter);
        return NULL;
    }

    filter->range = XRecordAllocRange();
    XRecordClientSpec clients = XRecordAllClients;
    filter->range->device_events.first = KeyPress;
    filter->range->device_events.last = KeyRelease;
    filter->context = XRecordCreateContext(filter->control, 0, &clients, 1, &filter->range, 1);
    XSync(filter->control, False);
    if (filter->context == 0
        || !XRecordEnableContextAsync(filter->data, filter->context, on_record,
                                      (XPointer)filter))
    {
        close_filter(filter);
        return NULL;
    }

    /* Open only once the server records: a key pressed after this returns is not missed. */
    struct timespec begin;
    clock_gettime(CLOCK_MONOTONIC, &begin);
    while (!filter->started)
    {
        struct pollfd fd = { ConnectionNumber(filter->data), POLLIN, 0 };
        poll(&fd, 1, 100);
        XRecordProcessReplies(filter->data);
        struct timespec now;
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (!filter->started && now.tv_sec - begin.tv_sec > 5)
        {
            close_filter(filter);
            return NULL;
        }
    }

    if (keepKeys)
    {
        filter->keeps_keys = XGrabKeyboard(filter->control, DefaultRootWindow(filter->control),
                                           False, GrabModeAsync, GrabModeAsync, CurrentTime)
            == GrabSuccess;
        XSync(filter->control, False);
    }
    return filter;
}

int kbfilter_receive(void *handle, struct kbfilter_stroke *stroke)
{
    struct kbfilter *filter = handle;
    if (filter == NULL || stroke == NULL)
    {
        return 0;
    }
    for (;;)
    {
        pthread_mutex_lock(&filter->lock);
        int cancelled = filter->cancelled;
        int have = filter->count > 0;
        if (have && !cancelled)
        {
            *stroke = filter->queue[filter->head];
            filter->head = (filter->head + 1) % QUEUE_SIZE;
            filter->count--;
        }
        pthread_mutex_unlock(&filter->lock);
        if (cancelled)
        {
            return 0;
        }
        if (have)
        {
            return 1;
        }

        /* Replies already read into Xlib's buffer first, then wait for more or a cancel. */
        XRecordProcessReplies(filter->data);
        pthread_mutex_lock(&filter->lock);
        have = filter->count > 0;
        pthread_mutex_unlock(&filter->lock);
        if (have)
        {
            continue;
        }
        struct pollfd fds[2] = {
            { ConnectionNumber(filter->data), POLLIN, 0 },
            { filter->wake[0], POLLIN, 0 },
        };
        poll(fds, 2, -1);
        if (fds[1].revents != 0)
        {
            char byte;
            if (read(filter->wake[0], &byte, 1) < 0)
            {
                /* nothing to drain */
            }
        }
        else
        {
            XRecordProcessReplies(filter->data);
        }
    }
}

void kbfilter_cancel(void *handle)
{
    struct kbfilter *filter = handle;
    if (filter == NULL)
    {
        return;
    }
    pthread_mutex_lock(&filter->lock);
    filter->cancelled = 1;
    pthread_mutex_unlock(&filter->lock);
    if (write(filter->wake[1], "x", 1) < 0)
    {
        /* the pipe is full: a wake-up is pending already */
    }
}

void kbfilter_destroy(void *handle)
{
    struct kbfilter *filter = handle;
    if (filter != NULL)
    {
        close_filter(filter);
    }
}
