/*
 * Stand-in for the Windows API (user32, uxtheme, gdi32's DeleteObject, kernel32's GetDriveType) on Linux under Mono: the
 * host operating system of the program is not rebuilt. The program's own P/Invokes land here
 * (CalleDor.LanbeLia.dll.config and CalleDor.MelveTor.dll.config map them); each call gives the
 * plain answer of a desktop that lacks the Windows feature asked for: no theme, no system menu, no
 * native windows to find, message or move (Mono's Windows Forms draws its windows itself), and
 * out-parameters left as the caller filled them. GetDriveType answers from the real file system.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <limits.h>
#include <mntent.h>

typedef intptr_t H;

/* uxtheme */
int IsThemeActive(void) { return 0; }
int SetWindowTheme(H hWnd, const char *app, const char *idList) { return 0; }

/* user32: the system menu */
H GetSystemMenu(H hWnd, int revert) { return 0; }
int InsertMenu(H menu, int position, int flags, int id, const char *text) { return 0; }
int InsertMenuItem(H menu, unsigned item, int byPosition, void *info) { return 0; }

/* user32: native windows, which Mono's forms do not have */
H FindWindow(const char *className, const char *windowName) { return 0; }
H GetDesktopWindow(void) { return 0; }
H GetFocus(void) { return 0; }
int GetWindowText(H hWnd, void *text, int max) { return 0; }
unsigned GetWindowThreadProcessId(H hWnd, unsigned *processId) { return 0; }
int EnumChildWindows(H parent, void *callback, unsigned lParam) { return 0; }
int GetClientRect(H hWnd, void *rect) { return 0; }
H GetWindowRect(H hWnd, void *rect) { return 0; }
int GetComboBoxInfo(H hWnd, void *info) { return 0; }
int ShowWindow(H hWnd, int cmdShow) { return 0; }
int SetWindowPos(H hWnd, H after, int x, int y, int cx, int cy, unsigned flags) { return 0; }
intptr_t SendMessage(H hWnd, unsigned msg, intptr_t wParam, intptr_t lParam) { return 0; }
int TrackMouseEvent(void *eventTrack) { return 0; }
int RegisterHotKey(H hWnd, int id, unsigned modifiers, unsigned key) { return 0; }
int UnregisterHotKey(H hWnd, int id) { return 0; }
int HideCaret(int hWnd) { return 0; }
int ShowCaret(int hWnd) { return 0; }
int GetCursorPos(void *point) { return 0; }

/* user32: device contexts and icons */
H GetDC(H hWnd) { return 0; }
H GetWindowDC(H hWnd) { return 0; }
int ReleaseDC(H hWnd, H hDC) { return 0; }
int DestroyIcon(H icon) { return 0; }
int MessageBeep(unsigned type) { return 1; }

/* gdi32: Mono's Font.ToHfont hands out the font's own GDI+ object, which is not the caller's to delete */
int DeleteObject(H obj) { return 1; }

/* kernel32: the kind of drive a path lies on, from the mount that holds it: a network file system
 * is DRIVE_REMOTE (4), anything else DRIVE_FIXED (3); a path that does not exist DRIVE_NO_ROOT_DIR (1).
 * Mono passes the path as UTF-8 (CharSet.Auto); no path means the current directory. */
int GetDriveType(const char *rootPathName)
{
    static const char *remoteTypes[] = { "nfs", "nfs4", "cifs", "smb3", "smbfs", "fuse.sshfs", "sshfs", "9p", "afs", "ceph", "glusterfs", 0 };
    char path[PATH_MAX];
    size_t best = 0;
    int type = 3;
    if (!realpath(rootPathName && *rootPathName ? rootPathName : ".", path)) { return 1; }
    FILE *mounts = setmntent("/proc/self/mounts", "r");
    if (!mounts) { return 3; }
    for (struct mntent *m; (m = getmntent(mounts)); )
    {
        size_t len = strlen(m->mnt_dir);
        if (len < best || strncmp(path, m->mnt_dir, len) != 0 || (len > 1 && path[len] != '/' && path[len] != 0)) { continue; }
        best = len;
        type = 3;
        for (int i = 0; remoteTypes[i]; i++) { if (strcmp(m->mnt_type, remoteTypes[i]) == 0) { type = 4; } }
    }
    endmntent(mounts);
    return type;
}
