/*
 * Stand-in for the Windows user32.dll, which Mono does not have. It is not a rebuild of it: it
 * exports the one call MetadataEditor makes, with the signature its DllImport declares.
 *   DestroyIcon: frees an icon handle that the shell stand-in (stubs/shell32) handed out, which is
 *                a libgdiplus bitmap.
 */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*GdipDisposeImageFunc)(void *image);

int DestroyIcon(void *hIcon)
{
    /* libgdiplus is already loaded by System.Drawing. */
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    GdipDisposeImageFunc dispose;

    if (gdiplus == NULL || hIcon == NULL)
        return 0;
    dispose = (GdipDisposeImageFunc)dlsym(gdiplus, "GdipDisposeImage");
    return dispose != NULL && dispose(hIcon) == 0;
}
