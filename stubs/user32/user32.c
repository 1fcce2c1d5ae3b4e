/* Stand-in for Windows' user32.dll under Mono on Linux: Mono loads libuser32.so from the
   program's folder for the program's user32 imports. There is no window DC here, so every call
   answers 0 ("no DC", nothing done); HotTrackControl already skips its border on a zero DC. */
void *GetWindowDC(void *hwnd) { (void)hwnd; return 0; }
int ReleaseDC(void *hwnd, void *hdc) { (void)hwnd; (void)hdc; return 0; }
long SendMessageW(void *hwnd, int msg, long wparam, void *lparam) { (void)hwnd; (void)msg; (void)wparam; (void)lparam; return 0; }
