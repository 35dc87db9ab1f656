/*
 * Stand-in for coredll, the handheld's system library, for running under Mono: only SelectObject,
 * DrawText and DeleteObject, the calls BaseItem.MeasureStringEx makes. Under Mono,
 * Graphics.GetHdc() hands over the GDI+ graphics and Font.ToHfont() the GDI+ font, so the text is
 * measured by libgdiplus. DrawText only measures, as with DT_CALCRECT | DT_WORDBREAK: it draws
 * nothing.
 */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { float X, Y, Width, Height; } RectF;

extern int GdipMeasureString(void *graphics, const uint16_t *text, int length, void *font,
                             const RectF *layout, void *format, RectF *box, int *codepoints, int *lines);

#define MAX_SELECTIONS 64

/* The object selected into each device context, as pairs of hdc and object. */
static void *selected_hdc[MAX_SELECTIONS];
static void *selected_object[MAX_SELECTIONS];

void *SelectObject(void *hdc, void *object)
{
    int free_slot = -1;
    for (int i = 0; i < MAX_SELECTIONS; i++) {
        if (selected_hdc[i] == hdc) {
            void *previous = selected_object[i];
            selected_object[i] = object;
            return previous;
        }
        if (free_slot < 0 && selected_hdc[i] == NULL) free_slot = i;
    }
    if (free_slot < 0) free_slot = (int)((uintptr_t)hdc % MAX_SELECTIONS);
    selected_hdc[free_slot] = hdc;
    selected_object[free_slot] = object;
    return NULL;
}

static void *selected_font(void *hdc)
{
    for (int i = 0; i < MAX_SELECTIONS; i++)
        if (selected_hdc[i] == hdc) return selected_object[i];
    return NULL;
}

/* Mono passes the string as UTF-8; count is its length in UTF-16 units. */
static int utf8_to_utf16(const unsigned char *s, int count, uint16_t *out)
{
    int n = 0;
    while (*s && n < count) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- > 0 && (*s & 0xC0) == 0x80) c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            out[n++] = (uint16_t)(0xD800 + (c >> 10));
            c = 0xDC00 + (c & 0x3FF);
            if (n == count) break;
        }
        out[n++] = (uint16_t)c;
    }
    return n;
}

int DrawText(void *hdc, const char *text, int count, RECT *rect, unsigned int format)
{
    (void)format;
    uint16_t *wide = malloc(sizeof(uint16_t) * (count + 1));
    if (wide == NULL) return 0;
    int length = utf8_to_utf16((const unsigned char *)text, count, wide);
    RectF layout = { (float)rect->left, (float)rect->top, (float)(rect->right - rect->left), 0 };
    RectF box = { 0, 0, 0, 0 };
    int codepoints = 0, lines = 0;
    int status = GdipMeasureString(hdc, wide, length, selected_font(hdc), &layout, NULL, &box, &codepoints, &lines);
    free(wide);
    if (status != 0) return 0;
    rect->right = rect->left + (int)ceilf(box.Width);
    rect->bottom = rect->top + (int)ceilf(box.Height);
    return rect->bottom - rect->top;
}

/* The font that ToHfont hands over under Mono is the Font's own and is freed with it, so deleting
 * only forgets it wherever it is still selected. */
int DeleteObject(void *object)
{
    for (int i = 0; i < MAX_SELECTIONS; i++)
        if (selected_object[i] == object) selected_object[i] = NULL;
    return 1;
}
