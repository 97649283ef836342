/*
 * Plain stand-in for Windows' user32.dll (the window manager), which does not exist off Windows.
 * Mono loads it as libuser32.so for the calls that ControlLibrary.USER32 declares. There are no
 * Win32 windows here, so GetWindow finds none and GetClassName copies no name.
 */
#include <stddef.h>

void *GetWindow(void *hWnd, int uCmd)
{
    return NULL;
}

int GetClassName(void *hWnd, char *lpClassName, int nMaxCount)
{
    return 0;
}
