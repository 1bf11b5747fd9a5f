/* Stand-in for QuanotraVELLAVO.dll, the scales' communication library (a device: not rebuilt here).
 * It behaves as one plain scale per handle that keeps what it is sent: each kind of data in a file of
 * the scale's folder, $QUANOTRA_SCALES/<machine id> (by default scales/<machine id> under the current
 * folder). Uploads give back what was kept of the matching kind. A data kind comes back as a scale's
 * Windows library gives it, in the layout PackageData.RestoreDb's importers read: every line ends with
 * CR LF, and the columns the table `layouts` names are left out (PLU's column 37, the number in column 0
 * of departments, groups, countries, tares, slaughterhouses and cutting halls; a system flag gives only
 * columns 1 and 2). It talks to no network or port.
 * Paths may come with Windows separators; '\' is read as '/'. Built with cc -shared -fPIC. */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef void (*bkOnprogress)(uint32_t handle, int position, int max);
typedef void (*bkOnerror)(uint32_t handle, int errid);
typedef void (*bkOncomplete)(uint32_t handle, int ok);
typedef void (*bkOnDevice)(const char *value);

enum { ERR_DATA = 19, ERR_FAIL = 16, MAXDEV = 1024, MAXPATH = 4096 };

typedef struct {
    char machineid[64], host[256], commname[64];
    int baudrate, mode;
    bkOnprogress progress;
    bkOnerror error;
    bkOncomplete complete;
} device;

static device devices[MAXDEV];
static uint32_t count = 0;
static bkOnDevice ondevice = NULL;

/* The data kinds whose upload leaves columns out, each a bit of `columns`. */
static const struct { const char *kind; uint64_t columns; } layouts[] = {
    { "plu", 1ULL << 37 }, { "department", 1 }, { "group", 1 }, { "country", 1 }, { "taretbl", 1 },
    { "slaughterhouse", 1 }, { "cuttinghall", 1 }, { "system", 1 | 1 << 3 },
};

static device *dev(uint32_t h) { return h >= 1 && h <= count ? &devices[h - 1] : NULL; }

static void copystr(char *to, const char *from, size_t size) { snprintf(to, size, "%s", from ? from : ""); }

static void unixpath(char *to, const char *from)
{
    copystr(to, from, MAXPATH);
    for (char *p = to; *p; p++)
        if (*p == '\\') *p = '/';
}

static void folder(device *d, char *path)
{
    const char *base = getenv("QUANOTRA_SCALES");
    snprintf(path, MAXPATH, "%s", base && *base ? base : "scales");
    mkdir(path, 0755);
    strncat(path, "/", MAXPATH - strlen(path) - 1);
    strncat(path, d->machineid, MAXPATH - strlen(path) - 1);
    mkdir(path, 0755);
}

static void kept(device *d, const char *kind, char *path)
{
    folder(d, path);
    strncat(path, "/", MAXPATH - strlen(path) - 1);
    strncat(path, kind, MAXPATH - strlen(path) - 1);
}

static int finish(uint32_t h, int ok, int errid)
{
    device *d = dev(h);
    if (!d) return 0;
    if (!ok && d->error) d->error(h, errid);
    if (d->complete) d->complete(h, ok);
    return ok;
}

/* Writes one line of a data kind with CR LF, leaving out the columns the kind's layout names. */
static void textline(FILE *out, char *line, const char *kind)
{
    uint64_t columns = 0;
    for (size_t i = 0; i < sizeof layouts / sizeof *layouts; i++)
        if (strcmp(layouts[i].kind, kind) == 0) columns = layouts[i].columns;
    line[strcspn(line, "\r\n")] = 0;
    const char *separator = "";
    for (int column = 0; line; column++) {
        char *cell = strsep(&line, "\t");
        if (column < 64 && columns >> column & 1) continue;
        fprintf(out, "%s%s", separator, cell);
        separator = "\t";
    }
    fputs("\r\n", out);
}

/* Copies a file, reporting progress; as the lines of a data kind where textkind names one.
 * -1 when the source can't be read. */
static long copyfile(uint32_t h, const char *from, const char *to, const char *textkind)
{
    FILE *in = fopen(from, "rb");
    if (!in) return -1;
    FILE *out = fopen(to, "wb");
    if (!out) { fclose(in); return -1; }
    fseek(in, 0, SEEK_END);
    long size = ftell(in), done = 0;
    rewind(in);
    char buf[8192], *line = NULL;
    size_t linesize = 0;
    ssize_t n;
    device *d = dev(h);
    while ((n = textkind ? getline(&line, &linesize, in) : (ssize_t)fread(buf, 1, sizeof buf, in)) > 0) {
        if (textkind) textline(out, line, textkind);
        else fwrite(buf, 1, n, out);
        done += (long)n;
        if (d && d->progress) d->progress(h, (int)done, (int)size);
    }
    free(line);
    fclose(in);
    fclose(out);
    return done;
}

static int download(uint32_t h, const char *kind, const char *filename)
{
    device *d = dev(h);
    char from[MAXPATH], to[MAXPATH];
    if (!d) return 0;
    unixpath(from, filename);
    kept(d, kind, to);
    return finish(h, copyfile(h, from, to, NULL) >= 0, ERR_DATA);
}

/* text: the kind is a data kind, handed back as its lines. */
static int upload(uint32_t h, const char *kind, const char *filename, int text)
{
    device *d = dev(h);
    char from[MAXPATH], to[MAXPATH];
    if (!d) return 0;
    kept(d, kind, from);
    unixpath(to, filename);
    struct stat st;
    if (stat(from, &st) != 0) return finish(h, 0, ERR_FAIL);
    return finish(h, copyfile(h, from, to, text ? kind : NULL) >= 0, ERR_FAIL);
}

static int indexed(uint32_t h, const char *kind, int index, const char *filename, int down)
{
    char name[64];
    snprintf(name, sizeof name, "%s-%d", kind, index);
    return down ? download(h, name, filename) : upload(h, name, filename, 0);
}

static int drop(uint32_t h, const char **kinds)
{
    device *d = dev(h);
    char path[MAXPATH];
    if (!d) return 0;
    for (; *kinds; kinds++) {
        kept(d, *kinds, path);
        remove(path);
    }
    return finish(h, 1, 0);
}

static const char *plukinds[] = { "plu", NULL };
static const char *messagekinds[] = { "salemessage", "textmessage", NULL };

/* The data kinds of the download commands 0..27 (QuanotraLs2Dll.tcmdname); NULL: a clear command. */
static const char *kinds[] = {
    "plu", "discount", "department", "group", "country", "slaughterhouse", "cuttinghall", "origin",
    "traceability", "taretbl", "salemessage", "textmessage", "hotkey", "ingredients", "custombarcode",
    "system", "nutrition", NULL, NULL, "nutritioninfo", "weightunit", "advertising", "labad", "head",
    "foot", "ch_busent", "ch_market", "ch_trace"
};

uint32_t _AddDevice(const char *machineid)
{
    if (count >= MAXDEV) return 0;
    device *d = &devices[count++];
    memset(d, 0, sizeof *d);
    copystr(d->machineid, machineid, sizeof d->machineid);
    return count;
}

void _DeviceConfig(bkOnDevice f) { ondevice = f; }

void _Config(uint32_t h, const char *host, const char *commname, const char *machineid, int baudrate, int mode,
             bkOnprogress bko, bkOnerror bkerror, bkOncomplete bkcomplete)
{
    device *d = dev(h);
    if (!d) return;
    copystr(d->host, host, sizeof d->host);
    copystr(d->commname, commname, sizeof d->commname);
    copystr(d->machineid, machineid, sizeof d->machineid);
    d->baudrate = baudrate;
    d->mode = mode;
    d->progress = bko;
    d->error = bkerror;
    d->complete = bkcomplete;
}

int _Download(uint32_t h, int cmd, const char *filename)
{
    char name[64];
    if (cmd == 17) return drop(h, plukinds);
    if (cmd == 18) return drop(h, messagekinds);
    if (cmd >= 0 && cmd < (int)(sizeof kinds / sizeof *kinds)) return download(h, kinds[cmd], filename);
    if (cmd >= 49 && cmd <= 51) return indexed(h, cmd == 49 ? "labelformat" : cmd == 50 ? "labelmap" : "labelmapdata", 0, filename, 1);
    if (cmd == 0xFF) return download(h, "programme", filename);
    if (cmd == 0x102 || cmd == 0x103) return download(h, "lp1", filename);
    snprintf(name, sizeof name, "cmd-%x", cmd);
    return download(h, name, filename);
}

int _Multithread(int mode) { return 1; }
int _Cancel(uint32_t h) { return 1; }

int _IndexOf(const char *machineid)
{
    for (uint32_t i = 0; i < count; i++)
        if (strcmp(devices[i].machineid, machineid ? machineid : "") == 0) return 1;
    return 0;
}

int _Connection(uint32_t h)
{
    device *d = dev(h);
    return d && (d->mode == 0 ? d->host[0] != 0 : d->commname[0] != 0);
}

static void info(device *d, char *s, size_t size)
{
    snprintf(s, size, "%s,Scale %s,1.00,0,%s,0", d->machineid, d->machineid, d->mode == 0 ? d->host : d->commname);
}

/* "machine id,name,software version,country type,address,keyboard type", in the library's own buffer,
 * kept until the next call. */
char *_GetStatusInfo(uint32_t h)
{
    static char s[512];
    device *d = dev(h);
    if (d) info(d, s, 512);
    else s[0] = 0;
    return s;
}

/* Reports each added device as "...,sd card,mode,port name". */
int _Detectenable(int t)
{
    char line[640];
    if (!t || !ondevice) return 1;
    for (uint32_t i = 0; i < count; i++) {
        info(&devices[i], line, 512);
        snprintf(line + strlen(line), 128, ",0,%d,%s", devices[i].mode, devices[i].commname);
        ondevice(line);
    }
    return 1;
}

int _Downloadprogramme(uint32_t h, const char *f) { return download(h, "programme", f); }
int _DownloadLabelFormat(uint32_t h, int i, const char *f) { return indexed(h, "labelformat", i, f, 1); }
int _DownloadLabelBakMap(uint32_t h, int i, const char *f) { return indexed(h, "labelmap", i, f, 1); }
int _DownloadLabelBakMapData(uint32_t h, int i, const char *f) { return indexed(h, "labelmapdata", i, f, 1); }
int _UploadLabelBakMapData(uint32_t h, int i, const char *f) { return indexed(h, "labelmapdata", i, f, 0); }
int _DownloadFont(uint32_t h, int cmd, const char *f) { return _Download(h, cmd, f); }
int _LP1_SCALE_CHECK(uint32_t h, const char *f) { return download(h, "lp1", f); }
int _LP1_SCALE_DOWNLOAD(uint32_t h, const char *f) { return download(h, "lp1", f); }
int _LP1_SCALE_UPLOAD(uint32_t h, const char *f) { return upload(h, "lp1", f, 0); }
int _ClearPLUData(uint32_t h) { return drop(h, plukinds); }
int _ClearMessageData(uint32_t h) { return drop(h, messagekinds); }

#define KIND(name, kind) \
    int _Download##name(uint32_t h, const char *f) { return download(h, kind, f); } \
    int _Upload##name(uint32_t h, const char *f) { return upload(h, kind, f, 1); }
KIND(System, "system")
KIND(CustomBarcode, "custombarcode")
KIND(Ingredients, "ingredients")
KIND(Hotkey, "hotkey")
KIND(Textmessage, "textmessage")
KIND(Salemessage, "salemessage")
KIND(Taretbl, "taretbl")
KIND(Traceability, "traceability")
KIND(Origin, "origin")
KIND(Cuttinghall, "cuttinghall")
KIND(SlaughterHouse, "slaughterhouse")
KIND(Country, "country")
KIND(Group, "group")
KIND(Department, "department")
KIND(Discount, "discount")
KIND(PLUData, "plu")
KIND(Nutrition, "nutrition")
KIND(NutritionInfo, "nutritioninfo")
KIND(Head, "head")
KIND(Foot, "foot")
int _DownloadLabelAd(uint32_t h, const char *f) { return download(h, "labad", f); }
int _UploadLabAd(uint32_t h, const char *f) { return upload(h, "labad", f, 1); }
int _DownloadWeightUnit(uint32_t h, const char *f) { return download(h, "weightunit", f); }
int _DownloadAdvertising(uint32_t h, const char *f) { return download(h, "advertising", f); }
int _Download_Ch_Origin(uint32_t h, const char *f) { return download(h, "ch_origin", f); }
int _Download_Ch_Trace(uint32_t h, const char *f) { return download(h, "ch_trace", f); }
int _Download_Ch_Market(uint32_t h, const char *f) { return download(h, "ch_market", f); }
int _Download_Ch_Busent(uint32_t h, const char *f) { return download(h, "ch_busent", f); }

/* The files of a folder are kept as the kinds image-<name>; an upload writes them back into a folder. */
static int imagedir(uint32_t h, const char *dirname, int down)
{
    device *d = dev(h);
    char dir[MAXPATH], from[MAXPATH], to[MAXPATH];
    struct dirent *e;
    int ok = 1;
    if (!d) return 0;
    if (down) unixpath(dir, dirname);
    else folder(d, dir);
    DIR *p = opendir(dir);
    if (!p) return finish(h, 0, down ? ERR_DATA : ERR_FAIL);
    if (!down) { unixpath(to, dirname); mkdir(to, 0755); }
    while ((e = readdir(p)) != NULL) {
        if (down) {
            if (e->d_name[0] == '.') continue;
            snprintf(from, sizeof from, "%s/%s", dir, e->d_name);
            folder(d, to);
            snprintf(to + strlen(to), sizeof to - strlen(to), "/image-%s", e->d_name);
        } else {
            if (strncmp(e->d_name, "image-", 6) != 0) continue;
            snprintf(from, sizeof from, "%s/%s", dir, e->d_name);
            unixpath(to, dirname);
            snprintf(to + strlen(to), sizeof to - strlen(to), "/%s", e->d_name + 6);
        }
        ok &= copyfile(h, from, to, NULL) >= 0;
    }
    closedir(p);
    return finish(h, ok, ERR_DATA);
}

int _DownloadImageDir(uint32_t h, const char *dirname) { return imagedir(h, dirname, 1); }
int _UploadImageDir(uint32_t h, const char *dirname) { return imagedir(h, dirname, 0); }

/* The label maps kept, as their indexes separated by commas, in the library's own buffer, kept until the next call. */
char *_UploadLabelMap(uint32_t h)
{
    static char s[4096];
    char dir[MAXPATH];
    s[0] = 0;
    device *d = dev(h);
    struct dirent *e;
    if (!d) return s;
    folder(d, dir);
    DIR *p = opendir(dir);
    while (p && (e = readdir(p)) != NULL)
        if (strncmp(e->d_name, "labelmap-", 9) == 0 && strlen(s) + strlen(e->d_name) < 4000)
            snprintf(s + strlen(s), 4096 - strlen(s), "%s%s", *s ? "," : "", e->d_name + 9);
    if (p) closedir(p);
    finish(h, 1, 0);
    return s;
}

/* A scale that keeps no sales: the three account files, with no records. */
int _UploadAccount(uint32_t h, const char *totalfile, const char *itemfile, const char *payfile)
{
    const char *files[] = { totalfile, itemfile, payfile };
    char path[MAXPATH];
    int ok = 1;
    for (int i = 0; i < 3; i++) {
        unixpath(path, files[i]);
        FILE *f = fopen(path, "wb");
        if (f) fclose(f);
        else ok = 0;
    }
    return finish(h, ok, ERR_FAIL);
}

/* All that is kept, into one file: each kind under a line "[kind]". */
int _BackUp(uint32_t h, const char *filename)
{
    device *d = dev(h);
    char dir[MAXPATH], path[MAXPATH], buf[8192];
    struct dirent *e;
    size_t n;
    if (!d) return 0;
    folder(d, dir);
    unixpath(path, filename);
    FILE *out = fopen(path, "wb");
    DIR *p = opendir(dir);
    if (!out || !p) {
        if (out) fclose(out);
        if (p) closedir(p);
        return finish(h, 0, ERR_FAIL);
    }
    while ((e = readdir(p)) != NULL) {
        if (e->d_name[0] == '.') continue;
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        FILE *in = fopen(path, "rb");
        if (!in) continue;
        fprintf(out, "[%s]\n", e->d_name);
        while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
        fclose(in);
    }
    closedir(p);
    fclose(out);
    return finish(h, 1, 0);
}

/* Writes the .xls beside a .txt: the same tab-separated rows, which Excel opens as a sheet. */
int _ExportFileToXls(const char *filename)
{
    char from[MAXPATH], to[MAXPATH];
    unixpath(from, filename);
    copystr(to, from, MAXPATH);
    char *dot = strrchr(to, '.');
    if (dot && !strchr(dot, '/')) *dot = 0;
    strncat(to, ".xls", MAXPATH - strlen(to) - 1);
    return copyfile(0, from, to, NULL) >= 0;
}
