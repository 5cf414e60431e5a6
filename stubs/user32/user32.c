/* Stand-in for Windows' user32.dll, which is not on Linux: Mono loads this libuser32.so for "user32.dll".
 * SetFocus gives a window the keyboard focus and answers the window that had it; with no desktop
 * here no window had focus, so it answers none. */
void *SetFocus(void *hWnd)
{
    (void)hWnd;
    return 0;
}
