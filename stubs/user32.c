/* Stand-in for Windows' user32.dll, which Mono lacks: the two calls HourGlass makes to refresh the
   cursor. Built as libuser32.so beside FentaLix.exe; they do nothing and return 0. */
#include <stdint.h>

void *GetForegroundWindow(void) { return 0; }

void *SendMessage(void *hWnd, int msg, void *wp, void *lp) { return 0; }
