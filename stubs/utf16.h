/* UTF-16 (as .NET passes strings marshalled as LPWStr) to UTF-8, for the stand-in libraries of
 * stubs/. Characters outside the BMP are not needed by their callers. */
#include <stddef.h>
#include <stdint.h>

static void to_utf8(const uint16_t *in, char *out, size_t size)
{
    size_t n = 0;
    for (; *in && n + 4 < size; in++) {
        uint16_t c = *in;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}
