/* Stand-in for kernel32's INI calls on Linux (not Windows code): IniFile's
 * GetPrivateProfileString / WritePrivateProfileString, built into libkernel32.so by the test
 * build so that Mono's DllImport("kernel32") finds it. ANSI strings; a '\' in a path is read as
 * '/'; sections and keys match without case, and blanks around keys and values are dropped, as
 * Windows reads them; a written file keeps its other lines, with CRLF line ends. One lock holds each
 * call from loading the file to freeing it, as kernel32 serializes a process's profile calls. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <pthread.h>

static pthread_mutex_t ini_lock = PTHREAD_MUTEX_INITIALIZER;

typedef struct { char **lines; int count; } ini_t;

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static void ini_load(const char *path, ini_t *ini)
{
    char buf[4096];
    char *p = unix_path(path);
    FILE *f = fopen(p, "rb");
    ini->lines = NULL; ini->count = 0;
    free(p);
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static void ini_free(ini_t *ini)
{
    int i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

/* 1 when line is the header of section; -1 when it is another section's header; 0 otherwise. */
static int is_section(const char *line, const char *section)
{
    char tmp[4096], *t, *end;
    snprintf(tmp, sizeof tmp, "%s", line);
    t = trim(tmp);
    if (*t != '[' || !(end = strchr(t, ']'))) return 0;
    *end = 0;
    return strcasecmp(trim(t + 1), section) == 0 ? 1 : -1;
}

/* The key's value inside the line, or NULL when the line holds another key. */
static char *key_value(char *tmp, const char *line, const char *key)
{
    char *eq;
    snprintf(tmp, 4096, "%s", line);
    if (!(eq = strchr(tmp, '='))) return NULL;
    *eq = 0;
    return strcasecmp(trim(tmp), key) == 0 ? trim(eq + 1) : NULL;
}

/* Finds the key in the section: its line, or -1; *last gets the section's last line with text, and
 * -1 when the section is missing. */
static int find_key(ini_t *ini, const char *section, const char *key, int *last)
{
    char tmp[4096];
    int i, in = 0, found = -1;
    *last = -1;
    for (i = 0; i < ini->count; i++) {
        int s = is_section(ini->lines[i], section);
        if (s) { in = s == 1; if (in) *last = i; continue; }
        if (!in) continue;
        if (*trim(strcpy(tmp, ini->lines[i]))) *last = i;
        if (found < 0 && key && key_value(tmp, ini->lines[i], key)) found = i;
    }
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    ini_t ini;
    char tmp[4096], *v = NULL;
    int last, line, n;
    if (size <= 0) return 0;
    pthread_mutex_lock(&ini_lock);
    ini_load(path, &ini);
    line = section && key ? find_key(&ini, section, key, &last) : -1;
    if (line >= 0) v = key_value(tmp, ini.lines[line], key);
    if (v) {
        n = strlen(v);
        if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) { v[n - 1] = 0; v++; }
    } else {
        snprintf(tmp, sizeof tmp, "%s", def ? def : "");
        v = trim(tmp);
    }
    snprintf(ret, size, "%s", v);
    ini_free(&ini);
    pthread_mutex_unlock(&ini_lock);
    return strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *path)
{
    ini_t ini;
    FILE *f;
    char *p, buf[4096];
    int i, last, line, from = -1, to = -1;
    if (!section) return 0;
    pthread_mutex_lock(&ini_lock);
    ini_load(path, &ini);
    line = find_key(&ini, section, key, &last);
    if (key) snprintf(buf, sizeof buf, "%s=%s", key, val ? val : "");
    p = unix_path(path);
    f = fopen(p, "wb");
    free(p);
    if (!f) { ini_free(&ini); pthread_mutex_unlock(&ini_lock); return 0; }
    if (!key && last >= 0) {                 /* no key: the whole section goes */
        from = last;
        while (from > 0 && is_section(ini.lines[from], section) != 1) from--;
        for (to = from + 1; to < ini.count && !is_section(ini.lines[to], section); to++) ;
    }
    for (i = 0; i < ini.count; i++) {
        if (i >= from && i < to) continue;
        if (i == line) { if (val) fprintf(f, "%s\r\n", buf); }
        else fprintf(f, "%s\r\n", ini.lines[i]);
        if (i == last && line < 0 && key && val) fprintf(f, "%s\r\n", buf);
    }
    if (last < 0 && key && val) fprintf(f, "[%s]\r\n%s\r\n", section, buf);
    fclose(f);
    ini_free(&ini);
    pthread_mutex_unlock(&ini_lock);
    return 1;
}
