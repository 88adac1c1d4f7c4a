/*
 * Stand-in for EdsCh.dll (P/Invoked by EDSDKLib/EdsCh.cs in 007 and 004): the history of the
 * camera models that were connected, which EdsChIsSupport answers from. It starts empty, grants
 * nothing by itself and grows only by EdsChSetHistory (CameraListController, per connected camera).
 * Kept in a text file, one hex model id a line: $EDSCH_HISTORY_FILE, else
 * $XDG_DATA_HOME/EdsCh/history, else ~/.local/share/EdsCh/history. At most 50 ids (the caller's
 * buffer holds 50), the oldest dropped first.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))
#define MAX_MODELS 50
#define ERR_FILE 0x20u

static const char *history_file(int make_dir) {
    static char path[4200];
    const char *f = getenv("EDSCH_HISTORY_FILE"), *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    if (f) return f;
    if (data) snprintf(path, sizeof path, "%s/EdsCh", data);
    else snprintf(path, sizeof path, "%s/.local/share/EdsCh", home ? home : "/tmp");
    for (char *s = path + 1; make_dir && (s = strchr(s, '/')); *s++ = '/') *s = 0, mkdir(path, 0700);
    if (make_dir) mkdir(path, 0700);
    strcat(path, "/history");
    return path;
}

static int load(uint32_t *ids) {
    int n = 0;
    FILE *f = fopen(history_file(0), "r");
    while (f && n < MAX_MODELS && fscanf(f, "%x", &ids[n]) == 1) n++;
    if (f) fclose(f);
    return n;
}

static uint32_t save(const uint32_t *ids, int n) {
    FILE *f = fopen(history_file(1), "w");
    if (!f) return ERR_FILE;
    for (int i = 0; i < n; i++) fprintf(f, "%08x\n", ids[i]);
    return fclose(f) == 0 ? 0 : ERR_FILE;
}

EXPORT uint32_t EdsChInitialize(uint32_t command) {
    (void)command;
    return 0;
}

EXPORT uint32_t EdsChResetHistory(void) { return save(NULL, 0); }

EXPORT uint32_t EdsChGetHistory(int32_t *out, int32_t *outCount) {
    uint32_t ids[MAX_MODELS];
    int n = load(ids);
    if (out) memcpy(out, ids, n * sizeof ids[0]);
    *outCount = out ? n : 0;
    return out ? 0 : 0x60u;
}

EXPORT uint32_t EdsChSetHistory(uint32_t model) {
    uint32_t ids[MAX_MODELS + 1];
    int n = load(ids);
    for (int i = 0; i < n; i++)
        if (ids[i] == model) return 0;
    if (n == MAX_MODELS) memmove(ids, ids + 1, --n * sizeof ids[0]);
    ids[n++] = model;
    return save(ids, n);
}
