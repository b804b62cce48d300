/* Stand-in for the Windows kernel32 library: WritePrivateProfileString, which the editor imports
 * from "kernel32" to write INI files. Mono resolves that import to this libkernel32.so beside
 * brineRex.exe. It writes a real INI file: "[section]" lines with "key=value" lines below. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n = 0;
    char *s;
    if (f) { fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET); }
    s = malloc(n + 1);
    if (f) { n = (long)fread(s, 1, n, f); fclose(f); }
    s[n] = 0;
    return s;
}

/* Sets key in section to val, adding the section or key when missing. A NULL val removes the
 * key, a NULL key removes the whole section. Returns 1 when the file was written. */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char *text, *line, *save = NULL;
    int in_section = 0, done = 0;
    FILE *out;
    if (!section || !path)
        return 0;
    text = read_all(path);
    out = fopen(path, "wb");
    if (!out) { free(text); return 0; }
    for (line = strtok_r(text, "\n", &save); line; line = strtok_r(NULL, "\n", &save)) {
        size_t len = strlen(line);
        char *t = line, *eq;
        if (len && line[len - 1] == '\r') line[--len] = 0;
        while (*t == ' ' || *t == '\t') t++;
        if (*t == '[') {
            if (in_section && !done && key && val) { fprintf(out, "%s=%s\r\n", key, val); done = 1; }
            char *end = strchr(t, ']');
            in_section = end && (size_t)(end - t - 1) == strlen(section) && strncasecmp(t + 1, section, end - t - 1) == 0;
            if (in_section && !key) continue;
        } else if (in_section) {
            if (!key) continue;
            eq = strchr(t, '=');
            if (eq) {
                char *k_end = eq;
                while (k_end > t && (k_end[-1] == ' ' || k_end[-1] == '\t')) k_end--;
                if ((size_t)(k_end - t) == strlen(key) && strncasecmp(t, key, k_end - t) == 0) {
                    if (val && !done) fprintf(out, "%s=%s\r\n", key, val);
                    done = 1;
                    continue;
                }
            }
        }
        fprintf(out, "%s\r\n", line);
    }
    if (key && val && !done) {
        if (!in_section) fprintf(out, "[%s]\r\n", section);
        fprintf(out, "%s=%s\r\n", key, val);
    }
    fclose(out);
    free(text);
    return 1;
}
