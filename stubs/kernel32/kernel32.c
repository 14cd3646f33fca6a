/*
 * Stand-in for the two Windows kernel32 profile calls that SaveDataManager imports:
 * GetPrivateProfileStringW and WritePrivateProfileStringW. Windows supplies them; Mono does not.
 * Built as libkernel32.so beside AlmeRio.exe, which App.config's dllmap points kernel32.dll at.
 *
 * Strings arrive as UTF-16 (CharSet.Unicode). The file is INI-style: "[Section]" lines, then
 * "Key=Value" lines, kept as UTF-8 on disk. Section and key names match without regard to case.
 * A backslash in the path is a separator, as on Windows.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar16;

/* UTF-16 to a new UTF-8 string. */
static char *to_utf8(const wchar16 *s)
{
    size_t n = 0, i = 0;
    while (s[n])
        n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) {
            *p++ = (char)c;
        } else if (c < 0x800) {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return out;
}

/* UTF-8 (len bytes) into at most max UTF-16 units of out; returns the units written. */
static int from_utf8(const char *s, size_t len, wchar16 *out, int max)
{
    const unsigned char *u = (const unsigned char *)s;
    size_t i = 0;
    int n = 0;
    while (i < len && n < max) {
        uint32_t c = u[i];
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= extra ? (0x3F >> extra) : 0x7F;
        for (i++; extra-- > 0 && i < len; i++)
            c = (c << 6) | (u[i] & 0x3F);
        if (c >= 0x10000) {
            if (n + 2 > max)
                break;
            c -= 0x10000;
            out[n++] = (wchar16)(0xD800 + (c >> 10));
            out[n++] = (wchar16)(0xDC00 + (c & 0x3FF));
        } else {
            out[n++] = (wchar16)c;
        }
    }
    return n;
}

static char *file_path(const wchar16 *name)
{
    char *path = to_utf8(name), *p;
    for (p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    return path;
}

/* The whole file as a string, or NULL when it cannot be read. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(size + 1);
    size = (long)fread(text, 1, size, f);
    text[size] = 0;
    fclose(f);
    return text;
}

/* Bounds of s[begin, end) with spaces, tabs and a trailing CR left out. */
static void trim(const char *s, size_t *begin, size_t *end)
{
    while (*begin < *end && (s[*begin] == ' ' || s[*begin] == '\t'))
        (*begin)++;
    while (*end > *begin && (s[*end - 1] == ' ' || s[*end - 1] == '\t' || s[*end - 1] == '\r'))
        (*end)--;
}

static int same_name(const char *s, size_t begin, size_t end, const char *name)
{
    return strlen(name) == end - begin && strncasecmp(s + begin, name, end - begin) == 0;
}

/*
 * Finds the key in the section. On return: *section_end is the offset just past the section's
 * last non-blank line (or -1 when the section is missing); when the key is found, *line and
 * *line_end bound its line and *value, *value_end its trimmed value, and 1 is returned.
 */
static int find_key(const char *text, const char *section, const char *key, long *section_end,
                    size_t *line, size_t *line_end, size_t *value, size_t *value_end)
{
    size_t pos = 0, len = strlen(text);
    int in_section = 0;
    *section_end = -1;
    while (pos < len) {
        size_t eol = pos;
        while (eol < len && text[eol] != '\n')
            eol++;
        size_t b = pos, e = eol;
        trim(text, &b, &e);
        if (b < e && text[b] == '[') {
            size_t close = b;
            while (close < e && text[close] != ']')
                close++;
            size_t nb = b + 1, ne = close;
            trim(text, &nb, &ne);
            in_section = same_name(text, nb, ne, section);
            if (in_section)
                *section_end = (long)(eol < len ? eol + 1 : eol);
        } else if (in_section && b < e) {
            *section_end = (long)(eol < len ? eol + 1 : eol);
            const char *eq = memchr(text + b, '=', e - b);
            if (eq) {
                size_t kb = b, ke = (size_t)(eq - text);
                trim(text, &kb, &ke);
                if (same_name(text, kb, ke, key)) {
                    *line = pos;
                    *line_end = eol < len ? eol + 1 : eol;
                    *value = (size_t)(eq - text) + 1;
                    *value_end = e;
                    trim(text, value, value_end);
                    return 1;
                }
            }
        }
        pos = eol + 1;
    }
    return 0;
}

int GetPrivateProfileStringW(const wchar16 *lpAppName, const wchar16 *lpKeyName, const wchar16 *lpDefault,
                             wchar16 *lpReturnedString, int nSize, const wchar16 *lpFileName)
{
    if (!lpReturnedString || nSize <= 0)
        return 0;
    char *path = file_path(lpFileName), *text = read_file(path);
    char *section = to_utf8(lpAppName), *key = to_utf8(lpKeyName);
    long section_end;
    size_t line, line_end, value, value_end;
    int n;
    if (text && find_key(text, section, key, &section_end, &line, &line_end, &value, &value_end)) {
        n = from_utf8(text + value, value_end - value, lpReturnedString, nSize - 1);
    } else {
        n = 0;
        while (lpDefault && lpDefault[n] && n < nSize - 1) {
            lpReturnedString[n] = lpDefault[n];
            n++;
        }
    }
    lpReturnedString[n] = 0;
    free(path);
    free(text);
    free(section);
    free(key);
    return n;
}

long WritePrivateProfileStringW(const wchar16 *lpAppName, const wchar16 *lpKeyName, const wchar16 *lpString,
                                const wchar16 *lpFileName)
{
    char *path = file_path(lpFileName), *text = read_file(path);
    char *section = to_utf8(lpAppName), *key = to_utf8(lpKeyName), *value = to_utf8(lpString);
    if (!text)
        text = calloc(1, 1);
    size_t len = strlen(text);
    char *entry = malloc(strlen(section) + strlen(key) + strlen(value) + 16);
    long section_end;
    size_t line, line_end, vb, ve, cut, resume;
    if (find_key(text, section, key, &section_end, &line, &line_end, &vb, &ve)) {
        sprintf(entry, "%s=%s\r\n", key, value);
        cut = line;
        resume = line_end;
    } else if (section_end >= 0) {
        sprintf(entry, "%s%s=%s\r\n", section_end > 0 && text[section_end - 1] != '\n' ? "\r\n" : "", key, value);
        cut = resume = (size_t)section_end;
    } else {
        sprintf(entry, "%s[%s]\r\n%s=%s\r\n", len > 0 && text[len - 1] != '\n' ? "\r\n" : "", section, key, value);
        cut = resume = len;
    }
    FILE *f = fopen(path, "wb");
    long ok = f != NULL;
    if (f) {
        fwrite(text, 1, cut, f);
        fputs(entry, f);
        fwrite(text + resume, 1, len - resume, f);
        ok = fclose(f) == 0;
    }
    free(path);
    free(text);
    free(section);
    free(key);
    free(value);
    free(entry);
    return ok;
}
