/*
 * Stand-in for VirtualDub's window as GetInfo_staff reaches it through user32.dll, for running
 * the program where there is neither Windows nor VirtualDub. It is no window system: the
 * VirtualDub window exists while the environment variable VIRTUALDUB_POSITION names a readable
 * file, and the text of its position box is that file's content.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define WM_GETTEXT 13

enum { VIRTUALDUB_WINDOW = 1, POSITION_CONTROL = 2, POSITION_EDIT = 3 };

static FILE *open_position(void)
{
    const char *path = getenv("VIRTUALDUB_POSITION");
    return path == NULL ? NULL : fopen(path, "rb");
}

int FindWindow(const char *class_name, const char *window_name)
{
    FILE *f;
    if (class_name == NULL || strcmp(class_name, "VirtualDub") != 0)
        return 0;
    f = open_position();
    if (f == NULL)
        return 0;
    fclose(f);
    return VIRTUALDUB_WINDOW;
}

int FindWindowEx(int parent, int child_after, const char *class_name, const char *window_name)
{
    if (class_name == NULL)
        return 0;
    if (parent == VIRTUALDUB_WINDOW && strcmp(class_name, "birdyPositionControl") == 0)
        return POSITION_CONTROL;
    if (parent == POSITION_CONTROL && strcmp(class_name, "Edit") == 0)
        return POSITION_EDIT;
    return 0;
}

/* WM_GETTEXT: copies at most wparam - 1 bytes and a terminating NUL, returns the count. */
int SendMessageA(int hwnd, int msg, int wparam, char *buffer)
{
    FILE *f;
    size_t n;
    if (hwnd != POSITION_EDIT || msg != WM_GETTEXT || wparam < 1)
        return 0;
    f = open_position();
    n = f == NULL ? 0 : fread(buffer, 1, (size_t)wparam - 1, f);
    if (f != NULL)
        fclose(f);
    buffer[n] = '\0';
    return (int)n;
}
