/* Stand-in for LaunchChecker.dll, the component update library behind 005's AUManager (root
 * certificates). There is no update server here: the server is a local folder,
 * AU_STANDIN_DIR (default ~/.au-standin), holding
 *   AULatest.xml     the latest components offered, e.g.
 *                    <LatestComponentList><Component ID="root1" Version="1.0.0.0" Path="root1.cer" /></LatestComponentList>
 *                    (Path: the component's file, relative to the folder); missing = nothing offered
 *   AUInstalled.xml  the installed components (ID, Path, Version), written by UpdateComponents, which
 *                    copies each added or updated file into installed/; missing = nothing installed
 * The lists are exchanged with the caller as XML files; return values are AUForCWDC8.AUErrorID. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

/* AUErrorID values; the progress callback gets the install step numbered as CA301UI.AUActionType */
enum { SUCCESS = 0, INTERNAL_AUW_ERROR = 10, COMMON_INTERNAL_ERROR = 11, ACTION_INSTALL = 5 };
#define MAXC 64
typedef struct { char id[256], ver[64], path[1024], action[16]; } comp;
typedef int (*progress_cb)(int type, unsigned progress, const char *id, unsigned cur, unsigned total,
                           unsigned long long curSum, unsigned long long totalSum);

static void dir_path(char *out, size_t n, const char *name)
{
    const char *d = getenv("AU_STANDIN_DIR"), *h = getenv("HOME");
    if (d && *d) snprintf(out, n, "%s/%s", d, name);
    else snprintf(out, n, "%s/.au-standin/%s", h ? h : ".", name);
}

static char *slurp(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *b = malloc(n + 1);
    n = (long)fread(b, 1, n, f);
    b[n] = 0;
    fclose(f);
    return b;
}

/* Value of attribute name inside the element text [e, end). */
static void attr(const char *e, const char *end, const char *name, char *out, size_t n)
{
    char key[32];
    snprintf(key, sizeof key, " %s=\"", name);
    out[0] = 0;
    const char *p = strstr(e, key), *q;
    if (!p || p >= end) return;
    p += strlen(key);
    if (!(q = strchr(p, '"')) || q > end) return;
    size_t l = (size_t)(q - p) < n - 1 ? (size_t)(q - p) : n - 1;
    memcpy(out, p, l);
    out[l] = 0;
}

/* The <Component .../> elements of a list file: their count, -1 when the file is unreadable. */
static int read_list(const char *path, comp *c, char **text)
{
    char *b = slurp(path);
    int n = 0;
    if (!b) return -1;
    for (char *p = strstr(b, "<Component"); p && n < MAXC; p = strstr(p + 1, "<Component"), n++) {
        char *end = strchr(p, '>');
        if (!end) break;
        attr(p, end, "ID", c[n].id, sizeof c[n].id);
        attr(p, end, "Version", c[n].ver, sizeof c[n].ver);
        attr(p, end, "Path", c[n].path, sizeof c[n].path);
        attr(p, end, "Action", c[n].action, sizeof c[n].action);
    }
    if (text) *text = b; else free(b);
    return n;
}

static int write_list(const char *path, const char *root, const comp *c, int n)
{
    FILE *f = fopen(path, "w");
    if (!f) return -1;
    fprintf(f, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<%s>\n", root);
    for (int i = 0; i < n; i++)
        fprintf(f, "  <Component ID=\"%s\" Path=\"%s\" Version=\"%s\" />\n", c[i].id, c[i].path, c[i].ver);
    fprintf(f, "</%s>\n", root);
    return fclose(f) ? -1 : 0;
}

/* Hands the folder's list file (or an empty list) to the caller at xmlPath. */
static int copy_list(const char *file, const char *root, const char *xmlPath)
{
    static comp c[MAXC];
    char p[1024];
    dir_path(p, sizeof p, file);
    int n = read_list(p, c, NULL);
    return write_list(xmlPath, root, c, n < 0 ? 0 : n) ? COMMON_INTERNAL_ERROR : SUCCESS;
}

static int copy_file(const char *from, const char *to)
{
    FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
    char buf[8192];
    size_t n;
    int err = !out;
    while (out && (n = fread(buf, 1, sizeof buf, in)) > 0) err |= fwrite(buf, 1, n, out) != n;
    if (in) fclose(in);
    if (out) err |= fclose(out) != 0;
    return err;
}

int SupportComponentsManagement(void) { return SUCCESS; }

int GetInstalledComponentList(const char *appName, const char *xmlPath, const char *componentType)
{
    return copy_list("AUInstalled.xml", "InstalledComponentList", xmlPath);
}

int GetLatestComponentList(const char *xmlPath, const char *componentType, const char *version)
{
    return copy_list("AULatest.xml", "LatestComponentList", xmlPath);
}

/* Adds or updates each component of the action list from the latest files and writes each one's
 * Result (and installed Path) back into the action list file. */
int UpdateComponents(const char *parentAppName, const char *actionXml, const char *componentType, progress_cb cb)
{
    static comp act[MAXC], latest[MAXC], inst[MAXC];
    char p[1024], src[1024], *text;
    int result[MAXC], stop = 0;
    int na = read_list(actionXml, act, &text);
    if (na < 0) return COMMON_INTERNAL_ERROR;
    dir_path(p, sizeof p, "AULatest.xml");
    int nl = read_list(p, latest, NULL);
    dir_path(p, sizeof p, "AUInstalled.xml");
    int ni = read_list(p, inst, NULL);
    if (ni < 0) ni = 0;
    dir_path(p, sizeof p, "installed");
    mkdir(p, 0777);

    for (int i = 0; i < na; i++) {
        int l = 0, k = 0;
        result[i] = INTERNAL_AUW_ERROR;
        if (stop) continue;
        while (l < nl && strcmp(latest[l].id, act[i].id)) l++;
        while (k < ni && strcmp(inst[k].id, act[i].id)) k++;
        if (l < nl && (!strcmp(act[i].action, "ADD") || !strcmp(act[i].action, "UPDATE"))) {
            const char *base = strrchr(latest[l].path, '/');
            dir_path(src, sizeof src, latest[l].path);
            snprintf(act[i].path, sizeof act[i].path, "%s/%s", p, base ? base + 1 : latest[l].path);
            if (!copy_file(src, act[i].path)) {
                inst[k] = act[i];
                if (k == ni) ni++;
                result[i] = SUCCESS;
            }
        }
        stop = cb && !cb(ACTION_INSTALL, (i + 1) * 100u / na, act[i].id, i + 1, na, i + 1, na);
    }

    dir_path(src, sizeof src, "AUInstalled.xml");
    int err = write_list(src, "InstalledComponentList", inst, ni);
    char *first = strstr(text, "<Component");
    FILE *f = first ? fopen(actionXml, "w") : NULL;
    if (f) {
        fwrite(text, 1, first - text, f);
        for (int i = 0; i < na; i++)
            fprintf(f, "<Component Action=\"%s\" Result=\"%d\" ID=\"%s\" Path=\"%s\" Version=\"%s\" />\n",
                    act[i].action, result[i], act[i].id, act[i].path, act[i].ver);
        fprintf(f, "</ActionList>\n");
        err |= fclose(f) != 0;
    }
    free(text);
    return err || !f || stop ? INTERNAL_AUW_ERROR : SUCCESS;
}
