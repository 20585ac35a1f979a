/* Stand-in for the Windows DLLs the program calls (shell32 ShellExecute, user32 SendMessage,
 * ShowScrollBar and the Dde* calls). Built by gcc and placed beside Hotei37.exe as
 * libshell32.so and libuser32.so, which Mono probes for "shell32.dll" and "user32(.dll)". */
#include <stdio.h>
#include <stdint.h>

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
