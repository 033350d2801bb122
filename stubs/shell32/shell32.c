/*
 * Stand-in for the Windows shell (shell32.dll), which Mono does not have. It is not a rebuild of
 * the shell: it exports the two calls MetadataEditor makes, with the signatures its DllImports
 * declare, so that the program's code runs.
 *   SHGetFileInfo: hands back a blank 32x32 icon. On Unix, Mono's Icon.FromHandle takes a
 *                  libgdiplus bitmap as the icon handle.
 *   ShellExecute:  opens the file with xdg-open; returns 31 (no association) when nothing opens it.
 */
#include <dlfcn.h>
#include <spawn.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>

extern char **environ;

typedef struct {
    void *hIcon;
    int iIcon;
    unsigned int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

typedef int (*GdipCreateBitmapFromScan0Func)(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);

#define PixelFormat32bppARGB 0x0026200A
#define SE_ERR_NOASSOC 31

void *SHGetFileInfo(const char *pszPath, unsigned int dwFileAttributes, SHFILEINFO *psfi, unsigned int cbSizeFileInfo, unsigned int uFlags)
{
    /* libgdiplus is already loaded by System.Drawing. */
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    GdipCreateBitmapFromScan0Func create;
    void *bitmap = NULL;

    if (gdiplus == NULL)
        return NULL;
    create = (GdipCreateBitmapFromScan0Func)dlsym(gdiplus, "GdipCreateBitmapFromScan0");
    if (create == NULL || create(32, 32, 0, PixelFormat32bppARGB, NULL, &bitmap) != 0)
        return NULL;
    psfi->hIcon = bitmap;
    return (void *)1;
}

int ShellExecute(void *hwnd, const char *lpOperation, const char *lpFile, const char *lpParameters, const char *lpDirectory, int nShowCmd)
{
    char *file = strdup(lpFile);
    char *argv[] = { "xdg-open", file, NULL };
    char *p;
    pid_t pid;
    int status = -1;

    /* The program writes Windows separators; the file system here wants '/'. */
    for (p = file; *p; p++)
        if (*p == '\\')
            *p = '/';
    if (posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ) == 0)
        waitpid(pid, &status, 0);
    free(file);
    if (status == 0)
        return 42;
    return SE_ERR_NOASSOC;
}
