/*
 * Stand-in for gdi32.dll under Mono on Linux (not Windows code): CreateRoundRectRgn, which the
 * reference-value dialog (L_Form_ReferenceValue) uses to round its table and which libgdiplus
 * lacks. It builds the rounded rectangle as a libgdiplus region; Mono's Region.FromHrgn takes a
 * libgdiplus region as the handle, so the dialog's Region.FromHrgn(CreateRoundRectRgn(...)) works.
 * Mono loads it as libGdi32.dll.so for DllImport("Gdi32.dll").
 */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*CreatePath_t)(int fillMode, void **path);
typedef int (*AddPathArc_t)(void *path, float x, float y, float width, float height, float startAngle, float sweepAngle);
typedef int (*ClosePathFigure_t)(void *path);
typedef int (*CreateRegionPath_t)(void *path, void **region);
typedef int (*DeletePath_t)(void *path);

/* corners are quarter ellipses of width w and height h; right and bottom are exclusive, as in GDI */
void *CreateRoundRectRgn(int left, int top, int right, int bottom, int w, int h)
{
    void *lib = dlopen("libgdiplus.so.0", RTLD_NOW), *path = NULL, *region = NULL;
    CreatePath_t createPath;
    AddPathArc_t addArc;
    ClosePathFigure_t closeFigure;
    CreateRegionPath_t createRegion;
    DeletePath_t deletePath;
    int t;

    if (!lib) return NULL;
    createPath = (CreatePath_t)dlsym(lib, "GdipCreatePath");
    addArc = (AddPathArc_t)dlsym(lib, "GdipAddPathArc");
    closeFigure = (ClosePathFigure_t)dlsym(lib, "GdipClosePathFigure");
    createRegion = (CreateRegionPath_t)dlsym(lib, "GdipCreateRegionPath");
    deletePath = (DeletePath_t)dlsym(lib, "GdipDeletePath");
    if (!createPath || !addArc || !closeFigure || !createRegion || !deletePath) return NULL;

    if (left > right) { t = left; left = right; right = t; }
    if (top > bottom) { t = top; top = bottom; bottom = t; }
    if (w > right - left) w = right - left;
    if (h > bottom - top) h = bottom - top;
    if (w < 1) w = 1;
    if (h < 1) h = 1;

    if (createPath(0, &path) != 0) return NULL;
    addArc(path, left, top, w, h, 180, 90);
    addArc(path, right - w, top, w, h, 270, 90);
    addArc(path, right - w, bottom - h, w, h, 0, 90);
    addArc(path, left, bottom - h, w, h, 90, 90);
    closeFigure(path);
    if (createRegion(path, &region) != 0) region = NULL;
    deletePath(path);
    return region;
}

/*
 * BitBlt, which the avatar dialog (U_Icon) uses to copy its picture panel from the screen
 * (SRCCOPY only). Under Mono a Graphics' GetHdc is the libgdiplus GpGraphics itself, whose first
 * fields are the back-end and the cairo context; the copy is a cairo paint from the source's
 * surface (an X window) to the destination's (a bitmap). Mono loads it as "libgdi32.dll .so"
 * for U_Icon's DllImport("gdi32.dll ") (with its trailing space).
 */
typedef struct { int backend; void *ct; } GraphicsHead;
typedef void *(*GetTarget_t)(void *cr);
typedef void *(*Create_t)(void *surface);
typedef void (*SetOperator_t)(void *cr, int op);
typedef void (*SetSourceSurface_t)(void *cr, void *surface, double x, double y);
typedef void (*Rectangle_t)(void *cr, double x, double y, double width, double height);
typedef void (*CrFn_t)(void *p);

int BitBlt(void *hdcDest, int x, int y, int width, int height, void *hdcSrc, int xSrc, int ySrc, unsigned int rop)
{
    void *lib = dlopen("libcairo.so.2", RTLD_NOW), *cr;
    GetTarget_t getTarget;
    Create_t create;
    SetOperator_t setOperator;
    SetSourceSurface_t setSource;
    Rectangle_t rectangle;
    CrFn_t fill, destroy, flush;

    if (!lib || !hdcDest || !hdcSrc || rop != 0x00CC0020) return 0;
    getTarget = (GetTarget_t)dlsym(lib, "cairo_get_target");
    create = (Create_t)dlsym(lib, "cairo_create");
    setOperator = (SetOperator_t)dlsym(lib, "cairo_set_operator");
    setSource = (SetSourceSurface_t)dlsym(lib, "cairo_set_source_surface");
    rectangle = (Rectangle_t)dlsym(lib, "cairo_rectangle");
    fill = (CrFn_t)dlsym(lib, "cairo_fill");
    destroy = (CrFn_t)dlsym(lib, "cairo_destroy");
    flush = (CrFn_t)dlsym(lib, "cairo_surface_flush");
    if (!getTarget || !create || !setOperator || !setSource || !rectangle || !fill || !destroy || !flush) return 0;

    cr = create(getTarget(((GraphicsHead *)hdcDest)->ct));
    setOperator(cr, 1); /* CAIRO_OPERATOR_SOURCE */
    setSource(cr, getTarget(((GraphicsHead *)hdcSrc)->ct), x - xSrc, y - ySrc);
    rectangle(cr, x, y, width, height);
    fill(cr);
    destroy(cr);
    flush(getTarget(((GraphicsHead *)hdcDest)->ct));
    return 1;
}

/*
 * DeleteObject, which the reference-value dialog calls on its CreateRoundRectRgn handle once
 * Region.FromHrgn has made the Region from it. Mono's FromHrgn copies the libgdiplus region,
 * so the handle is freed here with GdipDeleteRegion.
 */
typedef int (*DeleteRegion_t)(void *region);

int DeleteObject(void *obj)
{
    void *lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    DeleteRegion_t deleteRegion;

    if (!lib || !obj) return 0;
    deleteRegion = (DeleteRegion_t)dlsym(lib, "GdipDeleteRegion");
    return deleteRegion && deleteRegion(obj) == 0;
}
