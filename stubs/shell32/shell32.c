/*
 * Stand-in for shell32.dll under Mono on Linux (not Windows code): SHGetKnownFolderPath for the
 * Downloads folder, which the program uses to save exports and screen captures. It answers
 * $XDG_DOWNLOAD_DIR, or else $HOME/Downloads (made if missing), as a UTF-16 string allocated
 * with malloc, which Marshal.FreeCoTaskMem frees under Mono. Other folders give E_FAIL.
 */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <sys/stat.h>

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

/* FOLDERID_Downloads {374DE290-123F-4565-9164-39C4925E467B} */
static const GUID FOLDERID_Downloads = { 0x374DE290, 0x123F, 0x4565, { 0x91, 0x64, 0x39, 0xC4, 0x92, 0x5E, 0x46, 0x7B } };

#define S_OK 0
#define E_FAIL ((int32_t)0x80004005)

static uint16_t *utf8_to_utf16(const char *s)
{
    size_t n = strlen(s);
    uint16_t *w = malloc((n + 1) * 2 * sizeof(uint16_t)), *o = w;
    const unsigned char *p = (const unsigned char *)s;
    if (!w) return NULL;
    while (*p) {
        uint32_t c;
        if (*p < 0x80) c = *p++;
        else if ((*p & 0xE0) == 0xC0 && p[1]) { c = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F); p += 2; }
        else if ((*p & 0xF0) == 0xE0 && p[1] && p[2]) { c = ((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else if ((*p & 0xF8) == 0xF0 && p[1] && p[2] && p[3]) { c = ((p[0] & 0x07) << 18) | ((p[1] & 0x3F) << 12) | ((p[2] & 0x3F) << 6) | (p[3] & 0x3F); p += 4; }
        else { c = '?'; p++; }
        if (c >= 0x10000) { c -= 0x10000; *o++ = 0xD800 | (c >> 10); *o++ = 0xDC00 | (c & 0x3FF); }
        else *o++ = (uint16_t)c;
    }
    *o = 0;
    return w;
}

int32_t SHGetKnownFolderPath(const GUID *id, uint32_t flags, void *token, uint16_t **path)
{
    const char *dir = getenv("XDG_DOWNLOAD_DIR");
    char buf[4096];
    (void)flags; (void)token;
    *path = NULL;
    if (memcmp(id, &FOLDERID_Downloads, sizeof(GUID)) != 0) return E_FAIL;
    if (!dir || !*dir) {
        const char *home = getenv("HOME");
        if (!home || strlen(home) > sizeof(buf) - 16) return E_FAIL;
        strcpy(buf, home);
        strcat(buf, "/Downloads");
        mkdir(buf, 0755);
        dir = buf;
    }
    *path = utf8_to_utf16(dir);
    return *path ? S_OK : E_FAIL;
}
