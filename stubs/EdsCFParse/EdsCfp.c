/*
 * Stand-in for the native container parsers EdsCFParse.dll (settings files and camera property
 * blobs, P/Invoked by 007 EDSDKLib/EdsCFParse.cs) and EdsNIFParse.dll (network setting
 * containers, P/Invoked by 003 NIFParseWrap.cs). One source, built twice: plain for EdsCFParse,
 * with -DEDS_NIF for EdsNIFParse (the two differ in EdsCfpCreateEmptyRef and in the NIF schema).
 *
 * A reference is a node: a kind plus a list of items (id, param, type, bytes), where an item may
 * hold one child node (type 103) or an array of them (type 104). Bytes of a tree:
 *   root:  "EDSCFP01" u32 kind, i32 param, u32 length of the items, items...
 *   item:  u32 id, i32 param, u32 type, u32 size, size bytes of payload
 *   payload of a container: u32 kind, items...; of an array: u32 count, then per element
 *   u32 length, u32 kind, items...   (all little-endian as the machine stores them)
 * CFParse: properties are items made on first set. A blob property (camera data: the picture
 * style user parameter, strobo status, IPTC, lens, work data) reads back as the tree's own bytes
 * after a header {u32 valid=1, u32 size, char caption[32]}; setting any property to a value that
 * holds such bytes merges the tree it carries instead. A property's description is the item
 * (id, DESC_PARAM).
 * NIF: each container kind has the fixed items of the schema below; the AES key and IV come from
 * EDS_NIF_AES_KEY / EDS_NIF_AES_IV (32 hex digits each) or the file EDS_NIF_AES_FILE (default
 * $XDG_CONFIG_HOME or ~/.config, EdsNIFParse/aes.key: 32 bytes), made with random bytes once.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))
#define OK 0u
#define ERR_SIZE 0xff02u
#define ERR_TYPE 0xff01u
#define ERR_NOT_FOUND 0xff0bu
#define ERR_NOT_EXIST 0xff0cu
#define ERR_PARAM 0x60u
#define ERR_DESERIALIZE 0x100000u
#define ERR_PROP_MISSING 0x53u
#define T_CONTAINER 103u
#define T_ARRAY 104u
#define T_CHOICE 199u /* schema only: a container slot holding one of several kinds */
#define DESC_PARAM 0x7fff0000
/* a bool item (105) holds 4 bytes and is read and written as a UInt32 (108) too */
#define SAME_TYPE(item, t) ((item) == (t) || ((item) == 105u && (t) == 108u))
static const char MAGIC[8] = {'E', 'D', 'S', 'C', 'F', 'P', '0', '1'};

typedef struct Node Node;
typedef struct {
    uint32_t id, type, size;
    int32_t param;
    uint8_t *data;
    Node *child;
    Node **elems;
    int n;
} Item;
struct Node {
    uint32_t kind;
    int32_t param;
    int refs;
    Node *parent;
    Item *items;
    int nitems;
    char *path;
    int writable;
};

#ifdef EDS_NIF
/* id, parent kind, type, size: the containers and data items of 003's ContainerID numbering. */
static const uint32_t SCHEMA[][4] = {
    {1, 0, 103, 0}, {2, 0, 103, 0},
    {26, 1, 106, 8}, {27, 1, 108, 4}, {28, 1, 107, 8}, {29, 1, 106, 32}, {30, 1, 109, 8},
    {3, 2, 103, 0},
    {31, 3, 106, 32}, {32, 3, 108, 4}, {33, 3, 108, 4}, {34, 3, 108, 4}, {35, 3, 108, 4},
    {4, 3, 104, 0}, {9, 3, 104, 0},
    {36, 4, 106, 32}, {37, 4, 108, 4}, {38, 4, 105, 4}, {5, 4, 103, 0}, {7, 4, 103, 0}, {8, 4, 103, 0},
    {39, 5, 108, 4}, {40, 5, 106, 32}, {41, 5, 108, 4}, {42, 5, 108, 4}, {6, 5, 103, 0},
    {43, 6, 108, 4}, {44, 6, 108, 4}, {45, 6, 108, 4}, {46, 6, 106, 64},
    {47, 7, 108, 4}, {48, 7, 107, 4}, {49, 7, 107, 4}, {50, 7, 107, 4}, {51, 7, 107, 4},
    {52, 7, 107, 4}, {53, 7, 108, 4},
    {54, 8, 108, 4}, {55, 8, 108, 4}, {56, 8, 105, 4}, {57, 8, 106, 40}, {58, 8, 108, 4},
    {59, 8, 106, 40}, {60, 8, 106, 40}, {61, 8, 106, 40}, {62, 8, 108, 4}, {63, 8, 108, 4},
    {64, 8, 108, 4}, {65, 8, 108, 4},
    {66, 9, 106, 32}, {67, 9, 108, 4}, {10, 9, T_CHOICE, 0},
    {11, 10, 103, 0}, {15, 10, 103, 0}, {17, 10, 103, 0}, {20, 10, 103, 0}, {22, 10, 103, 0},
    {24, 10, 103, 0},
    {68, 11, 108, 4}, {12, 11, 103, 0}, {13, 11, 103, 0}, {14, 11, 103, 0},
    {69, 12, 108, 4}, {70, 12, 106, 128}, {71, 12, 106, 64}, {72, 12, 106, 64}, {73, 12, 106, 128},
    {74, 12, 108, 4}, {75, 12, 108, 4}, {76, 12, 108, 4}, {77, 12, 108, 4}, {78, 12, 108, 4},
    {79, 12, 108, 4}, {80, 12, 106, 128}, {81, 12, 108, 4},
    {82, 13, 108, 4}, {83, 13, 108, 4},
    {84, 14, 108, 4}, {85, 14, 106, 64}, {86, 14, 106, 64},
    {16, 15, 103, 0}, {87, 16, 107, 16}, {88, 16, 107, 64}, {89, 16, 107, 6},
    {18, 17, 103, 0}, {19, 17, 103, 0}, {90, 18, 107, 16}, {91, 18, 107, 64}, {92, 18, 107, 6},
    {93, 19, 108, 4}, {94, 19, 108, 4}, {95, 19, 108, 4}, {96, 19, 108, 4}, {97, 19, 108, 4},
    {21, 20, 103, 0}, {98, 21, 107, 16}, {99, 21, 107, 64}, {100, 21, 107, 6},
    {23, 22, 103, 0}, {101, 23, 107, 16}, {102, 23, 107, 64}, {103, 23, 107, 6},
    {25, 24, 103, 0}, {104, 25, 108, 4}, {105, 25, 108, 4}, {106, 25, 108, 4}, {107, 25, 108, 4},
    {108, 25, 108, 4}, {109, 25, 107, 4}, {110, 25, 108, 4}, {111, 25, 108, 4}, {112, 25, 108, 4},
};
#define NSCHEMA (int)(sizeof SCHEMA / sizeof SCHEMA[0])
#else
#define NSCHEMA 0
static const uint32_t SCHEMA[1][4];
#endif

static Item *add_item(Node *n, uint32_t id, int32_t param, uint32_t type, uint32_t size) {
    n->items = realloc(n->items, (n->nitems + 1) * sizeof(Item));
    Item *it = &n->items[n->nitems++];
    memset(it, 0, sizeof *it);
    it->id = id, it->param = param, it->type = type, it->size = size;
    it->data = calloc(1, size ? size : 1);
    return it;
}

static Node *new_node(uint32_t kind, int32_t param) {
    Node *n = calloc(1, sizeof(Node));
    n->kind = kind, n->param = param, n->refs = 1;
    for (int i = 0; i < NSCHEMA; i++)
        if (SCHEMA[i][1] == kind && kind != 10)
            add_item(n, SCHEMA[i][0], 0, SCHEMA[i][2], SCHEMA[i][3]);
    return n;
}

static void free_node(Node *n) {
    if (!n) return;
    for (int i = 0; i < n->nitems; i++) {
        Item *it = &n->items[i];
        free(it->data);
        free_node(it->child);
        for (int j = 0; j < it->n; j++) free_node(it->elems[j]);
        free(it->elems);
    }
    free(n->items);
    free(n->path);
    free(n);
}

static Item *find(Node *n, uint32_t id, int32_t param) {
    for (int i = 0; n && i < n->nitems; i++)
        if (n->items[i].id == id && n->items[i].param == param) return &n->items[i];
    return NULL;
}

static uint32_t schema_parent(uint32_t id) {
    for (int i = 0; i < NSCHEMA; i++)
        if (SCHEMA[i][0] == id) return SCHEMA[i][1];
    return (uint32_t)-1;
}

/* The item of n that holds a child of kind id: its own slot, or a choice slot allowing id. */
static Item *slot(Node *n, uint32_t id) {
    Item *it = find(n, id, 0);
    return it ? it : find(n, schema_parent(id), 0);
}

static int holds(Item *it) { return it->type == T_CONTAINER || it->type == T_CHOICE; }

/* ---- bytes ---- */
typedef struct { uint8_t *p; size_t len; } Buf;
static void put(Buf *b, const void *src, size_t n) {
    if (b->p) memcpy(b->p + b->len, src, n);
    b->len += n;
}
static void put32(Buf *b, uint32_t v) { put(b, &v, 4); }

static void put_items(Buf *b, Node *n);
static void put_node(Buf *b, Node *n) {
    put32(b, n->kind);
    put_items(b, n);
}
static void put_items(Buf *b, Node *n) {
    for (int i = 0; i < n->nitems; i++) {
        Item *it = &n->items[i];
        put32(b, it->id), put32(b, (uint32_t)it->param), put32(b, it->type);
        size_t at = b->len;
        put32(b, 0);
        if (holds(it)) {
            if (it->child) put_node(b, it->child);
        } else if (it->type == T_ARRAY) {
            put32(b, (uint32_t)it->n);
            for (int j = 0; j < it->n; j++) {
                size_t at2 = b->len;
                put32(b, 0);
                put_node(b, it->elems[j]);
                uint32_t l2 = (uint32_t)(b->len - at2 - 4);
                if (b->p) memcpy(b->p + at2, &l2, 4);
            }
        } else
            put(b, it->data, it->size);
        uint32_t len = (uint32_t)(b->len - at - 4);
        if (b->p) memcpy(b->p + at, &len, 4);
    }
}

static size_t tree_bytes(Node *n, uint8_t *out) {
    Buf b = {out, 0};
    put(&b, MAGIC, 8), put32(&b, n->kind), put32(&b, (uint32_t)n->param), put32(&b, 0);
    put_items(&b, n);
    uint32_t len = (uint32_t)(b.len - 20);
    if (out) memcpy(out + 16, &len, 4);
    return b.len;
}

static int get32(const uint8_t **p, const uint8_t *end, uint32_t *v) {
    if (end - *p < 4) return 0;
    memcpy(v, *p, 4);
    *p += 4;
    return 1;
}

static Node *parse_node(const uint8_t *p, const uint8_t *end);
/* Reads items into n, replacing or adding; returns 0 on malformed bytes. */
static int parse_items(Node *n, const uint8_t *p, const uint8_t *end) {
    while (p < end) {
        uint32_t id, prm, type, size;
        if (!get32(&p, end, &id) || !get32(&p, end, &prm) || !get32(&p, end, &type) ||
            !get32(&p, end, &size) || (size_t)(end - p) < size)
            return 0;
        Item *it = find(n, id, (int32_t)prm);
        if (it && (it->type != type || (!holds(it) && it->type != T_ARRAY && it->size != size))) {
            free(it->data);
            it->data = calloc(1, size ? size : 1), it->size = size, it->type = type;
        } else if (!it)
            it = add_item(n, id, (int32_t)prm, type, type == T_CONTAINER || type == T_CHOICE || type == T_ARRAY ? 0 : size);
        const uint8_t *q = p, *qend = p + size;
        p = qend;
        if (holds(it)) {
            free_node(it->child), it->child = NULL;
            if (size && !(it->child = parse_node(q, qend))) return 0;
            if (it->child) it->child->parent = n;
        } else if (type == T_ARRAY) {
            uint32_t cnt, l;
            if (!get32(&q, qend, &cnt)) return 0;
            for (uint32_t j = 0; j < cnt; j++) {
                Node *e;
                if (!get32(&q, qend, &l) || (size_t)(qend - q) < l || !(e = parse_node(q, q + l))) return 0;
                q += l;
                it->elems = realloc(it->elems, (it->n + 1) * sizeof(Node *));
                it->elems[it->n++] = e, e->parent = n;
            }
        } else
            memcpy(it->data, q, size);
    }
    return 1;
}

static Node *parse_node(const uint8_t *p, const uint8_t *end) {
    uint32_t kind;
    if (!get32(&p, end, &kind)) return NULL;
    Node *n = new_node(kind, 0);
    if (!parse_items(n, p, end)) free_node(n), n = NULL;
    return n;
}

/* Reads the tree's bytes into n (a new node when n is NULL); returns the node or NULL. */
static Node *parse_tree(Node *n, const uint8_t *p, size_t len) {
    uint32_t h[3];
    if (len < 20 || memcmp(p, MAGIC, 8)) return NULL;
    memcpy(h, p + 8, 12);
    if (h[2] > len - 20) return NULL;
    Node *made = n ? NULL : (n = new_node(h[0], (int32_t)h[1]));
    if (parse_items(n, p + 20, p + 20 + h[2])) return n;
    free_node(made);
    return NULL;
}

/* ---- references ---- */
EXPORT uint32_t EdsCfpInitialize(void) { return OK; }
EXPORT uint32_t EdsCfpTerminate(void) { return OK; }
EXPORT uint32_t EdsCfpRetain(Node *r) {
    if (!r) return ERR_PARAM;
    r->refs++;
    return OK;
}
EXPORT uint32_t EdsCfpRelease(Node *r) {
    if (!r) return ERR_PARAM;
    if (--r->refs <= 0 && !r->parent) free_node(r);
    return OK;
}

#ifdef EDS_NIF
EXPORT uint32_t EdsCfpCreateEmptyRef(int32_t version, Node **out) {
    *out = new_node(0, version);
    return OK;
}
#else
EXPORT uint32_t EdsCfpCreateEmptyRef(uint32_t type, int32_t param, Node **out) {
    *out = new_node(type, param);
    return OK;
}
#endif

EXPORT uint32_t EdsCfpCreateRefFromUserBuffer(const uint8_t *buf, uint32_t size, Node **out) {
    *out = buf ? parse_tree(NULL, buf, size) : NULL;
    return *out ? OK : (ERR_DESERIALIZE | ERR_SIZE);
}

/* disposition: 0 CreateNew, 1 CreateAlways, 2 OpenExisting, 3 OpenAlways, 4 TruncateExisting;
 * access: 0 Read, 1 Write, 2 ReadWrite. */
EXPORT uint32_t EdsCfpCreateRef(const char *file, uint32_t disposition, uint32_t access, Node **out) {
    *out = NULL;
    if (!file) return ERR_PARAM;
    FILE *f = fopen(file, "rb");
    if (f && disposition != 1 && disposition != 4) {
        fseek(f, 0, SEEK_END);
        long len = ftell(f);
        rewind(f);
        uint8_t *buf = malloc(len > 0 ? len : 1);
        if (fread(buf, 1, len, f) == (size_t)len) *out = parse_tree(NULL, buf, len);
        free(buf);
        fclose(f);
        if (!*out) return ERR_DESERIALIZE | ERR_SIZE;
    } else {
        if (f) fclose(f);
        if ((!f && (disposition == 2 || disposition == 4)) || (f && disposition == 0)) return ERR_NOT_FOUND;
        *out = new_node(0, 0);
    }
    (*out)->path = strdup(file);
    (*out)->writable = access != 0;
    return OK;
}

EXPORT uint32_t EdsCfpGetSerializeSize(Node *r, int32_t *outSize) {
    if (!r) return ERR_PARAM;
    *outSize = (int32_t)tree_bytes(r, NULL);
    return OK;
}

EXPORT uint32_t EdsCfpSerialize(Node *r, uint8_t *out, int32_t size) {
    if (!r || !out) return ERR_PARAM;
    if ((size_t)size < tree_bytes(r, NULL)) return ERR_SIZE;
    tree_bytes(r, out);
    return OK;
}

/* Writes the tree back to the file the reference was made from. */
EXPORT uint32_t EdsCfpReflectProperty(Node *r) {
    if (!r || !r->path || !r->writable) return ERR_PARAM;
    size_t len = tree_bytes(r, NULL);
    uint8_t *buf = malloc(len);
    tree_bytes(r, buf);
    FILE *f = fopen(r->path, "wb");
    size_t w = f ? fwrite(buf, 1, len, f) : 0;
    if (f) fclose(f);
    free(buf);
    return w == len ? OK : ERR_NOT_FOUND;
}

/* ---- containers (NIF) ---- */
EXPORT uint32_t EdsCfpGetContainerDescCount(Node *r, int32_t *outNum) {
    if (!r) return ERR_PARAM;
    *outNum = r->nitems;
    return OK;
}

EXPORT uint32_t EdsCfpGetContainerDesc(Node *r, uint32_t size, uint32_t *out) {
    if (!r || !out) return ERR_PARAM;
    if (size < (uint32_t)r->nitems * 12) return ERR_SIZE;
    for (int i = 0; i < r->nitems; i++) {
        Item *it = &r->items[i];
        out[i * 3] = it->id;
        out[i * 3 + 1] = it->type == T_ARRAY ? (uint32_t)it->n : it->size;
        out[i * 3 + 2] = it->type == T_CHOICE ? T_CONTAINER : it->type;
    }
    return OK;
}

EXPORT uint32_t EdsCfpCreateContainerWithSubID(Node *r, uint32_t id, Node **out, uint32_t sub) {
    Item *it = r ? find(r, id, 0) : NULL;
    *out = NULL;
    if (!it || !(holds(it) || it->type == T_ARRAY)) return ERR_NOT_FOUND;
    if (it->type == T_CHOICE && schema_parent(sub) != id) return ERR_TYPE;
    *out = new_node(it->type == T_CHOICE ? sub : id, 0);
    return OK;
}

EXPORT uint32_t EdsCfpCreateContainer(Node *r, uint32_t id, Node **out) {
    Item *it = r ? slot(r, id) : NULL;
    *out = NULL;
    if (!it || !(holds(it) || it->type == T_ARRAY)) return ERR_NOT_FOUND;
    *out = new_node(id, 0);
    return OK;
}

EXPORT uint32_t EdsCfpGetContainer(Node *r, uint32_t id, Node **out) {
    Item *it = r ? slot(r, id) : NULL;
    *out = NULL;
    if (!it || !holds(it)) return ERR_NOT_FOUND;
    if (it->child && (it->id == id || it->child->kind == id)) *out = it->child;
    return OK;
}

EXPORT uint32_t EdsCfpSetContainer(Node *r, uint32_t id, Node *c) {
    Item *it = r ? slot(r, id) : NULL;
    if (!it || !holds(it) || !c) return ERR_NOT_FOUND;
    if (c->kind != id) return ERR_TYPE;
    if (it->child != c) free_node(it->child);
    it->child = c, c->parent = r;
    return OK;
}

EXPORT uint32_t EdsCfpGetContainerAtIndex(Node *r, uint32_t id, int32_t index, Node **out) {
    Item *it = r ? find(r, id, 0) : NULL;
    *out = NULL;
    if (!it || it->type != T_ARRAY) return ERR_NOT_FOUND;
    if (index < 0 || index >= it->n) return ERR_NOT_EXIST;
    *out = it->elems[index];
    return OK;
}

EXPORT uint32_t EdsCfpSetContainerAtIndex(Node *r, uint32_t id, int32_t index, Node *c) {
    Item *it = r ? find(r, id, 0) : NULL;
    if (!it || it->type != T_ARRAY || !c) return ERR_NOT_FOUND;
    if (c->kind != id) return ERR_TYPE;
    if (index < 0 || index > it->n) return ERR_NOT_EXIST;
    if (index == it->n) {
        it->elems = realloc(it->elems, (it->n + 1) * sizeof(Node *));
        it->n++;
    } else if (it->elems[index] != c)
        free_node(it->elems[index]);
    it->elems[index] = c, c->parent = r;
    return OK;
}

static uint32_t data_item(Node *r, uint32_t id, Item **it) {
    *it = r ? find(r, id, 0) : NULL;
    return *it ? OK : ERR_NOT_FOUND;
}

EXPORT uint32_t EdsCfpGetContainerDataType(Node *r, uint32_t id, uint32_t *outType) {
    Item *it;
    uint32_t e = data_item(r, id, &it);
    if (!e) *outType = it->type == T_CHOICE ? T_CONTAINER : it->type;
    return e;
}

EXPORT uint32_t EdsCfpGetContainerDataSize(Node *r, uint32_t id, uint32_t *outSize) {
    Item *it;
    uint32_t e = data_item(r, id, &it);
    if (!e) *outSize = it->size;
    return e;
}

EXPORT uint32_t EdsCfpGetContainerData(Node *r, uint32_t id, uint32_t type, uint32_t size, void *out) {
    Item *it;
    uint32_t e = data_item(r, id, &it);
    if (e) return e;
    if (!SAME_TYPE(it->type, type) && type != 107) return ERR_TYPE; /* any item reads as bytes */
    if (it->size != size || !out) return ERR_SIZE;
    memcpy(out, it->data, size);
    return OK;
}

EXPORT uint32_t EdsCfpSetContainerData(Node *r, uint32_t id, uint32_t type, uint32_t size, const void *in) {
    Item *it;
    uint32_t e = data_item(r, id, &it);
    if (e) return e;
    if (!SAME_TYPE(it->type, type)) return ERR_TYPE;
    if (it->size != size || !in) return ERR_SIZE;
    memcpy(it->data, in, size);
    return OK;
}

static int hex16(const char *s, uint8_t *out) {
    for (int i = 0; i < 16; i++)
        if (!s || sscanf(s + 2 * i, "%2hhx", &out[i]) != 1) return 0;
    return 1;
}

/* Key and IV: from the environment, else from the key file, which is made once from random bytes. */
EXPORT uint32_t EdsCfpGetAESKey(uint8_t *key, uint8_t *iv) {
    if (hex16(getenv("EDS_NIF_AES_KEY"), key) && hex16(getenv("EDS_NIF_AES_IV"), iv)) return OK;
    char path[4200], dir[4096];
    const char *file = getenv("EDS_NIF_AES_FILE"), *cfg = getenv("XDG_CONFIG_HOME");
    if (cfg) snprintf(dir, sizeof dir, "%s/EdsNIFParse", cfg);
    else snprintf(dir, sizeof dir, "%s/.config/EdsNIFParse", getenv("HOME") ? getenv("HOME") : "/tmp");
    if (!file) snprintf(path, sizeof path, "%s/aes.key", dir), file = path;
    uint8_t kv[32];
    FILE *f = fopen(file, "rb");
    if (!f || fread(kv, 1, 32, f) != 32) {
        if (f) fclose(f);
        FILE *rnd = fopen("/dev/urandom", "rb");
        size_t got = rnd ? fread(kv, 1, 32, rnd) : 0;
        if (rnd) fclose(rnd);
        if (got != 32) return ERR_NOT_FOUND;
        for (char *s = dir + 1; file == path && (s = strchr(s, '/')); *s++ = '/') *s = 0, mkdir(dir, 0700);
        if (file == path) mkdir(dir, 0700);
        if (!(f = fopen(file, "wb")) || fwrite(kv, 1, 32, f) != 32) {
            if (f) fclose(f);
            return ERR_NOT_FOUND;
        }
    }
    fclose(f);
    memcpy(key, kv, 16), memcpy(iv, kv + 16, 16);
    return OK;
}

/* ---- properties (CFParse) ---- */
static int is_blob(uint32_t id) {
    static const uint32_t blobs[] = {0x01000203, 0x2001, 0x2002, 0x4000, 0x1001, 0xa001};
    for (size_t i = 0; i < sizeof blobs / sizeof blobs[0]; i++)
        if (blobs[i] == id) return 1;
    return 0;
}

#define BLOB_HEAD 40 /* u32 valid, u32 size, char caption[32] */
static size_t blob_bytes(Node *r, uint8_t *out) {
    size_t len = tree_bytes(r, NULL);
    if (out) {
        uint32_t head[2] = {1, (uint32_t)len};
        Item *cap = find(r, 0x200, 0);
        memset(out, 0, BLOB_HEAD);
        memcpy(out, head, 8);
        if (cap) memcpy(out + 8, cap->data, cap->size < 31 ? cap->size : 31);
        tree_bytes(r, out + BLOB_HEAD);
    }
    return BLOB_HEAD + len;
}

EXPORT uint32_t EdsCfpGetPropertySize(Node *r, uint32_t id, int32_t param, uint32_t *outType, int32_t *outSize) {
    if (!r) return ERR_PARAM;
    Item *it = find(r, id, param);
    if (!it && !is_blob(id)) return ERR_PROP_MISSING;
    *outSize = it ? (int32_t)it->size : (int32_t)blob_bytes(r, NULL);
    *outType = it && it->size == 4 ? 9 : 14; /* UInt32, else ByteBlock */
    return OK;
}

EXPORT uint32_t EdsCfpGetPropertyData(Node *r, uint32_t id, int32_t param, int32_t size, void *out) {
    if (!r || !out || size < 0) return ERR_PARAM;
    Item *it = find(r, id, param);
    if (it) {
        memset(out, 0, size);
        memcpy(out, it->data, it->size < (uint32_t)size ? it->size : (uint32_t)size);
        return OK;
    }
    if (!is_blob(id) || param < 0) return ERR_PROP_MISSING;
    size_t len = blob_bytes(r, NULL);
    uint8_t *buf = malloc(len);
    blob_bytes(r, buf);
    memset(out, 0, size);
    memcpy(out, buf, len < (size_t)size ? len : (size_t)size);
    free(buf);
    return OK;
}

EXPORT uint32_t EdsCfpGetPropertyDesc(Node *r, uint32_t id, void *out) {
    return EdsCfpGetPropertyData(r, id, DESC_PARAM, 4 * 131, out); /* Form, Access, NumElements, PropDesc[128] */
}

EXPORT uint32_t EdsCfpSetPropertyData(Node *r, uint32_t id, int32_t param, int32_t size, const void *in) {
    if (!r || !in || size < 0) return ERR_PARAM;
    const uint8_t *p = in;
    for (int32_t i = 0; i + 20 <= size; i++)
        if (!memcmp(p + i, MAGIC, 8)) return parse_tree(r, p + i, size - i) ? OK : ERR_DESERIALIZE | ERR_SIZE;
    Item *it = find(r, id, param);
    if (it) free(it->data), it->data = calloc(1, size ? size : 1), it->size = size;
    else it = add_item(r, id, param, 14, size);
    memcpy(it->data, in, size);
    return OK;
}
