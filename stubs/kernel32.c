/*
 * Stand-in for the two profile (INI file) functions of Windows' kernel32.dll that MSInfoManager
 * imports, for running MSLib under Mono off Windows. MSLib.dll.config maps kernel32.dll to the
 * libkernel32.so that this file builds. Strings are ANSI, as MSInfoManager declares them.
 *
 * Section and key names match case-insensitively; backslashes in a path are separators.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* The file's path with backslashes turned into '/'. */
static char *unix_path(const char *filePath)
{
    char *path = strdup(filePath);
    for (char *p = path; *p; p++)
    {
        if (*p == '\\')
        {
            *p = '/';
        }
    }
    return path;
}

/* The whole file, NUL-terminated, or an empty text when it does not exist. */
static char *read_all(const char *filePath, size_t *len)
{
    char *path = unix_path(filePath);
    FILE *f = fopen(path, "rb");
    free(path);
    char *text = NULL;
    *len = 0;
    if (f != NULL)
    {
        fseek(f, 0, SEEK_END);
        long size = ftell(f);
        fseek(f, 0, SEEK_SET);
        text = malloc(size + 1);
        *len = fread(text, 1, size, f);
        fclose(f);
    }
    else
    {
        text = malloc(1);
    }
    text[*len] = '\0';
    return text;
}

/* Compares text[from, to) without its surrounding blanks to name, ignoring case. */
static int same_name(const char *text, size_t from, size_t to, const char *name)
{
    while (from < to && isspace((unsigned char)text[from])) from++;
    while (to > from && isspace((unsigned char)text[to - 1])) to--;
    return to - from == strlen(name) && strncasecmp(text + from, name, to - from) == 0;
}

/*
 * Finds key in section. Sets lineFrom and lineTo around the key's line (without its line end),
 * valueFrom after its '=', and insertAt after the section's last non-blank line, or at the end of
 * the text when the section is missing. Returns 2 when the key is found, 1 when only the section
 * is, else 0.
 */
static int find_key(const char *text, size_t len, const char *section, const char *key,
                    size_t *lineFrom, size_t *lineTo, size_t *valueFrom, size_t *insertAt)
{
    int found = 0;
    int inSection = 0;
    *insertAt = len;
    for (size_t from = 0; from < len;)
    {
        size_t to = from;
        while (to < len && text[to] != '\n') to++;
        size_t next = to < len ? to + 1 : len;
        size_t end = (to > from && text[to - 1] == '\r') ? to - 1 : to;
        size_t first = from;
        while (first < end && isspace((unsigned char)text[first])) first++;

        if (first < end && text[first] == '[')
        {
            size_t close = first;
            while (close < end && text[close] != ']') close++;
            inSection = same_name(text, first + 1, close, section);
            if (inSection)
            {
                found = 1;
                *insertAt = next;
            }
        }
        else if (inSection && first < end)
        {
            *insertAt = next;
            const char *equal = memchr(text + first, '=', end - first);
            if (equal != NULL && same_name(text, first, equal - text, key))
            {
                *lineFrom = from;
                *lineTo = end;
                *valueFrom = equal - text + 1;
                return 2;
            }
        }
        from = next;
    }
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    size_t len, lineFrom, lineTo, valueFrom, insertAt;
    char *text = read_all(filePath, &len);
    const char *value = def != NULL ? def : "";
    size_t valueLen = strlen(value);

    if (find_key(text, len, section, key, &lineFrom, &lineTo, &valueFrom, &insertAt) == 2)
    {
        while (valueFrom < lineTo && isspace((unsigned char)text[valueFrom])) valueFrom++;
        while (lineTo > valueFrom && isspace((unsigned char)text[lineTo - 1])) lineTo--;
        value = text + valueFrom;
        valueLen = lineTo - valueFrom;
    }

    int count = 0;
    if (size > 0)
    {
        count = valueLen < (size_t)size ? (int)valueLen : size - 1;
        memcpy(retVal, value, count);
        retVal[count] = '\0';
    }
    free(text);
    return count;
}

long long WritePrivateProfileString(const char *section, const char *key, const char *val,
                                    const char *filePath)
{
    size_t len, lineFrom, lineTo, valueFrom, insertAt;
    char *text = read_all(filePath, &len);
    int found = find_key(text, len, section, key, &lineFrom, &lineTo, &valueFrom, &insertAt);

    char *path = unix_path(filePath);
    FILE *f = fopen(path, "wb");
    free(path);
    if (f == NULL)
    {
        free(text);
        return 0;
    }

    if (found == 2)
    {
        /* The key's line is replaced. */
        fwrite(text, 1, lineFrom, f);
        fprintf(f, "%s=%s", key, val);
        fwrite(text + lineTo, 1, len - lineTo, f);
    }
    else
    {
        /* The key goes after the section's last line, or a new section at the end. */
        fwrite(text, 1, insertAt, f);
        if (insertAt > 0 && text[insertAt - 1] != '\n')
        {
            fputs("\r\n", f);
        }
        if (found == 0)
        {
            fprintf(f, "[%s]\r\n", section);
        }
        fprintf(f, "%s=%s\r\n", key, val);
        fwrite(text + insertAt, 1, len - insertAt, f);
    }

    fclose(f);
    free(text);
    return 1;
}
