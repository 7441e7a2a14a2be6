/*
 * Stand-in for Windows' shlwapi.dll (libshlwapi.so): AssocQueryString for ASSOCSTR_EXECUTABLE
 * of a file extension, the one use the program makes of it, answered from the desktop's own
 * file associations (freedesktop.org): the extension's MIME type (shared MIME database globs2,
 * else /etc/mime.types), the application set as default for that type (mimeapps.list), else
 * the first application that declares the type (.desktop MimeType=), and the executable that
 * application's Exec= line starts, found on $PATH.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef int32_t HRESULT;

#define S_OK ((HRESULT)0)
#define S_FALSE ((HRESULT)1)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_POINTER ((HRESULT)0x80004003)
#define HRESULT_NO_ASSOCIATION ((HRESULT)0x80070483) /* HRESULT_FROM_WIN32(ERROR_NO_ASSOCIATION) */

#define ASSOCSTR_EXECUTABLE 2

#define MAX_DIRS 16
#define MAX_TYPES 8

struct dir_list
{
    int count;
    char path[MAX_DIRS][PATH_MAX];
};

/* $VAR (else home + home_default) followed by the entries of $LIST_VAR (else list_default),
 * each with suffix appended. */
static void xdg_dirs(struct dir_list *dirs, const char *var, const char *home_default,
                     const char *list_var, const char *list_default, const char *suffix)
{
    dirs->count = 0;
    const char *value = getenv(var);
    const char *home = getenv("HOME");
    if (value != NULL && value[0] != 0)
    {
        snprintf(dirs->path[dirs->count++], PATH_MAX, "%s%s", value, suffix);
    }
    else if (home != NULL)
    {
        snprintf(dirs->path[dirs->count++], PATH_MAX, "%s/%s%s", home, home_default, suffix);
    }

    const char *list = getenv(list_var);
    if (list == NULL || list[0] == 0)
    {
        list = list_default;
    }
    while (*list != 0 && dirs->count < MAX_DIRS)
    {
        const char *end = strchr(list, ':');
        size_t length = end != NULL ? (size_t)(end - list) : strlen(list);
        if (length > 0)
        {
            snprintf(dirs->path[dirs->count++], PATH_MAX, "%.*s%s", (int)length, list, suffix);
        }
        list += length;
        if (*list == ':')
        {
            list++;
        }
    }
}

static void trim_line(char *line)
{
    size_t length = strlen(line);
    while (length > 0 && (line[length - 1] == '\n' || line[length - 1] == '\r'
                          || line[length - 1] == ' ' || line[length - 1] == '\t'))
    {
        line[--length] = 0;
    }
}

/* MIME types of the extension (without its dot), best first; returns how many. */
static int mime_types_of(const char *extension, char types[MAX_TYPES][256])
{
    int count = 0;
    int weights[MAX_TYPES];
    char line[1024];

    struct dir_list dirs;
    xdg_dirs(&dirs, "XDG_DATA_HOME", ".local/share", "XDG_DATA_DIRS",
             "/usr/local/share:/usr/share", "/mime/globs2");
    for (int d = 0; d < dirs.count; d++)
    {
        FILE *file = fopen(dirs.path[d], "r");
        if (file == NULL)
        {
            continue;
        }
        while (fgets(line, sizeof(line), file) != NULL && count < MAX_TYPES)
        {
            /* weight:type:glob[:flags] */
            trim_line(line);
            if (line[0] == '#')
            {
                continue;
            }
            char *type = strchr(line, ':');
            char *glob = type != NULL ? strchr(type + 1, ':') : NULL;
            if (glob == NULL)
            {
                continue;
            }
            *type++ = 0;
            *glob++ = 0;
            char *flags = strchr(glob, ':');
            if (flags != NULL)
            {
                *flags = 0;
            }
            if (glob[0] != '*' || glob[1] != '.' || strcasecmp(glob + 2, extension) != 0)
            {
                continue;
            }
            int weight = atoi(line);
            int at = count;
            while (at > 0 && weights[at - 1] < weight)
            {
                at--;
            }
            memmove(&types[at + 1], &types[at], sizeof(types[0]) * (size_t)(count - at));
            memmove(&weights[at + 1], &weights[at], sizeof(weights[0]) * (size_t)(count - at));
            snprintf(types[at], sizeof(types[at]), "%s", type);
            weights[at] = weight;
            count++;
        }
        fclose(file);
        if (count > 0)
        {
            return count;
        }
    }

    FILE *file = fopen("/etc/mime.types", "r");
    if (file != NULL)
    {
        while (fgets(line, sizeof(line), file) != NULL && count < MAX_TYPES)
        {
            /* type ext ext ... */
            trim_line(line);
            if (line[0] == '#' || line[0] == 0)
            {
                continue;
            }
            char *saveptr = NULL;
            char *type = strtok_r(line, " \t", &saveptr);
            char *token;
            while ((token = strtok_r(NULL, " \t", &saveptr)) != NULL)
            {
                if (strcasecmp(token, extension) == 0)
                {
                    snprintf(types[count++], sizeof(types[0]), "%s", type);
                    break;
                }
            }
        }
        fclose(file);
    }
    return count;
}

/* The executable that the desktop file's Exec= line starts, as a path; FALSE when none. */
static int executable_of_desktop_file(const char *desktop_path, char *out, size_t out_size)
{
    FILE *file = fopen(desktop_path, "r");
    if (file == NULL)
    {
        return 0;
    }
    char line[4096];
    char program[PATH_MAX] = "";
    int in_entry = 0;
    while (fgets(line, sizeof(line), file) != NULL)
    {
        trim_line(line);
        if (line[0] == '[')
        {
            in_entry = strcmp(line, "[Desktop Entry]") == 0;
            continue;
        }
        if (!in_entry || strncmp(line, "Exec=", 5) != 0)
        {
            continue;
        }
        const char *s = line + 5;
        size_t n = 0;
        if (*s == '"')
        {
            s++;
            while (*s != 0 && *s != '"' && n + 1 < sizeof(program))
            {
                if (*s == '\\' && s[1] != 0)
                {
                    s++;
                }
                program[n++] = *s++;
            }
        }
        else
        {
            while (*s != 0 && !isspace((unsigned char)*s) && n + 1 < sizeof(program))
            {
                program[n++] = *s++;
            }
        }
        program[n] = 0;
        break;
    }
    fclose(file);

    if (program[0] == 0)
    {
        return 0;
    }
    if (strchr(program, '/') != NULL)
    {
        if (access(program, X_OK) != 0)
        {
            return 0;
        }
        snprintf(out, out_size, "%s", program);
        return 1;
    }
    const char *path = getenv("PATH");
    if (path == NULL)
    {
        path = "/usr/local/bin:/usr/bin:/bin";
    }
    while (*path != 0)
    {
        const char *end = strchr(path, ':');
        size_t length = end != NULL ? (size_t)(end - path) : strlen(path);
        char candidate[PATH_MAX];
        snprintf(candidate, sizeof(candidate), "%.*s/%s", (int)length, path, program);
        if (length > 0 && access(candidate, X_OK) == 0)
        {
            snprintf(out, out_size, "%s", candidate);
            return 1;
        }
        path += length;
        if (*path == ':')
        {
            path++;
        }
    }
    return 0;
}

/* Executable of the desktop file with this id, looked up in the applications directories. */
static int executable_of_desktop_id(const struct dir_list *apps, const char *id, char *out,
                                    size_t out_size)
{
    for (int d = 0; d < apps->count; d++)
    {
        char path[PATH_MAX * 2];
        snprintf(path, sizeof(path), "%s/%s", apps->path[d], id);
        if (access(path, R_OK) == 0)
        {
            return executable_of_desktop_file(path, out, out_size);
        }
    }
    return 0;
}

/* The type's default application from the mimeapps.list files, in their order of precedence. */
static int default_application(const struct dir_list *apps, const char *type, char *out,
                               size_t out_size)
{
    struct dir_list config;
    struct dir_list data;
    xdg_dirs(&config, "XDG_CONFIG_HOME", ".config", "XDG_CONFIG_DIRS", "/etc/xdg",
             "/mimeapps.list");
    xdg_dirs(&data, "XDG_DATA_HOME", ".local/share", "XDG_DATA_DIRS",
             "/usr/local/share:/usr/share", "/applications/mimeapps.list");
    const struct dir_list *lists[] = { &config, &data };
    char line[4096];
    size_t type_length = strlen(type);

    for (int l = 0; l < 2; l++)
    {
        for (int d = 0; d < lists[l]->count; d++)
        {
            FILE *file = fopen(lists[l]->path[d], "r");
            if (file == NULL)
            {
                continue;
            }
            int in_defaults = 0;
            int found = 0;
            while (!found && fgets(line, sizeof(line), file) != NULL)
            {
                trim_line(line);
                if (line[0] == '[')
                {
                    in_defaults = strcmp(line, "[Default Applications]") == 0;
                    continue;
                }
                if (!in_defaults || strncmp(line, type, type_length) != 0
                    || line[type_length] != '=')
                {
                    continue;
                }
                char *saveptr = NULL;
                for (char *id = strtok_r(line + type_length + 1, ";", &saveptr);
                     id != NULL && !found; id = strtok_r(NULL, ";", &saveptr))
                {
                    found = executable_of_desktop_id(apps, id, out, out_size);
                }
            }
            fclose(file);
            if (found)
            {
                return 1;
            }
        }
    }
    return 0;
}

static int compare_names(const struct dirent **a, const struct dirent **b)
{
    return strcmp((*a)->d_name, (*b)->d_name);
}

/* First application (by directory precedence, then name) whose MimeType= lists the type. */
static int declaring_application(const struct dir_list *apps, const char *type, char *out,
                                 size_t out_size)
{
    char line[4096];
    for (int d = 0; d < apps->count; d++)
    {
        struct dirent **names = NULL;
        int count = scandir(apps->path[d], &names, NULL, compare_names);
        int found = 0;
        for (int i = 0; i < count; i++)
        {
            const char *name = names[i]->d_name;
            size_t length = strlen(name);
            if (!found && length > 8 && strcmp(name + length - 8, ".desktop") == 0)
            {
                char path[PATH_MAX * 2];
                snprintf(path, sizeof(path), "%s/%s", apps->path[d], name);
                FILE *file = fopen(path, "r");
                int declares = 0;
                while (file != NULL && !declares && fgets(line, sizeof(line), file) != NULL)
                {
                    trim_line(line);
                    if (strncmp(line, "MimeType=", 9) != 0)
                    {
                        continue;
                    }
                    char *saveptr = NULL;
                    for (char *t = strtok_r(line + 9, ";", &saveptr); t != NULL && !declares;
                         t = strtok_r(NULL, ";", &saveptr))
                    {
                        declares = strcmp(t, type) == 0;
                    }
                }
                if (file != NULL)
                {
                    fclose(file);
                }
                if (declares)
                {
                    found = executable_of_desktop_file(path, out, out_size);
                }
            }
            free(names[i]);
        }
        free(names);
        if (found)
        {
            return 1;
        }
    }
    return 0;
}

static int utf16_to_utf8(const WCHAR *text, char *out, size_t out_size)
{
    size_t n = 0;
    for (; *text != 0; text++)
    {
        uint32_t c = *text;
        if (c >= 0xD800 && c <= 0xDBFF && text[1] >= 0xDC00 && text[1] <= 0xDFFF)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (text[1] - 0xDC00);
            text++;
        }
        char bytes[4];
        size_t count;
        if (c < 0x80)
        {
            bytes[0] = (char)c;
            count = 1;
        }
        else if (c < 0x800)
        {
            bytes[0] = (char)(0xC0 | (c >> 6));
            bytes[1] = (char)(0x80 | (c & 0x3F));
            count = 2;
        }
        else if (c < 0x10000)
        {
            bytes[0] = (char)(0xE0 | (c >> 12));
            bytes[1] = (char)(0x80 | ((c >> 6) & 0x3F));
            bytes[2] = (char)(0x80 | (c & 0x3F));
            count = 3;
        }
        else
        {
            bytes[0] = (char)(0xF0 | (c >> 18));
            bytes[1] = (char)(0x80 | ((c >> 12) & 0x3F));
            bytes[2] = (char)(0x80 | ((c >> 6) & 0x3F));
            bytes[3] = (char)(0x80 | (c & 0x3F));
            count = 4;
        }
        if (n + count + 1 > out_size)
        {
            return 0;
        }
        memcpy(out + n, bytes, count);
        n += count;
    }
    out[n] = 0;
    return 1;
}

/*
 * ASSOCSTR_EXECUTABLE of an extension (".ppt"). With pszOut NULL only the needed size
 * (characters, with the terminating 0) is returned in *pcchOut (S_FALSE); with a buffer too
 * small, E_POINTER and the needed size. No association: *pcchOut is left as it was.
 */
HRESULT AssocQueryString(uint32_t flags, int32_t str, const WCHAR *pszAssoc,
                         const WCHAR *pszExtra, WCHAR *pszOut, uint32_t *pcchOut)
{
    (void)flags;
    (void)pszExtra;
    if (str != ASSOCSTR_EXECUTABLE)
    {
        return E_NOTIMPL;
    }
    if (pszAssoc == NULL || pcchOut == NULL)
    {
        return E_POINTER;
    }
    char assoc[PATH_MAX];
    if (!utf16_to_utf8(pszAssoc, assoc, sizeof(assoc)) || assoc[0] != '.' || assoc[1] == 0)
    {
        return HRESULT_NO_ASSOCIATION;
    }

    char types[MAX_TYPES][256];
    int type_count = mime_types_of(assoc + 1, types);
    struct dir_list apps;
    xdg_dirs(&apps, "XDG_DATA_HOME", ".local/share", "XDG_DATA_DIRS",
             "/usr/local/share:/usr/share", "/applications");

    char executable[PATH_MAX] = "";
    int found = 0;
    for (int t = 0; t < type_count && !found; t++)
    {
        found = default_application(&apps, types[t], executable, sizeof(executable));
    }
    for (int t = 0; t < type_count && !found; t++)
    {
        found = declaring_application(&apps, types[t], executable, sizeof(executable));
    }
    if (!found)
    {
        return HRESULT_NO_ASSOCIATION;
    }

    /* The path as UTF-16 (ASCII and UTF-8 paths alike). */
    WCHAR wide[PATH_MAX];
    uint32_t length = 0;
    for (const unsigned char *s = (const unsigned char *)executable; *s != 0 && length < PATH_MAX - 2;)
    {
        uint32_t c = *s++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= extra == 3 ? 0x07 : extra == 2 ? 0x0F : extra == 1 ? 0x1F : 0x7F;
        for (int i = 0; i < extra && (*s & 0xC0) == 0x80; i++)
        {
            c = (c << 6) | (*s++ & 0x3F);
        }
        if (c >= 0x10000)
        {
            c -= 0x10000;
            wide[length++] = (WCHAR)(0xD800 | (c >> 10));
            wide[length++] = (WCHAR)(0xDC00 | (c & 0x3FF));
        }
        else
        {
            wide[length++] = (WCHAR)c;
        }
    }

    uint32_t needed = length + 1;
    if (pszOut == NULL)
    {
        *pcchOut = needed;
        return S_FALSE;
    }
    if (*pcchOut < needed)
    {
        *pcchOut = needed;
        return E_POINTER;
    }
    memcpy(pszOut, wide, sizeof(WCHAR) * length);
    pszOut[length] = 0;
    *pcchOut = needed;
    return S_OK;
}
