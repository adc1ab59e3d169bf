/*
 * 替身：Windows 的 kernel32.dll（仅 GetPrivateProfileInt、GetPrivateProfileString、WritePrivateProfileString）。
 * TordeRix 的 MyIni 用它们读写 INI 文件；这里在真实文件上完成同样的工作：
 * [节] 与 键=值 行，节名与键名不分大小写，键或节不存在时给出默认值；写入新键或改写已有键，
 * 键为 NULL 删除整个节，值为 NULL 删除该键；读取时最多复制 size-1 个字节并以 0 结尾，返回复制的字节数。
 * 字符串按 Mono 的默认（ANSI）封送为 UTF-8 的 char*。TordeRix.dll.config 把 kernel32.dll 映射到 libkernel32.so。
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char *buf; char **line; int n; } ini_file;

/* 整个文件读入内存并按行切开（去掉 \r\n）；文件不存在时为 0 行 */
static void load(const char *file, ini_file *f)
{
    FILE *fp = fopen(file, "rb");
    long len = 0;
    char *p;
    f->n = 0;
    if (fp && fseek(fp, 0, SEEK_END) == 0 && (len = ftell(fp)) > 0)
        rewind(fp);
    else
        len = 0;
    f->buf = malloc(len + 1);
    len = fp ? (long)fread(f->buf, 1, len, fp) : 0;
    if (fp)
        fclose(fp);
    f->buf[len] = 0;
    f->line = malloc((len + 1) * sizeof(char *));
    for (p = f->buf; *p; ) {
        char *q = strchr(p, '\n');
        f->line[f->n++] = p;
        if (q)
            *q = 0;
        if (strlen(p) && p[strlen(p) - 1] == '\r')
            p[strlen(p) - 1] = 0;
        if (!q)
            break;
        p = q + 1;
    }
}

static void unload(ini_file *f)
{
    free(f->line);
    free(f->buf);
}

/* 去掉 [*b, *e) 首尾的空白 */
static void strip(const char **b, const char **e)
{
    while (*b < *e && isspace((unsigned char)**b))
        (*b)++;
    while (*e > *b && isspace((unsigned char)(*e)[-1]))
        (*e)--;
}

static int same(const char *b, const char *e, const char *name)
{
    strip(&b, &e);
    return strlen(name) == (size_t)(e - b) && strncasecmp(b, name, e - b) == 0;
}

/* 节的起始行号（找不到为 -1），*end 为下一个节的行号或行数 */
static int find_section(ini_file *f, const char *section, int *end)
{
    int i, start = -1;
    for (i = 0; i < f->n; i++) {
        const char *b = f->line[i], *e = b + strlen(b), *r;
        strip(&b, &e);
        if (b == e || *b != '[' || !(r = strchr(b, ']')))
            continue;
        if (start >= 0)
            break;
        if (same(b + 1, r, section))
            start = i;
    }
    *end = i;
    return start;
}

static int find_key(ini_file *f, int start, int end, const char *key)
{
    int i;
    for (i = start + 1; i < end; i++) {
        const char *eq = strchr(f->line[i], '=');
        if (eq && f->line[i][0] != ';' && same(f->line[i], eq, key))
            return i;
    }
    return -1;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *buf, unsigned int size, const char *file)
{
    ini_file f;
    int s, k, end;
    const char *b = def ? def : "", *e = b + strlen(b);
    unsigned int n;
    if (!buf || !size)
        return 0;
    load(file, &f);
    if (section && key && (s = find_section(&f, section, &end)) >= 0 && (k = find_key(&f, s, end, key)) >= 0) {
        b = strchr(f.line[k], '=') + 1;
        e = b + strlen(b);
    }
    strip(&b, &e);
    /* 成对的引号被去掉 */
    if (e - b >= 2 && (*b == '"' || *b == '\'') && e[-1] == *b) {
        b++;
        e--;
    }
    n = (unsigned int)(e - b) < size - 1 ? (unsigned int)(e - b) : size - 1;
    memcpy(buf, b, n);
    buf[n] = 0;
    unload(&f);
    return n;
}

/* 键不存在或值为空时返回默认值，否则取值开头的十进制整数 */
int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
    char buf[64];
    if (GetPrivateProfileString(section, key, "", buf, sizeof buf, file) == 0)
        return def;
    return (int)strtol(buf, NULL, 10);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    ini_file f;
    int s, k = -1, at = -1, end, i, ok;
    FILE *fp;
    if (!section || !file)
        return 0;
    load(file, &f);
    s = find_section(&f, section, &end);
    if (s >= 0 && key)
        k = find_key(&f, s, end, key);
    /* 要删除的节或键本来就不存在 */
    if ((!key && s < 0) || (key && !value && k < 0)) {
        unload(&f);
        return 1;
    }
    /* 新键放在节内最后一个非空行之后 */
    if (key && s >= 0 && k < 0)
        for (at = end - 1; at > s && f.line[at][strspn(f.line[at], " \t")] == 0; at--)
            ;
    fp = fopen(file, "wb");
    if (!fp) {
        unload(&f);
        return 0;
    }
    for (i = 0; i < f.n; i++) {
        if (!key && i >= s && i < end)
            continue;
        if (i != k)
            fprintf(fp, "%s\r\n", f.line[i]);
        if ((i == k && value) || i == at)
            fprintf(fp, "%s=%s\r\n", key, value);
    }
    if (s < 0)
        fprintf(fp, "[%s]\r\n%s=%s\r\n", section, key, value);
    ok = fclose(fp) == 0;
    unload(&f);
    return ok;
}
