/* 替身：Windows kernel32 的 INI 函数 GetPrivateProfileString、WritePrivateProfileString 的替身，
 * 让 SyvoBex 的 DllImport("kernel32") 在 Mono 上能跑。直接读写 INI 文件（UTF-8 字节），
 * 节名和键名不分大小写。由 src/SyvoBex.csproj 用 gcc 编成 libkernel32.so。 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* 去掉两端空白（原地） */
static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* "[节名]" 行的节名，不是则 NULL */
static char *section_of(const char *line, char *buf, size_t size)
{
    char *s, *e;
    snprintf(buf, size, "%s", line);
    s = trim(buf);
    if (*s != '[' || !(e = strchr(s, ']')))
        return NULL;
    *e = 0;
    return trim(s + 1);
}

/* "键=值" 行是否是这个键；*value 指向值 */
static int key_is(const char *line, const char *key, char *buf, size_t size, char **value)
{
    char *eq;
    snprintf(buf, size, "%s", line);
    if (!(eq = strchr(buf, '=')))
        return 0;
    *eq = 0;
    *value = trim(eq + 1);
    return strcasecmp(trim(buf), key) == 0;
}

long GetPrivateProfileString(const char *section, const char *key, const char *def,
                             char *ret, int size, const char *file)
{
    char line[4096], buf[4096], *name, *value, *found = NULL;
    const char *val = def ? def : "";
    int in = 0;
    size_t n;
    FILE *f = fopen(file, "r");
    while (f && !found && fgets(line, sizeof line, f))
    {
        if ((name = section_of(line, buf, sizeof buf)))
            in = strcasecmp(name, section) == 0;
        else if (in && key_is(line, key, buf, sizeof buf, &value))
            found = strdup(value);
    }
    if (f)
        fclose(f);
    if (found)
        val = found;
    if (size <= 0)
        return 0;
    n = strlen(val);
    if (n > (size_t)size - 1)
        n = size - 1;
    memcpy(ret, val, n);
    ret[n] = 0;
    free(found);
    return (long)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file)
{
    char line[4096], buf[4096], *name, *value, *out = NULL;
    size_t outlen = 0;
    int in = 0, done = 0, ends_line = 1;
    FILE *o = open_memstream(&out, &outlen);
    FILE *f = fopen(file, "r");
    while (f && fgets(line, sizeof line, f))
    {
        if ((name = section_of(line, buf, sizeof buf)))
        {
            if (in && !done)
                done = fprintf(o, "%s=%s\n", key, val) > 0;
            in = strcasecmp(name, section) == 0;
        }
        else if (in && !done && key_is(line, key, buf, sizeof buf, &value))
        {
            done = fprintf(o, "%s=%s\n", key, val) > 0;
            continue;
        }
        fputs(line, o);
        ends_line = line[strlen(line) - 1] == '\n';
    }
    if (f)
        fclose(f);
    if (!ends_line)
        fputc('\n', o);
    if (!done && !in)
        fprintf(o, "[%s]\n", section);
    if (!done)
        fprintf(o, "%s=%s\n", key, val);
    fclose(o);
    f = fopen(file, "w");
    if (!f)
    {
        free(out);
        return 0;
    }
    fwrite(out, 1, outlen, f);
    fclose(f);
    free(out);
    return 1;
}
