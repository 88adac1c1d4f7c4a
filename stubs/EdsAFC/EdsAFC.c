/*
 * Stand-in for EdsAFC.dll, the audio conversion that 007's EDSDKLib/EdsAFC.cs and AFCLIB P/Invoke
 * for BGMSettingDlg: EdsAfcCreateRef reads a PCM WAV file; properties 0x8000 (sampling rate),
 * 0x8001 (bits per sample: 8, 16, 24 or 32) and 0x8002 (channels) read the file's format and set
 * the format wanted; EdsAfcConvert writes the audio in that format as a new WAV file (linear
 * resampling, channels mixed down or repeated up). File names come as UTF-16, as the caller's
 * wrappers pass them (Marshal.StringToHGlobalUni).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define ERR_PARAM 0x60u
#define ERR_FILE 0x22u
#define ERR_FORMAT 0x26u
#define ERR_PROP 0x53u

typedef struct {
    int32_t fmt[3], want[3]; /* rate, bits, channels */
    uint32_t frames;
    float *pcm; /* frames * channels samples in [-1, 1) */
} Audio;

static uint32_t le(const uint8_t *p, int n) {
    uint32_t v = 0;
    for (int i = n - 1; i >= 0; i--) v = v << 8 | p[i];
    return v;
}

static float sample_in(const uint8_t *p, int bits) {
    if (bits == 8) return (p[0] - 128) / 128.0f;
    int32_t v = (int32_t)(le(p, bits / 8) << (32 - bits));
    return v / 2147483648.0f;
}

static void sample_out(uint8_t *p, int bits, float s) {
    double d = s < -1 ? -1 : s > 1 ? 1 : s;
    if (bits == 8) {
        int v = (int)(d * 128 + 128);
        p[0] = (uint8_t)(v > 255 ? 255 : v);
        return;
    }
    int64_t v = (int64_t)(d * 2147483648.0);
    uint32_t u = (uint32_t)(v > INT32_MAX ? INT32_MAX : v) >> (32 - bits);
    for (int i = 0; i < bits / 8; i++) p[i] = (uint8_t)(u >> 8 * i);
}

EXPORT uint32_t EdsAfcInitialize(void) { return 0; }
EXPORT uint32_t EdsAfcTerminate(void) { return 0; }

EXPORT uint32_t EdsAfcRelease(Audio *a) {
    if (!a) return ERR_PARAM;
    free(a->pcm), free(a);
    return 0;
}

/* a UTF-16 file name as UTF-8, for fopen */
static FILE *open_utf16(const uint16_t *w, const char *mode) {
    char name[4096];
    size_t n = 0;
    for (; w && *w && n + 4 < sizeof name; w++) {
        uint32_t c = *w;
        if (c >= 0xd800 && c < 0xdc00 && w[1] >= 0xdc00 && w[1] < 0xe000) c = 0x10000 + ((c - 0xd800) << 10) + (*++w - 0xdc00);
        if (c < 0x80) name[n++] = (char)c;
        else if (c < 0x800) name[n++] = (char)(0xc0 | c >> 6), name[n++] = (char)(0x80 | (c & 0x3f));
        else if (c < 0x10000) name[n++] = (char)(0xe0 | c >> 12), name[n++] = (char)(0x80 | (c >> 6 & 0x3f)), name[n++] = (char)(0x80 | (c & 0x3f));
        else name[n++] = (char)(0xf0 | c >> 18), name[n++] = (char)(0x80 | (c >> 12 & 0x3f)), name[n++] = (char)(0x80 | (c >> 6 & 0x3f)), name[n++] = (char)(0x80 | (c & 0x3f));
    }
    name[n] = 0;
    return w ? fopen(name, mode) : NULL;
}

EXPORT uint32_t EdsAfcCreateRef(const uint16_t *file, uint32_t disposition, uint32_t access, Audio **out) {
    (void)disposition, (void)access;
    *out = NULL;
    FILE *f = open_utf16(file, "rb");
    if (!f) return ERR_FILE;
    uint8_t h[12], ch[8], fmt[16] = {0};
    uint8_t *data = NULL;
    uint32_t len = 0, got_fmt = 0, err = ERR_FORMAT;
    if (fread(h, 1, 12, f) == 12 && !memcmp(h, "RIFF", 4) && !memcmp(h + 8, "WAVE", 4))
        while (!data && fread(ch, 1, 8, f) == 8) {
            uint32_t n = le(ch + 4, 4);
            if (!memcmp(ch, "fmt ", 4) && n >= 16) {
                got_fmt = fread(fmt, 1, 16, f) == 16;
                fseek(f, (n - 16) + (n & 1), SEEK_CUR);
            } else if (!memcmp(ch, "data", 4) && got_fmt) {
                data = malloc(n ? n : 1);
                len = (uint32_t)fread(data, 1, n, f);
            } else
                fseek(f, n + (n & 1), SEEK_CUR);
        }
    fclose(f);
    int tag = (int)le(fmt, 2), chans = (int)le(fmt + 2, 2), rate = (int)le(fmt + 4, 4), bits = (int)le(fmt + 14, 2);
    if (data && (tag == 1 || tag == 0xFFFE) && chans > 0 && rate > 0 && bits % 8 == 0 && bits >= 8 && bits <= 32) {
        Audio *a = calloc(1, sizeof *a);
        a->fmt[0] = a->want[0] = rate, a->fmt[1] = a->want[1] = bits, a->fmt[2] = a->want[2] = chans;
        a->frames = len / (uint32_t)(chans * bits / 8);
        a->pcm = malloc(((size_t)a->frames * chans + 1) * sizeof(float));
        for (size_t i = 0; i < (size_t)a->frames * chans; i++) a->pcm[i] = sample_in(data + i * (bits / 8), bits);
        *out = a, err = 0;
    }
    free(data);
    return err;
}

static int32_t *prop(Audio *a, uint32_t id, int want) {
    return id >= 0x8000 && id <= 0x8002 ? &(want ? a->want : a->fmt)[id - 0x8000] : NULL;
}

EXPORT uint32_t EdsAfcGetPropertySize(Audio *a, uint32_t id, int32_t param, uint32_t *type, int32_t *size) {
    (void)param;
    if (!a) return ERR_PARAM;
    if (!prop(a, id, 0)) return ERR_PROP;
    *type = 8, *size = 4; /* Int32 */
    return 0;
}

EXPORT uint32_t EdsAfcGetPropertyData(Audio *a, uint32_t id, int32_t param, int32_t size, void *out) {
    (void)param;
    if (!a || !out || size < 1) return ERR_PARAM;
    int32_t *v = prop(a, id, 0);
    if (!v) return ERR_PROP;
    memcpy(out, v, size < 4 ? size : 4);
    return 0;
}

EXPORT uint32_t EdsAfcSetPropertyData(Audio *a, uint32_t id, int32_t param, int32_t size, const void *in) {
    (void)param;
    if (!a || !in || size < 4) return ERR_PARAM;
    int32_t *v = prop(a, id, 1), x;
    memcpy(&x, in, 4);
    if (!v) return ERR_PROP;
    if (x <= 0 || (id == 0x8001 && (x % 8 || x > 32))) return ERR_PARAM;
    *v = x;
    return 0;
}

EXPORT uint32_t EdsAfcConvert(Audio *a, const uint16_t *file) {
    if (!a || !file) return ERR_PARAM;
    int rate = a->want[0], bps = a->want[1] / 8, chans = a->want[2], in_ch = a->fmt[2];
    uint32_t frames = (uint32_t)((uint64_t)a->frames * rate / a->fmt[0]);
    uint32_t bytes = frames * chans * bps;
    uint8_t *buf = malloc(44 + (size_t)bytes), *p = buf + 44;
    for (uint32_t i = 0; i < frames; i++) {
        double pos = (double)i * a->fmt[0] / rate, t = pos - (uint32_t)pos;
        uint32_t i0 = (uint32_t)pos, i1 = i0 + 1 < a->frames ? i0 + 1 : i0;
        for (int c = 0; c < chans; c++, p += bps) {
            float s = 0; /* an output channel takes the mean of the input channels that fold onto it */
            int n = 0;
            for (int k = c % in_ch; k < in_ch; k += chans, n++)
                s += (float)((1 - t) * a->pcm[(size_t)i0 * in_ch + k] + t * a->pcm[(size_t)i1 * in_ch + k]);
            sample_out(p, bps * 8, s / n);
        }
    }
    uint32_t hdr[] = {0x46464952, 36 + bytes, 0x45564157, 0x20746d66, 16, (uint32_t)(1 | chans << 16),
                      (uint32_t)rate, (uint32_t)(rate * chans * bps), (uint32_t)(chans * bps | bps * 8 << 16),
                      0x61746164, bytes};
    memcpy(buf, hdr, 44);
    FILE *f = open_utf16(file, "wb");
    size_t w = f ? fwrite(buf, 1, 44 + (size_t)bytes, f) : 0;
    if (f && fclose(f)) w = 0;
    free(buf);
    return w == 44 + (size_t)bytes ? 0 : ERR_FILE;
}
