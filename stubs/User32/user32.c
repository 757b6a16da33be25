/* Stand-in for Windows' user32.dll (host system): the window calls the add-in makes, mapped in by Mono's dllmap
   (ElvoLor.dll.config). There are no windows to find or move: no foreground window, no title, nothing moved. */
#include <stdint.h>

int GetForegroundWindow(void) { return 0; }
int GetWindowText(int hWnd, uint16_t *text, int count) { if (count > 0) { text[0] = 0; } return 0; }
int FindWindow(const uint16_t *lpClassName, const uint16_t *lpWindowName) { return 0; }
int SetWindowPos(int hwnd, int hWndInsertAfter, int X, int Y, int Cx, int Cy, int wFlags) { return 0; }
int ShowWindow(intptr_t hwnd, int nCmdShow) { return 0; }
intptr_t SetFocus(intptr_t hWnd) { return 0; }
int SetForegroundWindow(intptr_t hWnd) { return 0; }
