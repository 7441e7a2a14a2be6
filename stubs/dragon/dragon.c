/*
 * Stand-in for Dragon.dll (libDragon.so), the bridge to the speech recognizer, with the entry
 * points that the program calls through DragonDll. The recognizer itself is simulated: its
 * microphone (off, on, asleep), mute, playback and recognition mode change with the commands
 * sent to it, and it reports back the way MainForm reads it:
 *
 *  - LED: whenever "listening" (microphone on and not muted) changes, the callback given to
 *    DragonInitialize is called with callback type 2 and value 1 (on) or 0 (off), read back
 *    through DragonGetCallbackType / DragonGetCallbackValue.
 *  - Log: a log entry is reported through the callback with type 5, its text read back through
 *    DragonGetLogTitle / DragonGetLogDescription.
 *  - Notifications: WM_DNS_NOTIFY (the message given to DragonSetNotifyWnd) is posted to the
 *    notify window with wParam 1 uttered, 2 LED, 3 mute, 4 user command failed (its name read
 *    back through DragonGetExecuteCommand).
 *
 * Messages are posted the way Mono's X11 driver posts its own: a ClientMessage of type
 * _SWF_PostMessageAtom with data {hwnd, msg, wParam, lParam}, sent to the window (a window
 * handle is an X window id under Mono).
 *
 * Settings (environment):
 *   DRAGON_STUB_LOG            file that gets one line per call and per report
 *                              (default $TMPDIR/dragon-stub.log, else /tmp/dragon-stub.log)
 *   DRAGON_STUB_PROCESS        name of the recognizer's process, given by DragonGetProcessName;
 *                              the recognizer counts as connected while a process of that name
 *                              runs (default empty: not running)
 *   DRAGON_STUB_USER_COMMANDS  user commands the recognizer knows, separated by ';'; any other
 *                              fails (notify 4). Unset: every user command is known.
 *   DRAGON_STUB_CONTROL        file the recognizer watches for events from outside, one per
 *                              line appended to it:
 *                                uttered <n>          notify 1 with lParam n
 *                                led on|off           notify 2
 *                                mute on|off          notify 3
 *                                log <title>|<text>   log entry (callback 5 at the next
 *                                                     DragonOnTimer of the timer id, which is
 *                                                     posted as WM_TIMER to the timer window)
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <dirent.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef int32_t BOOL; /* Windows BOOL, as Mono marshals bool by default */
typedef uint16_t WCHAR;
typedef void (*CallbackProc)(void);

#define TRUE 1
#define FALSE 0

#define WM_TIMER 0x0113

#define NOTIFY_UTTERED 1
#define NOTIFY_LEDCONTROL 2
#define NOTIFY_MUTE 3
#define NOTIFY_FAILEDUSERCOMMAND 4

#define CALLBACK_LEDCONTROL 2
#define CALLBACK_LOGINFO 5

#define TEXT_MAX 1024

enum mic_state
{
    MIC_OFF,
    MIC_ON,
    MIC_SLEEP
};

static const char *mic_names[] = { "off", "on", "sleep" };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* What the program gave us */
static CallbackProc callback;
static intptr_t timer_hwnd;
static uint32_t timer_id;
static uint32_t uttered_check_timer_id;
static intptr_t init_timer_hwnd;
static uint32_t init_timer_id;
static intptr_t notify_hwnd;
static uint32_t notify_msg;

/* The recognizer */
static int initialized;
static enum mic_state mic = MIC_OFF;
static int muted;
static int listening;
static int playing;
static const char *mode = "normal";

/* Answers read back by the program */
static int32_t callback_type;
static int32_t callback_value;
static WCHAR execute_command[TEXT_MAX];
static WCHAR log_title[TEXT_MAX];
static WCHAR log_description[TEXT_MAX];
static WCHAR process_name[TEXT_MAX];

/* Log entries from the control file, reported at the next DragonOnTimer */
struct log_entry
{
    struct log_entry *next;
    char title[TEXT_MAX];
    char description[TEXT_MAX];
};
static struct log_entry *pending_logs;

static pthread_t control_thread;
static int control_running;
static volatile int control_stop;

/* --- helpers ---------------------------------------------------------------------------- */

static void record(const char *format, ...)
{
    char path[4096];
    const char *file = getenv("DRAGON_STUB_LOG");
    if (file == NULL || file[0] == '\0')
    {
        const char *tmp = getenv("TMPDIR");
        snprintf(path, sizeof(path), "%s/dragon-stub.log", (tmp != NULL && tmp[0] != '\0') ? tmp : "/tmp");
        file = path;
    }
    FILE *fp = fopen(file, "a");
    if (fp == NULL)
    {
        return;
    }
    va_list args;
    va_start(args, format);
    vfprintf(fp, format, args);
    va_end(args);
    fputc('\n', fp);
    fclose(fp);
}

/* UTF-8 to NUL-terminated UTF-16 (invalid bytes become U+FFFD) */
static void utf8_to_utf16(const char *in, WCHAR *out, size_t size)
{
    size_t n = 0;
    const unsigned char *s = (const unsigned char *)in;
    while (*s != '\0' && n + 2 < size)
    {
        uint32_t cp;
        int extra;
        if (*s < 0x80) { cp = *s; extra = 0; }
        else if ((*s & 0xe0) == 0xc0) { cp = *s & 0x1f; extra = 1; }
        else if ((*s & 0xf0) == 0xe0) { cp = *s & 0x0f; extra = 2; }
        else if ((*s & 0xf8) == 0xf0) { cp = *s & 0x07; extra = 3; }
        else { cp = 0xfffd; extra = 0; }
        s++;
        for (int i = 0; i < extra; i++)
        {
            if ((*s & 0xc0) != 0x80)
            {
                cp = 0xfffd;
                break;
            }
            cp = (cp << 6) | (*s & 0x3f);
            s++;
        }
        if (cp >= 0x10000)
        {
            cp -= 0x10000;
            out[n++] = (WCHAR)(0xd800 | (cp >> 10));
            out[n++] = (WCHAR)(0xdc00 | (cp & 0x3ff));
        }
        else
        {
            out[n++] = (WCHAR)cp;
        }
    }
    out[n] = 0;
}

/* NUL-terminated UTF-16 to UTF-8 */
static void utf16_to_utf8(const WCHAR *in, char *out, size_t size)
{
    size_t n = 0;
    for (; in != NULL && *in != 0; in++)
    {
        uint32_t cp = *in;
        if (cp >= 0xd800 && cp < 0xdc00 && in[1] >= 0xdc00 && in[1] < 0xe000)
        {
            cp = 0x10000 + ((cp - 0xd800) << 10) + (in[1] - 0xdc00);
            in++;
        }
        char buf[4];
        int len;
        if (cp < 0x80) { buf[0] = (char)cp; len = 1; }
        else if (cp < 0x800) { buf[0] = (char)(0xc0 | (cp >> 6)); buf[1] = (char)(0x80 | (cp & 0x3f)); len = 2; }
        else if (cp < 0x10000) { buf[0] = (char)(0xe0 | (cp >> 12)); buf[1] = (char)(0x80 | ((cp >> 6) & 0x3f)); buf[2] = (char)(0x80 | (cp & 0x3f)); len = 3; }
        else { buf[0] = (char)(0xf0 | (cp >> 18)); buf[1] = (char)(0x80 | ((cp >> 12) & 0x3f)); buf[2] = (char)(0x80 | ((cp >> 6) & 0x3f)); buf[3] = (char)(0x80 | (cp & 0x3f)); len = 4; }
        if (n + len + 1 > size)
        {
            break;
        }
        memcpy(out + n, buf, len);
        n += len;
    }
    out[n] = '\0';
}

static const char *setting(const char *name)
{
    const char *value = getenv(name);
    return value != NULL ? value : "";
}

/* Posts a message to a window of the program (see the top of this file). */
static int post_message(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    if (hwnd == 0)
    {
        record("post skipped (no window) msg=%u wParam=%ld lParam=%ld", msg, (long)wparam, (long)lparam);
        return FALSE;
    }
    Display *dpy = XOpenDisplay(NULL);
    if (dpy == NULL)
    {
        record("post failed (no display) msg=%u wParam=%ld lParam=%ld", msg, (long)wparam, (long)lparam);
        return FALSE;
    }
    XEvent event;
    memset(&event, 0, sizeof(event));
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hwnd;
    event.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)hwnd;
    event.xclient.data.l[1] = (long)msg;
    event.xclient.data.l[2] = (long)wparam;
    event.xclient.data.l[3] = (long)lparam;
    Status sent = XSendEvent(dpy, (Window)hwnd, False, NoEventMask, &event);
    XSync(dpy, False);
    XCloseDisplay(dpy);
    record("posted hwnd=0x%lx msg=%u wParam=%ld lParam=%ld", (unsigned long)hwnd, msg, (long)wparam, (long)lparam);
    return sent != 0;
}

static void post_notify(int32_t wparam, int32_t lparam)
{
    pthread_mutex_lock(&lock);
    intptr_t hwnd = notify_hwnd;
    uint32_t msg = notify_msg;
    pthread_mutex_unlock(&lock);
    post_message(hwnd, msg, wparam, lparam);
}

/* Hands a report to the program: it calls back into DragonGetCallbackType/Value. */
static void report(int32_t type, int32_t value)
{
    CallbackProc cb;
    pthread_mutex_lock(&lock);
    callback_type = type;
    callback_value = value;
    cb = callback;
    pthread_mutex_unlock(&lock);
    record("callback type=%d value=%d%s", type, value, cb != NULL ? "" : " (no callback)");
    if (cb != NULL)
    {
        cb();
    }
}

/* The LED follows whether the recognizer listens: microphone on and not muted. */
static void update_listening(void)
{
    int now = (mic == MIC_ON && !muted);
    if (now != listening)
    {
        listening = now;
        report(CALLBACK_LEDCONTROL, now ? 1 : 0);
    }
}

static void set_mic(const char *call, enum mic_state state)
{
    mic = state;
    record("%s mic=%s", call, mic_names[mic]);
    update_listening();
}

/* Whether a process of the configured name runs (name as in /proc/<pid>/comm or argv[0]). */
static int recognizer_running(void)
{
    const char *name = setting("DRAGON_STUB_PROCESS");
    if (name[0] == '\0')
    {
        return FALSE;
    }
    DIR *dir = opendir("/proc");
    if (dir == NULL)
    {
        return FALSE;
    }
    int found = FALSE;
    struct dirent *entry;
    while (!found && (entry = readdir(dir)) != NULL)
    {
        if (entry->d_name[0] < '0' || entry->d_name[0] > '9')
        {
            continue;
        }
        char path[300];
        char buf[4096];
        snprintf(path, sizeof(path), "/proc/%s/comm", entry->d_name);
        FILE *fp = fopen(path, "r");
        if (fp != NULL)
        {
            if (fgets(buf, sizeof(buf), fp) != NULL)
            {
                buf[strcspn(buf, "\n")] = '\0';
                if (strcmp(buf, name) == 0)
                {
                    found = TRUE;
                }
            }
            fclose(fp);
        }
        snprintf(path, sizeof(path), "/proc/%s/cmdline", entry->d_name);
        fp = fopen(path, "r");
        if (!found && fp != NULL)
        {
            size_t len = fread(buf, 1, sizeof(buf) - 1, fp);
            buf[len] = '\0';
            const char *base = strrchr(buf, '/');
            base = (base != NULL) ? base + 1 : buf;
            if (len > 0 && strcmp(base, name) == 0)
            {
                found = TRUE;
            }
        }
        if (fp != NULL)
        {
            fclose(fp);
        }
    }
    closedir(dir);
    return found;
}

static int is_known_user_command(const char *command)
{
    const char *list = getenv("DRAGON_STUB_USER_COMMANDS");
    if (list == NULL)
    {
        return TRUE;
    }
    size_t len = strlen(command);
    const char *p = list;
    while (*p != '\0')
    {
        const char *end = strchr(p, ';');
        size_t item = (end != NULL) ? (size_t)(end - p) : strlen(p);
        if (item == len && strncmp(p, command, len) == 0)
        {
            return TRUE;
        }
        if (end == NULL)
        {
            break;
        }
        p = end + 1;
    }
    return FALSE;
}

/* --- control file ------------------------------------------------------------------------- */

static void control_line(char *line)
{
    line[strcspn(line, "\r\n")] = '\0';
    record("control %s", line);
    char *arg = strchr(line, ' ');
    if (arg != NULL)
    {
        *arg++ = '\0';
    }
    else
    {
        arg = line + strlen(line);
    }

    if (strcmp(line, "uttered") == 0)
    {
        post_notify(NOTIFY_UTTERED, atoi(arg));
    }
    else if (strcmp(line, "led") == 0)
    {
        post_notify(NOTIFY_LEDCONTROL, strcmp(arg, "on") == 0 ? 1 : 0);
    }
    else if (strcmp(line, "mute") == 0)
    {
        post_notify(NOTIFY_MUTE, strcmp(arg, "on") == 0 ? 1 : 0);
    }
    else if (strcmp(line, "log") == 0)
    {
        struct log_entry *entry = calloc(1, sizeof(*entry));
        if (entry == NULL)
        {
            return;
        }
        char *bar = strchr(arg, '|');
        if (bar != NULL)
        {
            *bar++ = '\0';
            snprintf(entry->description, sizeof(entry->description), "%s", bar);
        }
        snprintf(entry->title, sizeof(entry->title), "%s", arg);
        pthread_mutex_lock(&lock);
        struct log_entry **tail = &pending_logs;
        while (*tail != NULL)
        {
            tail = &(*tail)->next;
        }
        *tail = entry;
        intptr_t hwnd = timer_hwnd;
        uint32_t id = timer_id;
        pthread_mutex_unlock(&lock);
        post_message(hwnd, WM_TIMER, id, 0);
    }
}

/* Reads the lines appended to the control file, every 100 ms. */
static void *control_main(void *unused)
{
    (void)unused;
    const char *path = setting("DRAGON_STUB_CONTROL");
    long offset = 0;
    struct stat st;
    if (stat(path, &st) == 0)
    {
        /* only what is appended after the start counts */
        offset = (long)st.st_size;
    }
    char pending[TEXT_MAX * 2];
    size_t pending_len = 0;

    while (!control_stop)
    {
        FILE *fp = fopen(path, "r");
        if (fp != NULL)
        {
            if (fseek(fp, 0, SEEK_END) == 0 && ftell(fp) < offset)
            {
                /* the file was truncated: start over */
                offset = 0;
                pending_len = 0;
            }
            fseek(fp, offset, SEEK_SET);
            int c;
            while ((c = fgetc(fp)) != EOF)
            {
                offset++;
                if (c == '\n')
                {
                    pending[pending_len] = '\0';
                    control_line(pending);
                    pending_len = 0;
                }
                else if (pending_len + 1 < sizeof(pending))
                {
                    pending[pending_len++] = (char)c;
                }
            }
            fclose(fp);
        }
        usleep(100 * 1000);
    }
    return NULL;
}

/* --- entry points ------------------------------------------------------------------------- */

int64_t DragonInitialize(CallbackProc callbackProc)
{
    pthread_mutex_lock(&lock);
    callback = callbackProc;
    initialized = TRUE;
    pthread_mutex_unlock(&lock);
    record("DragonInitialize callback=%s recognizer=%s", callbackProc != NULL ? "set" : "none",
           recognizer_running() ? "running" : "not running");

    if (!control_running && setting("DRAGON_STUB_CONTROL")[0] != '\0')
    {
        control_stop = 0;
        if (pthread_create(&control_thread, NULL, control_main, NULL) == 0)
        {
            control_running = TRUE;
        }
    }
    return 0;
}

void DragonTerminate(void)
{
    record("DragonTerminate");
    if (control_running)
    {
        control_stop = 1;
        pthread_join(control_thread, NULL);
        control_running = FALSE;
    }
    pthread_mutex_lock(&lock);
    callback = NULL;
    initialized = FALSE;
    while (pending_logs != NULL)
    {
        struct log_entry *next = pending_logs->next;
        free(pending_logs);
        pending_logs = next;
    }
    pthread_mutex_unlock(&lock);
}

/* Returned as one byte ([return: MarshalAs(UnmanagedType.U1)]). */
uint8_t DragonIsConnected(void)
{
    int connected = initialized && recognizer_running();
    record("DragonIsConnected %d", connected);
    return connected ? 1 : 0;
}

void DragonSetInitTimerWnd(intptr_t hWnd, uint32_t uInitTimerId)
{
    pthread_mutex_lock(&lock);
    init_timer_hwnd = hWnd;
    init_timer_id = uInitTimerId;
    pthread_mutex_unlock(&lock);
    record("DragonSetInitTimerWnd hwnd=0x%lx timer=%u", (unsigned long)hWnd, uInitTimerId);
}

void DragonSetTimerWnd(intptr_t hWnd, uint32_t uTimerId, uint32_t uUtteredCheckTimerId)
{
    pthread_mutex_lock(&lock);
    timer_hwnd = hWnd;
    timer_id = uTimerId;
    uttered_check_timer_id = uUtteredCheckTimerId;
    pthread_mutex_unlock(&lock);
    record("DragonSetTimerWnd hwnd=0x%lx timer=%u utteredCheckTimer=%u", (unsigned long)hWnd, uTimerId,
           uUtteredCheckTimerId);
}

void DragonSetNotifyWnd(intptr_t hWnd, uint32_t notifyMsg)
{
    pthread_mutex_lock(&lock);
    notify_hwnd = hWnd;
    notify_msg = notifyMsg;
    pthread_mutex_unlock(&lock);
    record("DragonSetNotifyWnd hwnd=0x%lx msg=%u", (unsigned long)hWnd, notifyMsg);
}

/* A timer of ours reports the log entries that came in since the last one. */
BOOL DragonOnTimer(uint32_t nIDEvent)
{
    pthread_mutex_lock(&lock);
    int ours = (nIDEvent == timer_id || nIDEvent == uttered_check_timer_id || nIDEvent == init_timer_id);
    int main_timer = (nIDEvent == timer_id);
    pthread_mutex_unlock(&lock);
    record("DragonOnTimer id=%u%s", nIDEvent, ours ? "" : " (not ours)");

    while (main_timer)
    {
        pthread_mutex_lock(&lock);
        struct log_entry *entry = pending_logs;
        if (entry != NULL)
        {
            pending_logs = entry->next;
            utf8_to_utf16(entry->title, log_title, TEXT_MAX);
            utf8_to_utf16(entry->description, log_description, TEXT_MAX);
        }
        pthread_mutex_unlock(&lock);
        if (entry == NULL)
        {
            break;
        }
        record("log title=\"%s\" description=\"%s\"", entry->title, entry->description);
        free(entry);
        report(CALLBACK_LOGINFO, 0);
    }
    return ours ? TRUE : FALSE;
}

void DragonOnDNSNotify(uint32_t wParam, uint32_t lParam)
{
    record("DragonOnDNSNotify wParam=%u lParam=%u", wParam, lParam);
}

int32_t DragonGetCallbackType(void)
{
    pthread_mutex_lock(&lock);
    int32_t type = callback_type;
    pthread_mutex_unlock(&lock);
    return type;
}

int32_t DragonGetCallbackValue(void)
{
    pthread_mutex_lock(&lock);
    int32_t value = callback_value;
    pthread_mutex_unlock(&lock);
    return value;
}

const WCHAR *DragonGetExecuteCommand(void)
{
    return execute_command;
}

const WCHAR *DragonGetLogTitle(void)
{
    return log_title;
}

const WCHAR *DragonGetLogDescription(void)
{
    return log_description;
}

const WCHAR *DragonGetProcessName(void)
{
    utf8_to_utf16(setting("DRAGON_STUB_PROCESS"), process_name, TEXT_MAX);
    return process_name;
}

/* Mute silences the microphone without switching it off; the LED follows. */
BOOL DragonMuteControl(BOOL muteOn)
{
    muted = muteOn ? TRUE : FALSE;
    record("DragonMuteControl %d", muted);
    update_listening();
    return TRUE;
}

/* Microphone */

int64_t DragonMicrophoneOn(void)
{
    set_mic("DragonMicrophoneOn", MIC_ON);
    return 0;
}

int64_t DragonMicOnOff(void)
{
    set_mic("DragonMicOnOff", mic == MIC_ON ? MIC_OFF : MIC_ON);
    return 0;
}

int64_t DragonMicrophoneOffAndStop(void)
{
    playing = FALSE;
    set_mic("DragonMicrophoneOffAndStop", MIC_OFF);
    return 0;
}

int64_t DragonMicrophoneSleeping(void)
{
    set_mic("DragonMicrophoneSleeping", MIC_SLEEP);
    return 0;
}

int64_t DragonMicSleepOn(void)
{
    set_mic("DragonMicSleepOn", MIC_SLEEP);
    return 0;
}

/* Windows and dialogs of the recognizer */

#define RECORDED_COMMAND(name) \
    int64_t name(void) \
    { \
        record(#name); \
        return 0; \
    }

RECORDED_COMMAND(DragonShowDragonBarMenu)
RECORDED_COMMAND(DragonShowDictationBox)
RECORDED_COMMAND(DragonCreateNewCommand)
RECORDED_COMMAND(DragonCorrectionMenu)
RECORDED_COMMAND(DragonCapitalizeThat)
RECORDED_COMMAND(DragonCompoundWords)
RECORDED_COMMAND(DragonNewWord)
RECORDED_COMMAND(DragonTrainWord)
RECORDED_COMMAND(DragonTranscribeRec)
RECORDED_COMMAND(DragonTransferText)

/* Navigation */

RECORDED_COMMAND(DragonMoveCurosrForward)
RECORDED_COMMAND(DragonMoveCursorBackward)
RECORDED_COMMAND(DragonSelectWordForward)
RECORDED_COMMAND(DragonSelectWordBackward)
RECORDED_COMMAND(DragonPressOk)
RECORDED_COMMAND(DragonPressCancel)
RECORDED_COMMAND(DragonTabForward)
RECORDED_COMMAND(DragonPreviousField)
RECORDED_COMMAND(DragonNextField)
RECORDED_COMMAND(DragonClearFieldDelimiters)

/* Recognition mode */

static int64_t set_mode(const char *call, const char *name)
{
    mode = name;
    record("%s mode=%s", call, mode);
    return 0;
}

int64_t DragonNormalMode(void) { return set_mode("DragonNormalMode", "normal"); }
int64_t DragonDictationMode(void) { return set_mode("DragonDictationMode", "dictation"); }
int64_t DragonCommandMode(void) { return set_mode("DragonCommandMode", "command"); }
int64_t DragonNumbersMode(void) { return set_mode("DragonNumbersMode", "numbers"); }
int64_t DragonSpellMode(void) { return set_mode("DragonSpellMode", "spell"); }
int64_t DragonHiddenMode(void) { return set_mode("DragonHiddenMode", "hidden"); }

/* Playback */

static int64_t set_playing(const char *call, int on)
{
    playing = on;
    record("%s playing=%d", call, playing);
    return 0;
}

int64_t DragonPlayFromCursor(void) { return set_playing("DragonPlayFromCursor", TRUE); }
int64_t DragonPlaybackToggle(void) { return set_playing("DragonPlaybackToggle", !playing); }
int64_t DragonFastPlayback(void) { return set_playing("DragonFastPlayback", TRUE); }
int64_t DragonRewind(void) { return set_playing("DragonRewind", TRUE); }

/* User command (UTF-16, CharSet.Unicode). One the recognizer does not know is reported
 * back with notify 4. */
int64_t DragonUserCommands(const WCHAR *strCmd)
{
    char command[TEXT_MAX * 3];
    utf16_to_utf8(strCmd, command, sizeof(command));
    int known = is_known_user_command(command);
    record("DragonUserCommands \"%s\"%s", command, known ? "" : " (unknown)");
    if (!known)
    {
        pthread_mutex_lock(&lock);
        utf8_to_utf16(command, execute_command, TEXT_MAX);
        pthread_mutex_unlock(&lock);
        post_notify(NOTIFY_FAILEDUSERCOMMAND, 0);
        return 1;
    }
    return 0;
}
