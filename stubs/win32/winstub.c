/* Stand-in for the Windows DLLs the program calls (shell32 ShellExecute, user32 SendMessage,
 * ShowScrollBar and the Dde* calls of the help's Acrobat DDE client). Built by gcc and placed beside
 * Hotei37.exe as libshell32.so and libuser32.so, which Mono probes for "shell32.dll" and "user32(.dll)". */
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef void *HWND;
typedef intptr_t LRESULT, WPARAM, LPARAM;
typedef int BOOL;

/* ShellExecute: no Windows shell here; report the request and answer success (> 32). */
void *ShellExecute(HWND h, const char *verb, const char *file, const char *params, const char *dir, int show)
{
    fprintf(stderr, "[winstub] ShellExecute(%s, %s)\n", verb ? verb : "(null)", file ? file : "(null)");
    return (void *)(intptr_t)42;
}
void *ShellExecuteA(HWND h, const char *v, const char *f, const char *p, const char *d, int s) { return ShellExecute(h, v, f, p, d, s); }
void *ShellExecuteW(HWND h, const char *v, const char *f, const char *p, const char *d, int s) { return ShellExecute(h, v, f, p, d, s); }

/* SendMessage: WinForms under Mono has no Win32 message queue for these; 0 is "handled". */
LRESULT SendMessage(HWND h, unsigned msg, WPARAM w, LPARAM l) { return 0; }
LRESULT SendMessageA(HWND h, unsigned msg, WPARAM w, LPARAM l) { return 0; }
LRESULT SendMessageW(HWND h, unsigned msg, WPARAM w, LPARAM l) { return 0; }
BOOL ShowScrollBar(HWND h, int bar, BOOL show) { return 1; }

/* DDE (DDEML) client calls, as the help's AdobeDdeClient declares them (CharSet.Unicode, so the W names
 * are probed first). Stand-in for the Acrobat Reader DDE server: there is no Reader here, so the stand-in
 * takes every conversation and every XTYP_EXECUTE command. The last command (UTF-16 turned into UTF-8) is
 * written to the file named by the environment variable WINSTUB_DDE_LOG (when set), so a test can read
 * which file and page were asked for, e.g. [DocGoTo("/path/Hoteidemo.pdf", 0)]. */
typedef uint32_t DWORD;
typedef void *HSZ, *HCONV, *HDDEDATA;

static int conv_token;      /* its address is the one conversation handle */

static DWORD DdeInit(DWORD *pidInst) { *pidInst = 1; return 0; }   /* DMLERR_NO_ERROR */
DWORD DdeInitialize(DWORD *pidInst, void *cb, DWORD afCmd, DWORD ulRes) { return DdeInit(pidInst); }
DWORD DdeInitializeW(DWORD *pidInst, void *cb, DWORD afCmd, DWORD ulRes) { return DdeInit(pidInst); }
DWORD DdeUninitialize(DWORD idInst) { return 1; }
DWORD DdeGetLastError(DWORD idInst) { return 0; }

/* A string handle is a copy of the UTF-16 string; DdeFreeStringHandle frees it. */
static HSZ DdeString(const uint16_t *psz)
{
    size_t n = 0;
    uint16_t *copy;
    if (psz == NULL) return NULL;
    while (psz[n]) n++;
    copy = malloc((n + 1) * sizeof(uint16_t));
    if (copy != NULL) memcpy(copy, psz, (n + 1) * sizeof(uint16_t));
    return copy;
}
HSZ DdeCreateStringHandle(DWORD idInst, const uint16_t *psz, int cp) { return DdeString(psz); }
HSZ DdeCreateStringHandleW(DWORD idInst, const uint16_t *psz, int cp) { return DdeString(psz); }
BOOL DdeFreeStringHandle(DWORD idInst, HSZ hsz) { free(hsz); return 1; }

HCONV DdeConnect(DWORD idInst, HSZ service, HSZ topic, void *pCC) { return (service && topic) ? &conv_token : NULL; }
BOOL DdeDisconnect(HCONV hConv) { return hConv == &conv_token; }
BOOL DdeFreeDataHandle(HDDEDATA hData) { return 1; }

/* UTF-16 (pData, cbData bytes) to UTF-8, up to the first NUL. */
static void WriteUtf8(FILE *f, const uint8_t *p, DWORD cb)
{
    DWORD i;
    for (i = 0; i + 1 < cb; i += 2) {
        uint32_t c = p[i] | (p[i + 1] << 8);
        if (c == 0) break;
        if (c >= 0xD800 && c < 0xDC00 && i + 3 < cb) {
            uint32_t lo = p[i + 2] | (p[i + 3] << 8);
            c = 0x10000 + ((c - 0xD800) << 10) + (lo - 0xDC00);
            i += 2;
        }
        if (c < 0x80) fputc(c, f);
        else if (c < 0x800) { fputc(0xC0 | (c >> 6), f); fputc(0x80 | (c & 0x3F), f); }
        else if (c < 0x10000) { fputc(0xE0 | (c >> 12), f); fputc(0x80 | ((c >> 6) & 0x3F), f); fputc(0x80 | (c & 0x3F), f); }
        else { fputc(0xF0 | (c >> 18), f); fputc(0x80 | ((c >> 12) & 0x3F), f); fputc(0x80 | ((c >> 6) & 0x3F), f); fputc(0x80 | (c & 0x3F), f); }
    }
}

#define XTYP_EXECUTE 0x4050
HDDEDATA DdeClientTransaction(const uint8_t *pData, DWORD cbData, HCONV hConv, HSZ hszItem, DWORD wFmt, DWORD wType, DWORD timeout, DWORD *pdwResult)
{
    const char *log = getenv("WINSTUB_DDE_LOG");
    if (hConv != &conv_token) return NULL;
    if (wType == XTYP_EXECUTE && pData != NULL && log != NULL && *log) {
        FILE *f = fopen(log, "wb");
        if (f != NULL) { WriteUtf8(f, pData, cbData); fclose(f); }
    }
    if (pdwResult) *pdwResult = 0;
    return (HDDEDATA)(intptr_t)1;   /* DDE_FACK: the command was taken */
}
