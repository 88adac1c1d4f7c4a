/*
 * Stand-in for the Windows API functions (kernel32, advapi32, user32, gdi32) that the programs'
 * own code P/Invokes as it runs here and that Mono does not have. Mono loads it for those DLL
 * names through the dllmap in the program's .config (stubs/Win32/dllmap.config).
 *
 * Mailslots are Unix datagram sockets in $WIN32_MAILSLOT_DIR (default $XDG_RUNTIME_DIR/win32-mailslots,
 * else /tmp/win32-mailslots-<uid>), one per slot, named from the slot name: a server made by
 * CreateMailslot receives what clients opened by CreateFile write, one message per WriteFile,
 * across processes; CreateFile fails when no process serves the slot. A handle is the descriptor.
 * Mono's FileStream accepts only handles Mono opened itself, so the slot that 007's EuIfMailslot
 * reads through a FileStream (CreateMailslot by that exact name) is refused instead.
 * Window calls: there is no native message queue here (Mono's Windows Forms keeps its own), so a
 * peek finds nothing queued; windows have no system menu; focus/show requests are accepted.
 */
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <sys/un.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#define INVALID ((intptr_t)-1)
typedef int BOOL;

/* Strings come as UTF-8, or UTF-16 where the import says CharSet.Unicode; a path never has a
 * NUL as its second byte in UTF-8, so that tells them apart (only ASCII is kept from UTF-16). */
static const char *narrow(const char *s, char *buf, size_t n) {
    if (!s || !s[0] || s[1]) return s;
    size_t i = 0;
    for (const uint16_t *w = (const uint16_t *)s; *w && i + 1 < n; w++) buf[i++] = *w < 128 ? (char)*w : '_';
    buf[i] = 0;
    return buf;
}

/* ---- mailslots ---- */
static char server_paths[1024][108];

static int slot_path(const char *name, struct sockaddr_un *a) {
    char dir[200], buf[512];
    name = narrow(name, buf, sizeof buf);
    if (!name || (strncasecmp(name + 1, "\\.\\mailslot\\", 12) && strncasecmp(name + 1, "\\*\\mailslot\\", 12)))
        return 0;
    const char *d = getenv("WIN32_MAILSLOT_DIR"), *rt = getenv("XDG_RUNTIME_DIR");
    if (d) snprintf(dir, sizeof dir, "%s", d);
    else if (rt) snprintf(dir, sizeof dir, "%s/win32-mailslots", rt);
    else snprintf(dir, sizeof dir, "/tmp/win32-mailslots-%u", (unsigned)getuid());
    mkdir(dir, 0700);
    memset(a, 0, sizeof *a);
    a->sun_family = AF_UNIX;
    int n = snprintf(a->sun_path, sizeof a->sun_path, "%s/%s", dir, name + 13);
    for (char *p = a->sun_path + strlen(dir) + 1; *p; p++)
        *p = *p == '\\' || *p == '/' ? '_' : (*p >= 'A' && *p <= 'Z' ? *p + 32 : *p);
    return n < (int)sizeof a->sun_path;
}

static intptr_t open_slot(const char *name, int server) {
    struct sockaddr_un a;
    if (!slot_path(name, &a)) return INVALID;
    int fd = socket(AF_UNIX, SOCK_DGRAM | SOCK_CLOEXEC, 0);
    if (fd < 0) return INVALID;
    int served = connect(fd, (struct sockaddr *)&a, sizeof a) == 0;
    if (server && !served) {
        close(fd), fd = socket(AF_UNIX, SOCK_DGRAM | SOCK_CLOEXEC, 0);
        unlink(a.sun_path);
        served = bind(fd, (struct sockaddr *)&a, sizeof a) == 0 && fd < 1024;
        if (served) strcpy(server_paths[fd], a.sun_path);
    } else if (server)
        served = 0; /* another process serves this slot */
    if (!served) {
        close(fd);
        return INVALID;
    }
    return fd;
}

EXPORT intptr_t CreateMailslotA(const char *name, uint32_t maxSize, uint32_t readTimeout, void *sa) {
    (void)maxSize, (void)readTimeout, (void)sa;
    return open_slot(name, 1);
}
EXPORT intptr_t CreateMailslot(const char *name, uint32_t maxSize, uint32_t readTimeout, void *sa) {
    (void)name, (void)maxSize, (void)readTimeout, (void)sa;
    return INVALID; /* 007's EuIfMailslot: read through a FileStream, see above */
}

EXPORT intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *sa, uint32_t disposition,
                           uint32_t flags, intptr_t tmpl) {
    (void)access, (void)share, (void)sa, (void)disposition, (void)flags, (void)tmpl;
    return open_slot(name, 0);
}
EXPORT intptr_t CreateFileA(const char *n, uint32_t a, uint32_t s, void *sa, uint32_t d, uint32_t f, intptr_t t) {
    return CreateFile(n, a, s, sa, d, f, t);
}
EXPORT intptr_t CreateFileW(const char *n, uint32_t a, uint32_t s, void *sa, uint32_t d, uint32_t f, intptr_t t) {
    return CreateFile(n, a, s, sa, d, f, t);
}

/* nextSize is -1 (MAILSLOT_NO_MESSAGE) and count 0 when nothing waits. */
EXPORT BOOL GetMailslotInfo(intptr_t h, int32_t *maxSize, int32_t *nextSize, int32_t *count, int32_t *timeout) {
    ssize_t n = recv((int)h, NULL, 0, MSG_PEEK | MSG_TRUNC | MSG_DONTWAIT);
    if (n < 0 && errno != EAGAIN && errno != EWOULDBLOCK) return 0;
    if (maxSize) *maxSize = 0;
    if (timeout) *timeout = 0;
    if (nextSize) *nextSize = n < 0 ? -1 : (int32_t)n;
    if (count) *count = n < 0 ? 0 : 1;
    return 1;
}

EXPORT BOOL ReadFile(intptr_t h, void *buf, uint32_t n, uint32_t *read_, void *ovl) {
    (void)ovl;
    ssize_t r = read((int)h, buf, n);
    if (read_) *read_ = r < 0 ? 0 : (uint32_t)r;
    return r >= 0;
}

EXPORT BOOL WriteFile(intptr_t h, const void *buf, uint32_t n, uint32_t *written, void *ovl) {
    (void)ovl;
    ssize_t w = write((int)h, buf, n);
    if (written) *written = w < 0 ? 0 : (uint32_t)w;
    return w >= 0;
}

EXPORT BOOL CloseHandle(intptr_t h) {
    if (h >= 0 && h < 1024 && server_paths[h][0]) unlink(server_paths[h]), server_paths[h][0] = 0;
    return h >= 0 && close((int)h) == 0;
}

/* ---- files and disks ---- */
/* Makes <path>/<first 3 of prefix><hex>.TMP and returns its number (unique == 0), as Windows does. */
static uint32_t temp_name(const char *path, const char *prefix, uint32_t unique, char *out) {
    char p[512], pre[16];
    path = narrow(path, p, sizeof p), prefix = narrow(prefix, pre, sizeof pre);
    uint32_t u = unique ? unique : ((uint32_t)time(NULL) ^ (uint32_t)getpid()) & 0xffff;
    for (int i = 0; i < 0x10000; i++, u = (u + 1) & 0xffff) {
        if (!u) continue;
        snprintf(out, 260, "%s%s%.3s%X.TMP", path, path[0] && path[strlen(path) - 1] != '/' ? "/" : "", prefix, u);
        if (unique) return unique;
        int fd = open(out, O_CREAT | O_EXCL | O_WRONLY, 0644);
        if (fd >= 0) return close(fd), u;
        if (errno != EEXIST) break;
    }
    return 0;
}
EXPORT uint32_t GetTempFileName(const char *path, const char *prefix, uint32_t unique, char *out) {
    return temp_name(path, prefix, unique, out);
}
EXPORT uint32_t GetTempFileNameA(const char *path, const char *prefix, uint32_t unique, char *out) {
    return temp_name(path, prefix, unique, out);
}

/* DRIVE_NO_ROOT_DIR (1) for a missing path, else DRIVE_FIXED (3); NULL is the current folder. */
EXPORT int32_t GetDriveType(const char *root) {
    char b[512];
    struct stat st;
    root = narrow(root, b, sizeof b);
    return stat(root ? root : ".", &st) == 0 ? 3 : 1;
}
EXPORT int32_t GetDriveTypeA(const char *root) { return GetDriveType(root); }
EXPORT int32_t GetDriveTypeW(const char *root) { return GetDriveType(root); }

EXPORT BOOL GetDiskFreeSpaceExA(const char *dir, uint64_t *freeToCaller, uint64_t *total, uint64_t *totalFree) {
    struct statvfs v;
    if (statvfs(dir ? dir : ".", &v) != 0) return 0;
    if (freeToCaller) *freeToCaller = (uint64_t)v.f_bavail * v.f_frsize;
    if (total) *total = (uint64_t)v.f_blocks * v.f_frsize;
    if (totalFree) *totalFree = (uint64_t)v.f_bfree * v.f_frsize;
    return 1;
}

EXPORT BOOL GetDiskFreeSpace(const char *root, uint32_t *sectorsPerCluster, uint32_t *bytesPerSector,
                             uint32_t *freeClusters, uint32_t *totalClusters) {
    struct statvfs v;
    if (statvfs(root ? root : ".", &v) != 0) return 0;
    *bytesPerSector = 512, *sectorsPerCluster = v.f_frsize >= 512 ? (uint32_t)(v.f_frsize / 512) : 1;
    *freeClusters = v.f_bavail > UINT32_MAX ? UINT32_MAX : (uint32_t)v.f_bavail;
    *totalClusters = v.f_blocks > UINT32_MAX ? UINT32_MAX : (uint32_t)v.f_blocks;
    return 1;
}
EXPORT BOOL GetDiskFreeSpaceA(const char *r, uint32_t *a, uint32_t *b, uint32_t *c, uint32_t *d) {
    return GetDiskFreeSpace(r, a, b, c, d);
}

/* ---- advapi32: security descriptors are not kept here; any caller may use a slot ---- */
EXPORT BOOL InitializeSecurityDescriptor(void *sd, uint32_t revision) { return sd && revision == 1; }
EXPORT BOOL SetSecurityDescriptorDacl(void *sd, BOOL present, void *dacl, BOOL defaulted) {
    (void)present, (void)dacl, (void)defaulted;
    return sd != NULL;
}

/* ---- user32 ---- */
EXPORT BOOL PeekMessage(void *msg, intptr_t hwnd, uint32_t min, uint32_t max, uint32_t remove) {
    (void)msg, (void)hwnd, (void)min, (void)max, (void)remove;
    return 0;
}
EXPORT BOOL PeekMessageA(void *m, intptr_t h, uint32_t a, uint32_t b, uint32_t r) { return PeekMessage(m, h, a, b, r); }
EXPORT BOOL PeekMessageW(void *m, intptr_t h, uint32_t a, uint32_t b, uint32_t r) { return PeekMessage(m, h, a, b, r); }
EXPORT BOOL TranslateMessage(const void *msg) { (void)msg; return 0; }
EXPORT intptr_t DispatchMessage(const void *msg) { (void)msg; return 0; }
EXPORT intptr_t DispatchMessageA(const void *msg) { (void)msg; return 0; }
EXPORT intptr_t DispatchMessageW(const void *msg) { (void)msg; return 0; }
EXPORT intptr_t GetSystemMenu(intptr_t hwnd, uint32_t revert) { (void)hwnd, (void)revert; return 0; }
EXPORT BOOL SetForegroundWindow(intptr_t hwnd) { return hwnd != 0; }
EXPORT BOOL ShowWindowAsync(intptr_t hwnd, int32_t cmd) { (void)cmd; return hwnd != 0; }
EXPORT BOOL IsIconic(intptr_t hwnd) { (void)hwnd; return 0; }
EXPORT BOOL ReleaseCapture(void) { return 1; }
/* Mono's controls take no native list-view messages, so a message sent here is not handled. */
EXPORT intptr_t SendMessage(intptr_t hwnd, uint32_t msg, intptr_t wParam, void *lParam) {
    (void)hwnd, (void)msg, (void)wParam, (void)lParam;
    return 0;
}

/* LoadIcon: a blank 32x32 icon made by libgdiplus, whose icons are its bitmaps. */
static void *gdiplus(const char *fn) {
    static void *lib;
    if (!lib) lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    return lib ? dlsym(lib, fn) : NULL;
}
EXPORT intptr_t LoadIcon(intptr_t inst, intptr_t name) {
    (void)inst, (void)name;
    int (*create)(int, int, int, int, void *, void **) = gdiplus("GdipCreateBitmapFromScan0");
    int (*to_icon)(void *, intptr_t *) = gdiplus("GdipCreateHICONFromBitmap");
    int (*dispose)(void *) = gdiplus("GdipDisposeImage");
    void *bmp = NULL;
    intptr_t icon = 0;
    if (create && to_icon && dispose && create(32, 32, 0, 0x26200A /* 32bpp ARGB */, NULL, &bmp) == 0)
        to_icon(bmp, &icon), dispose(bmp);
    return icon;
}
EXPORT intptr_t LoadIconA(intptr_t i, intptr_t n) { return LoadIcon(i, n); }
EXPORT intptr_t LoadIconW(intptr_t i, intptr_t n) { return LoadIcon(i, n); }

/* ---- gdi32: an HBITMAP from Mono's Bitmap.GetHbitmap is a libgdiplus image ---- */
EXPORT BOOL DeleteObject(void *obj) {
    int (*dispose)(void *) = gdiplus("GdipDisposeImage");
    return obj && dispose && dispose(obj) == 0;
}
