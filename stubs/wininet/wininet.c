/* Stands in for the Windows WININET.DLL FTP functions and KERNEL32 SetLastError/GetLastError/
 * FileTimeToSystemTime that FTPMate P/Invokes, for Mono on Linux: plain FTP over sockets
 * (passive mode, binary, MLSD/MLST listings). Strings are UTF-8; BOOL is a 32-bit int. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <netdb.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

typedef int32_t BOOL;
typedef struct { uint32_t dwLowDateTime, dwHighDateTime; } FILETIME;
typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
typedef struct {
    uint32_t dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    uint32_t nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
    char cFileName[260];
    char cAlternateFileName[14];
} WIN32_FIND_DATAA;

enum { E_FILE_NOT_FOUND = 2, E_INVALID_HANDLE = 6, E_NO_MORE_FILES = 18, E_FILE_EXISTS = 80,
       E_INVALID_PARAMETER = 87, E_INSUFFICIENT_BUFFER = 122, E_EXTENDED = 12003, E_NAME_NOT_RESOLVED = 12007,
       E_INCORRECT_USER_NAME = 12013, E_INCORRECT_PASSWORD = 12014, E_CANNOT_CONNECT = 12029,
       E_CONNECTION_ABORTED = 12030 };
enum { H_INET = 1, H_CONN, H_FILE, H_FIND };
#define GENERIC_WRITE 0x40000000u
#define IO_TIMEOUT_SECONDS 60

typedef struct handle {
    int type, refs, closed;
    pthread_mutex_t lock;            /* H_CONN: one command exchange at a time */
    int fd;                          /* H_CONN: control socket; H_FILE: data socket */
    char rbuf[4096]; size_t rlen;    /* H_CONN: unread control-channel bytes */
    int no_epsv;
    struct handle *conn; int writing, eof;        /* H_FILE */
    WIN32_FIND_DATAA *entries; size_t count, next; /* H_FIND */
} handle;

static __thread uint32_t last_error;
static __thread char last_response[2048];
static __thread int last_code;
static pthread_mutex_t table_lock = PTHREAD_MUTEX_INITIALIZER;
static handle **table;               /* handle value = index + 1; values are never reused */
static size_t table_len, table_cap;

static BOOL fail(uint32_t code) { last_error = code; errno = (int)code; return 0; }
static void *fail_null(uint32_t code) { fail(code); return NULL; }

uint32_t SetLastError(uint32_t code) { last_error = code; return 0; }
uint32_t GetLastError(void) { return last_error; }

static void *add_handle(handle *h)
{
    h->refs = 1;
    pthread_mutex_init(&h->lock, NULL);
    pthread_mutex_lock(&table_lock);
    if (table_len == table_cap) {
        size_t cap = table_cap ? table_cap * 2 : 64;
        handle **t = realloc(table, cap * sizeof *t);
        if (!t) { pthread_mutex_unlock(&table_lock); free(h); return fail_null(8); }
        table = t; table_cap = cap;
    }
    table[table_len++] = h;
    void *value = (void *)(uintptr_t)table_len;
    pthread_mutex_unlock(&table_lock);
    return value;
}

static void release(handle *h)
{
    pthread_mutex_lock(&table_lock);
    int last = --h->refs == 0;
    pthread_mutex_unlock(&table_lock);
    if (!last) return;
    if (h->type == H_FILE && h->conn) release(h->conn);
    pthread_mutex_destroy(&h->lock);
    free(h->entries);
    free(h);
}

/* Looks a handle value up and takes a reference; stale, closed or foreign values give NULL. */
static handle *get(void *value, int type)
{
    uintptr_t i = (uintptr_t)value;
    handle *h = NULL;
    pthread_mutex_lock(&table_lock);
    if (i >= 1 && i <= table_len && table[i - 1] && (type == 0 || table[i - 1]->type == type)) {
        h = table[i - 1];
        h->refs++;
    }
    pthread_mutex_unlock(&table_lock);
    if (!h) fail(E_INVALID_HANDLE);
    return h;
}

static int send_all(int fd, const void *data, size_t n)
{
    const char *p = data;
    while (n > 0) {
        ssize_t k = send(fd, p, n, MSG_NOSIGNAL);
        if (k < 0 && errno == EINTR) continue;
        if (k <= 0) return -1;
        p += k; n -= (size_t)k;
    }
    return 0;
}

static int read_line(handle *c, char *line, size_t size)
{
    size_t n = 0;
    for (;;) {
        char *nl = memchr(c->rbuf, '\n', c->rlen);
        if (nl) {
            size_t len = (size_t)(nl - c->rbuf) + 1;
            size_t keep = len - 1 < size - 1 ? len - 1 : size - 1;
            memcpy(line, c->rbuf, keep);
            n = keep;
            if (n > 0 && line[n - 1] == '\r') n--;
            line[n] = 0;
            memmove(c->rbuf, c->rbuf + len, c->rlen - len);
            c->rlen -= len;
            return 0;
        }
        if (c->rlen == sizeof c->rbuf) c->rlen = 0; /* overlong line: drop it */
        ssize_t k = recv(c->fd, c->rbuf + c->rlen, sizeof c->rbuf - c->rlen, 0);
        if (k < 0 && errno == EINTR) continue;
        if (k <= 0) return -1;
        c->rlen += (size_t)k;
    }
}

/* Reads one (possibly multi-line) reply into the thread's last response; returns its code or -1. */
static int read_reply(handle *c)
{
    char line[1024];
    size_t used = 0;
    int code = -1;
    last_response[0] = 0;
    for (;;) {
        if (read_line(c, line, sizeof line) < 0) { last_code = 0; return -1; }
        int n = snprintf(last_response + used, sizeof last_response - used, "%s%s", used ? "\n" : "", line);
        if (n > 0) used = used + (size_t)n < sizeof last_response ? used + (size_t)n : sizeof last_response - 1;
        if (code < 0) {
            if (strlen(line) < 3 || line[0] < '1' || line[0] > '5') continue;
            code = atoi(line);
            if (line[3] != '-') break;
        } else if (strlen(line) >= 3 && atoi(line) == code && line[3] != '-') break;
    }
    last_code = code;
    return code;
}

static int command(handle *c, const char *verb, const char *arg)
{
    char buf[2048];
    int n = snprintf(buf, sizeof buf, arg ? "%s %s\r\n" : "%s\r\n", verb, arg);
    if (n < 0 || (size_t)n >= sizeof buf) return fail(E_INVALID_PARAMETER), -1;
    if (send_all(c->fd, buf, (size_t)n) < 0) return fail(E_CONNECTION_ABORTED), -1;
    int code = read_reply(c);
    if (code < 0) fail(E_CONNECTION_ABORTED);
    return code;
}

/* Runs a command whose reply must be 2xx or 3xx; sets the last error otherwise. */
static BOOL simple(handle *c, const char *verb, const char *arg, int want)
{
    int code = command(c, verb, arg);
    if (code < 0) return 0;
    return code / 100 == want ? 1 : fail(E_EXTENDED);
}

static int set_timeouts(int fd)
{
    struct timeval tv = { IO_TIMEOUT_SECONDS, 0 };
    setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    return setsockopt(fd, SOL_SOCKET, SO_SNDTIMEO, &tv, sizeof tv);
}

static int tcp_connect(const char *host, const char *port, int *err)
{
    struct addrinfo hints = { 0 }, *res, *ai;
    hints.ai_family = AF_UNSPEC;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &res) != 0) { *err = E_NAME_NOT_RESOLVED; return -1; }
    int fd = -1;
    for (ai = res; ai; ai = ai->ai_next) {
        fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
        if (fd < 0) continue;
        set_timeouts(fd);
        if (connect(fd, ai->ai_addr, ai->ai_addrlen) == 0) break;
        close(fd);
        fd = -1;
    }
    freeaddrinfo(res);
    if (fd < 0) *err = E_CANNOT_CONNECT;
    return fd;
}

/* Opens a passive data connection (EPSV, else PASV) to the control connection's peer. */
static int open_data(handle *c)
{
    char host[NI_MAXHOST], port[16];
    struct sockaddr_storage peer;
    socklen_t plen = sizeof peer;
    if (getpeername(c->fd, (struct sockaddr *)&peer, &plen) != 0 ||
        getnameinfo((struct sockaddr *)&peer, plen, host, sizeof host, NULL, 0, NI_NUMERICHOST) != 0)
        return fail(E_CONNECTION_ABORTED), -1;
    int p = -1, code;
    if (!c->no_epsv) {
        code = command(c, "EPSV", NULL);
        if (code < 0) return -1;
        char *s = strstr(last_response, "(|||");
        if (code == 229 && s) p = atoi(s + 4);
        else c->no_epsv = 1;
    }
    if (p < 0) {
        code = command(c, "PASV", NULL);
        if (code < 0) return -1;
        int h1, h2, h3, h4, p1, p2;
        char *s = strchr(last_response, '(');
        if (code != 227 || !s || sscanf(s, "(%d,%d,%d,%d,%d,%d", &h1, &h2, &h3, &h4, &p1, &p2) != 6)
            return fail(E_EXTENDED), -1;
        p = p1 * 256 + p2;
    }
    int err;
    snprintf(port, sizeof port, "%d", p);
    int fd = tcp_connect(host, port, &err);
    if (fd < 0) fail((uint32_t)err);
    return fd;
}

/* Starts a transfer: data connection plus the command, which must answer 1xx. */
static int start_transfer(handle *c, const char *verb, const char *arg)
{
    int fd = open_data(c);
    if (fd < 0) return -1;
    int code = command(c, verb, arg);
    if (code / 100 == 1) return fd;
    close(fd);
    if (code >= 0) fail(E_EXTENDED);
    return -1;
}

static BOOL finish_transfer(handle *c, int fd, int ok)
{
    if (fd >= 0) close(fd);
    int code = read_reply(c);
    if (code < 0) return fail(E_CONNECTION_ABORTED);
    if (code / 100 != 2) return fail(E_EXTENDED);
    return ok;
}

int32_t InternetAttemptConnect(int32_t reserved) { (void)reserved; return 0; }

BOOL InternetGetConnectedState(uint32_t *flags, uint32_t reserved)
{
    (void)reserved;
    if (flags) *flags = 0x02; /* INTERNET_CONNECTION_LAN */
    return 1;
}

void *InternetOpen(const char *agent, int32_t access, const char *proxy, const char *bypass, int32_t flags)
{
    (void)agent; (void)access; (void)proxy; (void)bypass; (void)flags;
    handle *h = calloc(1, sizeof *h);
    if (!h) return fail_null(8);
    h->type = H_INET;
    h->fd = -1;
    return add_handle(h);
}

void *InternetConnect(void *inet, const char *server, int32_t port, const char *user, const char *password,
                      int32_t service, int32_t flags, int32_t context)
{
    (void)flags; (void)context;
    handle *parent = get(inet, H_INET);
    if (!parent) return NULL;
    release(parent);
    if (!server || service != 1) return fail_null(E_INVALID_PARAMETER);
    char portText[16];
    snprintf(portText, sizeof portText, "%d", port > 0 ? port : 21);
    int err;
    int fd = tcp_connect(server, portText, &err);
    if (fd < 0) return fail_null((uint32_t)err);
    handle *c = calloc(1, sizeof *c);
    if (!c) { close(fd); return fail_null(8); }
    c->type = H_CONN;
    c->fd = fd;
    int code = read_reply(c);
    if (code == 220) {
        code = command(c, "USER", user ? user : "anonymous");
        if (code == 331) code = command(c, "PASS", password ? password : "");
        if (code == 230) {
            if (simple(c, "TYPE", "I", 2)) return add_handle(c);
        } else if (code >= 0) fail(code == 530 ? E_INCORRECT_PASSWORD : E_INCORRECT_USER_NAME);
    } else fail(code < 0 ? E_CONNECTION_ABORTED : E_EXTENDED);
    uint32_t keep = last_error;
    close(fd);
    free(c);
    return fail_null(keep);
}

#define CONN_CALL(value, body)                                   \
    handle *c = get(value, H_CONN);                              \
    if (!c) return 0;                                            \
    pthread_mutex_lock(&c->lock);                                \
    BOOL result = (body);                                        \
    uint32_t err = last_error;                                   \
    pthread_mutex_unlock(&c->lock);                              \
    release(c);                                                  \
    return result ? 1 : fail(err);

BOOL FtpSetCurrentDirectory(void *conn, const char *dir)
{
    if (!dir) return fail(E_INVALID_PARAMETER);
    CONN_CALL(conn, simple(c, "CWD", dir, 2))
}

BOOL FtpCreateDirectory(void *conn, const char *dir)
{
    if (!dir) return fail(E_INVALID_PARAMETER);
    CONN_CALL(conn, simple(c, "MKD", dir, 2))
}

BOOL FtpDeleteFile(void *conn, const char *name)
{
    if (!name) return fail(E_INVALID_PARAMETER);
    CONN_CALL(conn, simple(c, "DELE", name, 2))
}

BOOL FtpRenameFile(void *conn, const char *from, const char *to)
{
    if (!from || !to) return fail(E_INVALID_PARAMETER);
    CONN_CALL(conn, simple(c, "RNFR", from, 3) && simple(c, "RNTO", to, 2))
}

static BOOL pwd(handle *c, char *buf, int32_t *len)
{
    if (!simple(c, "PWD", NULL, 2)) return 0;
    char *s = strchr(last_response, '"'), path[1024];
    size_t n = 0;
    if (!s) return fail(E_EXTENDED);
    for (s++; *s && n < sizeof path - 1; s++) {
        if (*s == '"' && s[1] != '"') break;
        if (*s == '"') s++;
        path[n++] = *s;
    }
    path[n] = 0;
    if ((int32_t)n >= *len) { *len = (int32_t)n + 1; return fail(E_INSUFFICIENT_BUFFER); }
    memcpy(buf, path, n + 1);
    *len = (int32_t)n;
    return 1;
}

BOOL FtpGetCurrentDirectory(void *conn, char *buf, int32_t *len)
{
    if (!buf || !len) return fail(E_INVALID_PARAMETER);
    CONN_CALL(conn, pwd(c, buf, len))
}

static BOOL put_file(handle *c, const char *local, const char *remote)
{
    int in = open(local, O_RDONLY);
    if (in < 0) return fail(E_FILE_NOT_FOUND);
    int fd = start_transfer(c, "STOR", remote);
    if (fd < 0) { close(in); return 0; }
    char buf[65536];
    ssize_t k;
    int ok = 1;
    while ((k = read(in, buf, sizeof buf)) > 0)
        if (send_all(fd, buf, (size_t)k) < 0) { ok = 0; break; }
    if (k < 0) ok = 0;
    close(in);
    uint32_t err = E_CONNECTION_ABORTED;
    return finish_transfer(c, fd, ok) ? 1 : fail(ok ? last_error : err);
}

BOOL FtpPutFile(void *conn, const char *local, const char *remote, int32_t flags, int32_t context)
{
    (void)flags; (void)context;
    if (!local || !remote) return fail(E_INVALID_PARAMETER);
    CONN_CALL(conn, put_file(c, local, remote))
}

static BOOL get_file(handle *c, const char *remote, const char *local, BOOL failIfExists)
{
    int fd = start_transfer(c, "RETR", remote);
    if (fd < 0) return 0;
    int out = open(local, O_WRONLY | O_CREAT | (failIfExists ? O_EXCL : O_TRUNC), 0666);
    uint32_t err = out < 0 ? (errno == EEXIST ? E_FILE_EXISTS : E_FILE_NOT_FOUND) : E_CONNECTION_ABORTED;
    int ok = out >= 0;
    char buf[65536];
    ssize_t k;
    while (ok && (k = recv(fd, buf, sizeof buf, 0)) != 0) {
        if (k < 0 && errno == EINTR) continue;
        if (k < 0 || write(out, buf, (size_t)k) != k) ok = 0;
    }
    if (out >= 0 && close(out) != 0) ok = 0;
    return finish_transfer(c, fd, ok) ? 1 : fail(ok ? last_error : err);
}

BOOL FtpGetFile(void *conn, const char *remote, const char *local, BOOL failIfExists, int32_t attributes,
                int32_t flags, int32_t context)
{
    (void)attributes; (void)flags; (void)context;
    if (!remote || !local) return fail(E_INVALID_PARAMETER);
    CONN_CALL(conn, get_file(c, remote, local, failIfExists))
}

void *FtpOpenFile(void *conn, const char *name, uint32_t access, uint32_t flags, uint32_t context)
{
    (void)flags; (void)context;
    if (!name) return fail_null(E_INVALID_PARAMETER);
    handle *c = get(conn, H_CONN);
    if (!c) return NULL;
    int writing = (access & GENERIC_WRITE) != 0;
    pthread_mutex_lock(&c->lock);
    int fd = start_transfer(c, writing ? "STOR" : "RETR", name);
    pthread_mutex_unlock(&c->lock);
    handle *f = fd < 0 ? NULL : calloc(1, sizeof *f);
    if (!f) {
        if (fd >= 0) { close(fd); fail(8); }
        uint32_t err = last_error;
        release(c);
        return fail_null(err);
    }
    f->type = H_FILE;
    f->fd = fd;
    f->conn = c; /* keeps the reference taken by get() */
    f->writing = writing;
    return add_handle(f);
}

BOOL InternetReadFile(void *file, void *data, int32_t n, int32_t *read)
{
    handle *f = get(file, H_FILE);
    if (!f) return 0;
    BOOL ok = !f->writing && data && read && n >= 0;
    ssize_t k = 0;
    if (ok && !f->eof && n > 0) {
        while ((k = recv(f->fd, data, (size_t)n, 0)) < 0 && errno == EINTR) { }
        if (k == 0) f->eof = 1;
        if (k < 0) { ok = 0; k = 0; }
    }
    if (read) *read = (int32_t)k;
    release(f);
    return ok ? 1 : fail(E_CONNECTION_ABORTED);
}

BOOL InternetWriteFile(void *file, const void *data, int32_t n, int32_t *written)
{
    handle *f = get(file, H_FILE);
    if (!f) return 0;
    BOOL ok = f->writing && (data || n == 0) && n >= 0 && send_all(f->fd, data, (size_t)n) == 0;
    if (written) *written = ok ? n : 0;
    release(f);
    return ok ? 1 : fail(E_CONNECTION_ABORTED);
}

static int parse_entry(const char *line, WIN32_FIND_DATAA *e)
{
    const char *name = strchr(line, ' ');
    if (!name) return 0;
    memset(e, 0, sizeof *e);
    e->dwFileAttributes = 0x80; /* FILE_ATTRIBUTE_NORMAL */
    const char *fact = line;
    while (fact < name) {
        const char *end = memchr(fact, ';', (size_t)(name - fact));
        if (!end) end = name;
        size_t len = (size_t)(end - fact);
        if (len >= 5 && strncasecmp(fact, "type=", 5) == 0) {
            if (len == 9 && strncasecmp(fact + 5, "cdir", 4) == 0) return 0;
            if (len == 9 && strncasecmp(fact + 5, "pdir", 4) == 0) return 0;
            if (len == 8 && strncasecmp(fact + 5, "dir", 3) == 0) e->dwFileAttributes = 0x10;
        } else if (len > 5 && strncasecmp(fact, "size=", 5) == 0) {
            unsigned long long size = strtoull(fact + 5, NULL, 10);
            e->nFileSizeHigh = (uint32_t)(size >> 32);
            e->nFileSizeLow = (uint32_t)size;
        } else if (len >= 21 && strncasecmp(fact, "modify=", 7) == 0) {
            struct tm tm = { 0 };
            if (sscanf(fact + 7, "%4d%2d%2d%2d%2d%2d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday,
                       &tm.tm_hour, &tm.tm_min, &tm.tm_sec) == 6) {
                tm.tm_year -= 1900;
                tm.tm_mon -= 1;
                uint64_t t = ((uint64_t)timegm(&tm) + 11644473600ULL) * 10000000ULL;
                FILETIME ft = { (uint32_t)t, (uint32_t)(t >> 32) };
                e->ftCreationTime = e->ftLastAccessTime = e->ftLastWriteTime = ft;
            }
        }
        fact = end + 1;
    }
    name++;
    const char *slash = strrchr(name, '/');
    if (slash && slash[1]) name = slash + 1;
    snprintf(e->cFileName, sizeof e->cFileName, "%s", name);
    return 1;
}

static int add_entry(handle *h, const char *line, const char *pattern)
{
    WIN32_FIND_DATAA e;
    if (!parse_entry(line, &e)) return 0;
    if (pattern && fnmatch(pattern, e.cFileName, 0) != 0) return 0;
    WIN32_FIND_DATAA *grown = realloc(h->entries, (h->count + 1) * sizeof e);
    if (!grown) return -1;
    h->entries = grown;
    h->entries[h->count++] = e;
    return 0;
}

static BOOL mlsd(handle *c, handle *h, const char *dir, const char *pattern)
{
    int fd = start_transfer(c, "MLSD", dir);
    if (fd < 0) return 0;
    size_t len = 0, cap = 0;
    char *text = NULL, buf[8192];
    ssize_t k;
    int ok = 1;
    while ((k = recv(fd, buf, sizeof buf, 0)) != 0) {
        if (k < 0 && errno == EINTR) continue;
        if (k < 0) { ok = 0; break; }
        if (len + (size_t)k + 1 > cap) {
            cap = (len + (size_t)k + 1) * 2;
            char *t = realloc(text, cap);
            if (!t) { ok = 0; break; }
            text = t;
        }
        memcpy(text + len, buf, (size_t)k);
        len += (size_t)k;
    }
    if (!finish_transfer(c, fd, ok)) { free(text); return ok ? 0 : fail(E_CONNECTION_ABORTED); }
    for (char *line = text, *next; line && line < text + len; line = next) {
        text[len] = 0;
        next = strchr(line, '\n');
        if (next) *next++ = 0;
        size_t n = strlen(line);
        if (n && line[n - 1] == '\r') line[n - 1] = 0;
        if (add_entry(h, line, pattern) < 0) { free(text); return fail(8); }
    }
    free(text);
    return 1;
}

/* NULL/"" lists the current folder; a name with * or ? lists its folder filtered by the
 * pattern; another name is looked up with MLST and, when it is a folder, its contents are listed. */
static BOOL find_first(handle *c, handle *h, const char *search)
{
    if (!search || !*search) return mlsd(c, h, NULL, NULL);
    const char *slash = strrchr(search, '/'), *base = slash ? slash + 1 : search;
    if (strpbrk(base, "*?")) {
        char dir[1024];
        snprintf(dir, sizeof dir, "%.*s", slash ? (int)(slash - search) + (slash == search) : 0, search);
        return mlsd(c, h, *dir ? dir : NULL, base);
    }
    int code = command(c, "MLST", search);
    if (code < 0) return 0;
    if (code / 100 != 2) return fail(E_EXTENDED);
    char *line = strchr(last_response, '\n');
    WIN32_FIND_DATAA e;
    if (!line || !parse_entry(line + 2, &e)) return fail(E_EXTENDED);
    if (e.dwFileAttributes == 0x10) return mlsd(c, h, search, NULL);
    return add_entry(h, line + 2, NULL) < 0 ? fail(8) : 1;
}

void *FtpFindFirstFile(void *conn, const char *search, WIN32_FIND_DATAA *data, int32_t flags, int32_t context)
{
    (void)flags; (void)context;
    if (!data) return fail_null(E_INVALID_PARAMETER);
    handle *h = calloc(1, sizeof *h);
    if (!h) return fail_null(8);
    h->type = H_FIND;
    h->fd = -1;
    handle *c = get(conn, H_CONN);
    BOOL ok = 0;
    if (c) {
        pthread_mutex_lock(&c->lock);
        ok = find_first(c, h, search);
        pthread_mutex_unlock(&c->lock);
        release(c);
    }
    if (ok && h->count == 0) ok = fail(E_NO_MORE_FILES);
    if (!ok) {
        uint32_t err = last_error;
        free(h->entries);
        free(h);
        return fail_null(err);
    }
    *data = h->entries[0];
    h->next = 1;
    return add_handle(h);
}

BOOL InternetFindNextFile(void *find, WIN32_FIND_DATAA *data)
{
    handle *h = get(find, H_FIND);
    if (!h) return 0;
    pthread_mutex_lock(&h->lock);
    BOOL ok = h->next < h->count && data;
    if (ok) *data = h->entries[h->next++];
    pthread_mutex_unlock(&h->lock);
    release(h);
    return ok ? 1 : fail(data ? E_NO_MORE_FILES : E_INVALID_PARAMETER);
}

BOOL InternetCloseHandle(void *value)
{
    uintptr_t i = (uintptr_t)value;
    handle *h = NULL;
    pthread_mutex_lock(&table_lock);
    if (i >= 1 && i <= table_len && table[i - 1]) {
        h = table[i - 1];
        table[i - 1] = NULL;
    }
    pthread_mutex_unlock(&table_lock);
    if (!h) return fail(E_INVALID_HANDLE);
    BOOL ok = 1;
    uint32_t saved = last_error;
    if (h->type == H_CONN) {
        pthread_mutex_lock(&h->lock);
        command(h, "QUIT", NULL);
        close(h->fd);
        h->fd = -1;
        pthread_mutex_unlock(&h->lock);
        last_error = saved;
    } else if (h->type == H_FILE) {
        pthread_mutex_lock(&h->conn->lock);
        if (h->writing) shutdown(h->fd, SHUT_WR);
        ok = finish_transfer(h->conn, h->fd, 1);
        pthread_mutex_unlock(&h->conn->lock);
    }
    release(h);
    return ok;
}

BOOL InternetGetLastResponseInfo(int32_t *error, char *buf, int32_t *len)
{
    if (!len) return fail(E_INVALID_PARAMETER);
    if (error) *error = last_code;
    int32_t n = (int32_t)strlen(last_response);
    if (!buf || n >= *len) { *len = n + 1; return fail(E_INSUFFICIENT_BUFFER); }
    memcpy(buf, last_response, (size_t)n + 1);
    *len = n;
    return 1;
}

BOOL FileTimeToSystemTime(const FILETIME *ft, SYSTEMTIME *st)
{
    if (!ft || !st) return fail(E_INVALID_PARAMETER);
    uint64_t t = ((uint64_t)ft->dwHighDateTime << 32) | ft->dwLowDateTime;
    time_t secs = (time_t)(t / 10000000ULL) - (time_t)11644473600LL;
    struct tm tm;
    if (!gmtime_r(&secs, &tm)) return fail(E_INVALID_PARAMETER);
    st->wYear = (uint16_t)(tm.tm_year + 1900); st->wMonth = (uint16_t)(tm.tm_mon + 1);
    st->wDayOfWeek = (uint16_t)tm.tm_wday; st->wDay = (uint16_t)tm.tm_mday;
    st->wHour = (uint16_t)tm.tm_hour; st->wMinute = (uint16_t)tm.tm_min; st->wSecond = (uint16_t)tm.tm_sec;
    st->wMilliseconds = (uint16_t)(t / 10000ULL % 1000ULL);
    return 1;
}
