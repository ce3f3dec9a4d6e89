/*
 * Stand-in for OLE32.dll, built as OLE32.dll.so with ole32.dll.so a link to it, so that both
 * spellings the library imports load one library. It is not Windows' COM runtime: it holds the
 * stream over global memory, class-object and proxy/stub registration, and in-process marshaling
 * that the library calls. A marshal packet is a record of this file's own design (a signature,
 * the IID, a cookie into a process-wide table); it never leaves the process, and no proxy is
 * ever built: the consumer gets the published interface pointer itself.
 */
#include <pthread.h>
#include <stdatomic.h>
#include <stdlib.h>

#include "com.h"

/* From the KERNEL32 stand-in. */
HGLOBAL GlobalAlloc(uint32_t uFlags, size_t dwBytes);
HGLOBAL GlobalReAlloc(HGLOBAL hMem, size_t dwBytes, uint32_t uFlags);
void *GlobalLock(HGLOBAL hMem);
BOOL GlobalUnlock(HGLOBAL hMem);
size_t GlobalSize(HGLOBAL hMem);
HGLOBAL GlobalFree(HGLOBAL hMem);

#define GMEM_MOVEABLE 0x2u
#define GMEM_ZEROINIT 0x40u

#define STG_E_INVALIDFUNCTION ((HRESULT)0x80030001)
#define STG_E_READFAULT ((HRESULT)0x8003001E)
#define STG_E_MEDIUMFULL ((HRESULT)0x80030070)
#define CO_E_OBJNOTREG ((HRESULT)0x800401FB)
#define REGDB_E_IIDNOTREG ((HRESULT)0x80040155)
#define RPC_E_INVALID_OBJREF ((HRESULT)0x8001011D)

static const GUID IID_ISequentialStream = {0x0C733A30, 0x2A1C, 0x11CE, {0xAD, 0xE5, 0x00, 0xAA, 0x00, 0x44, 0x77, 0x3D}};
static const GUID IID_IStream = {0x0000000C, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};

/* ---- IStream over an HGLOBAL ---- */

typedef struct Stream Stream;
typedef struct StreamVtbl {
    HRESULT (*QueryInterface)(Stream *self, const GUID *riid, void **ppv);
    uint32_t (*AddRef)(Stream *self);
    uint32_t (*Release)(Stream *self);
    HRESULT (*Read)(Stream *self, void *pv, uint32_t cb, uint32_t *pcbRead);
    HRESULT (*Write)(Stream *self, const void *pv, uint32_t cb, uint32_t *pcbWritten);
    HRESULT (*Seek)(Stream *self, int64_t dlibMove, uint32_t dwOrigin, uint64_t *plibNewPosition);
    /* SetSize, CopyTo, Commit, Revert, LockRegion, UnlockRegion, Stat, Clone: called by nothing,
       so left empty, but kept in their native places. */
    void *unused[8];
} StreamVtbl;

struct Stream {
    const StreamVtbl *lpVtbl;
    atomic_uint refs;
    HGLOBAL block;
    BOOL deleteOnRelease;
    uint64_t size;
    uint64_t position;
};

static uint32_t stream_AddRef(Stream *self)
{
    return atomic_fetch_add(&self->refs, 1) + 1;
}

static uint32_t stream_Release(Stream *self)
{
    uint32_t refs = atomic_fetch_sub(&self->refs, 1) - 1;
    if (refs == 0) {
        if (self->deleteOnRelease)
            GlobalFree(self->block);
        free(self);
    }
    return refs;
}

static HRESULT stream_QueryInterface(Stream *self, const GUID *riid, void **ppv)
{
    if (ppv == NULL)
        return E_POINTER;
    if (!guid_equal(riid, &IID_IUnknown) && !guid_equal(riid, &IID_ISequentialStream) && !guid_equal(riid, &IID_IStream)) {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    stream_AddRef(self);
    *ppv = self;
    return S_OK;
}

static HRESULT stream_Read(Stream *self, void *pv, uint32_t cb, uint32_t *pcbRead)
{
    uint64_t left = self->position < self->size ? self->size - self->position : 0;
    uint32_t count = cb < left ? cb : (uint32_t)left;
    if (count != 0) {
        char *data = GlobalLock(self->block);
        if (data == NULL)
            return STG_E_READFAULT;
        memcpy(pv, data + self->position, count);
        GlobalUnlock(self->block);
        self->position += count;
    }
    if (pcbRead != NULL)
        *pcbRead = count;
    return S_OK;
}

static HRESULT stream_Write(Stream *self, const void *pv, uint32_t cb, uint32_t *pcbWritten)
{
    if (pcbWritten != NULL)
        *pcbWritten = 0;
    uint64_t end = self->position + cb;
    if (end > GlobalSize(self->block) && GlobalReAlloc(self->block, end, GMEM_MOVEABLE | GMEM_ZEROINIT) == NULL)
        return STG_E_MEDIUMFULL;
    if (cb != 0) {
        char *data = GlobalLock(self->block);
        if (data == NULL)
            return STG_E_MEDIUMFULL;
        memcpy(data + self->position, pv, cb);
        GlobalUnlock(self->block);
    }
    self->position = end;
    if (end > self->size)
        self->size = end;
    if (pcbWritten != NULL)
        *pcbWritten = cb;
    return S_OK;
}

static HRESULT stream_Seek(Stream *self, int64_t dlibMove, uint32_t dwOrigin, uint64_t *plibNewPosition)
{
    /* dwOrigin: STREAM_SEEK_SET, STREAM_SEEK_CUR, STREAM_SEEK_END. */
    int64_t base;
    switch (dwOrigin) {
    case 0: base = 0; break;
    case 1: base = (int64_t)self->position; break;
    case 2: base = (int64_t)self->size; break;
    default: return STG_E_INVALIDFUNCTION;
    }
    if (base + dlibMove < 0)
        return STG_E_INVALIDFUNCTION;
    self->position = (uint64_t)(base + dlibMove);
    if (plibNewPosition != NULL)
        *plibNewPosition = self->position;
    return S_OK;
}

static const StreamVtbl stream_vtbl = {
    stream_QueryInterface, stream_AddRef, stream_Release, stream_Read, stream_Write, stream_Seek, {0},
};

/* The stream starts at position 0 with the block's size; with fDeleteOnRelease the block is
   freed on the last Release. A null hGlobal gets a new empty block. */
HRESULT CreateStreamOnHGlobal(HGLOBAL hGlobal, BOOL fDeleteOnRelease, Stream **ppstm)
{
    if (ppstm == NULL)
        return E_INVALIDARG;
    *ppstm = NULL;
    if (hGlobal == NULL && (hGlobal = GlobalAlloc(GMEM_MOVEABLE, 0)) == NULL)
        return E_OUTOFMEMORY;
    Stream *stream = malloc(sizeof(Stream));
    if (stream == NULL)
        return E_OUTOFMEMORY;
    stream->lpVtbl = &stream_vtbl;
    atomic_init(&stream->refs, 1);
    stream->block = hGlobal;
    stream->deleteOnRelease = fDeleteOnRelease;
    stream->size = GlobalSize(hGlobal);
    stream->position = 0;
    *ppstm = stream;
    return S_OK;
}

/* ---- Process-wide tables: registered class objects, proxy/stub routes, marshaled pointers ---- */

typedef struct ClassEntry {
    uint32_t cookie;
    GUID clsid;
    IUnknown *object;
    struct ClassEntry *next;
} ClassEntry;

typedef struct RouteEntry {
    GUID iid;
    GUID clsid;
    struct RouteEntry *next;
} RouteEntry;

typedef struct MarshalEntry {
    uint32_t cookie;
    IUnknown *pointer;
    struct MarshalEntry *next;
} MarshalEntry;

static pthread_mutex_t table_lock = PTHREAD_MUTEX_INITIALIZER;
static ClassEntry *class_objects;
static RouteEntry *routes;
static MarshalEntry *marshaled;
static uint32_t last_class_cookie;
static uint32_t last_marshal_cookie;

HRESULT CoRegisterClassObject(const GUID *rclsid, IUnknown *pUnk, uint32_t dwClsContext, uint32_t flags, uint32_t *lpdwRegister)
{
    (void)dwClsContext;
    (void)flags;
    if (rclsid == NULL || pUnk == NULL || lpdwRegister == NULL)
        return E_INVALIDARG;
    ClassEntry *entry = malloc(sizeof(ClassEntry));
    if (entry == NULL)
        return E_OUTOFMEMORY;
    pUnk->lpVtbl->AddRef(pUnk);
    entry->clsid = *rclsid;
    entry->object = pUnk;
    pthread_mutex_lock(&table_lock);
    entry->cookie = ++last_class_cookie;
    entry->next = class_objects;
    class_objects = entry;
    pthread_mutex_unlock(&table_lock);
    *lpdwRegister = entry->cookie;
    return S_OK;
}

HRESULT CoRevokeClassObject(uint32_t dwRegister)
{
    pthread_mutex_lock(&table_lock);
    ClassEntry **link = &class_objects;
    while (*link != NULL && (*link)->cookie != dwRegister)
        link = &(*link)->next;
    ClassEntry *entry = *link;
    if (entry != NULL)
        *link = entry->next;
    pthread_mutex_unlock(&table_lock);
    if (entry == NULL)
        return CO_E_OBJNOTREG;
    entry->object->lpVtbl->Release(entry->object);
    free(entry);
    return S_OK;
}

/* The proxy/stub route of an IID, or NULL. Call with table_lock held. */
static RouteEntry *find_route(const GUID *riid)
{
    RouteEntry *route = routes;
    while (route != NULL && !guid_equal(&route->iid, riid))
        route = route->next;
    return route;
}

HRESULT CoRegisterPSClsid(const GUID *riid, const GUID *rclsid)
{
    if (riid == NULL || rclsid == NULL)
        return E_INVALIDARG;
    pthread_mutex_lock(&table_lock);
    RouteEntry *route = find_route(riid);
    if (route == NULL && (route = malloc(sizeof(RouteEntry))) != NULL) {
        route->iid = *riid;
        route->next = routes;
        routes = route;
    }
    if (route != NULL)
        route->clsid = *rclsid;
    pthread_mutex_unlock(&table_lock);
    return route != NULL ? S_OK : E_OUTOFMEMORY;
}

/* What Windows answers for an interface with no proxy/stub: the IID must be routed to a CLSID
   whose class object is registered. */
static HRESULT check_proxy_stub(const GUID *riid)
{
    pthread_mutex_lock(&table_lock);
    RouteEntry *route = find_route(riid);
    ClassEntry *entry = class_objects;
    while (route != NULL && entry != NULL && !guid_equal(&entry->clsid, &route->clsid))
        entry = entry->next;
    pthread_mutex_unlock(&table_lock);
    return route != NULL && entry != NULL ? S_OK : REGDB_E_IIDNOTREG;
}

/* The interface pointer that marshaling riid on pUnk hands on, with a reference of its own. */
static HRESULT interface_to_marshal(const GUID *riid, IUnknown *pUnk, IUnknown **pointer)
{
    if (riid == NULL || pUnk == NULL)
        return E_INVALIDARG;
    HRESULT hr = check_proxy_stub(riid);
    if (FAILED(hr))
        return hr;
    *pointer = NULL;
    return pUnk->lpVtbl->QueryInterface(pUnk, riid, (void **)pointer);
}

/* Removes a marshaled entry and hands over its reference; NULL for an unknown or taken cookie. */
static IUnknown *take_marshaled(uint32_t cookie)
{
    pthread_mutex_lock(&table_lock);
    MarshalEntry **link = &marshaled;
    while (*link != NULL && (*link)->cookie != cookie)
        link = &(*link)->next;
    MarshalEntry *entry = *link;
    if (entry != NULL)
        *link = entry->next;
    pthread_mutex_unlock(&table_lock);
    if (entry == NULL)
        return NULL;
    IUnknown *pointer = entry->pointer;
    free(entry);
    return pointer;
}

/* ---- Marshaling ---- */

#define PACKET_SIGNATURE 0x50464351u /* "QCFP" */

typedef struct Packet {
    uint32_t signature;
    GUID iid;
    uint32_t cookie;
} Packet;

/* Reads a packet at the stream's position and takes its entry out of the table. */
static HRESULT take_packet(Stream *pStm, Packet *packet, IUnknown **pointer)
{
    if (pStm == NULL)
        return E_INVALIDARG;
    uint32_t read = 0;
    HRESULT hr = pStm->lpVtbl->Read(pStm, packet, sizeof(Packet), &read);
    if (FAILED(hr))
        return hr;
    if (read != sizeof(Packet) || packet->signature != PACKET_SIGNATURE || (*pointer = take_marshaled(packet->cookie)) == NULL)
        return RPC_E_INVALID_OBJREF;
    return S_OK;
}

HRESULT CoGetMarshalSizeMax(uint32_t *pulSize, const GUID *riid, IUnknown *pUnk, uint32_t dwDestContext, void *pvDestContext, uint32_t mshlflags)
{
    (void)dwDestContext;
    (void)pvDestContext;
    (void)mshlflags;
    if (pulSize == NULL)
        return E_INVALIDARG;
    IUnknown *pointer;
    HRESULT hr = interface_to_marshal(riid, pUnk, &pointer);
    if (FAILED(hr))
        return hr;
    pointer->lpVtbl->Release(pointer);
    *pulSize = sizeof(Packet);
    return S_OK;
}

HRESULT CoMarshalInterface(Stream *pStm, const GUID *riid, IUnknown *pUnk, uint32_t dwDestContext, void *pvDestContext, uint32_t mshlflags)
{
    (void)dwDestContext;
    (void)pvDestContext;
    (void)mshlflags;
    if (pStm == NULL)
        return E_INVALIDARG;
    IUnknown *pointer;
    HRESULT hr = interface_to_marshal(riid, pUnk, &pointer);
    if (FAILED(hr))
        return hr;
    MarshalEntry *entry = malloc(sizeof(MarshalEntry));
    if (entry == NULL) {
        pointer->lpVtbl->Release(pointer);
        return E_OUTOFMEMORY;
    }
    entry->pointer = pointer;
    pthread_mutex_lock(&table_lock);
    entry->cookie = ++last_marshal_cookie;
    entry->next = marshaled;
    marshaled = entry;
    pthread_mutex_unlock(&table_lock);

    Packet packet;
    memset(&packet, 0, sizeof(Packet));
    packet.signature = PACKET_SIGNATURE;
    packet.iid = *riid;
    packet.cookie = entry->cookie;
    uint32_t written = 0;
    hr = pStm->lpVtbl->Write(pStm, &packet, sizeof(Packet), &written);
    if (FAILED(hr) || written != sizeof(Packet)) {
        /* Nothing can unmarshal a packet that was not written: drop its entry again. */
        pointer = take_marshaled(packet.cookie);
        pointer->lpVtbl->Release(pointer);
        return FAILED(hr) ? hr : STG_E_MEDIUMFULL;
    }
    return S_OK;
}

/* Single use: the entry leaves the table and its reference goes to the caller, through
   QueryInterface where riid differs from the marshaled IID. */
HRESULT CoUnmarshalInterface(Stream *pStm, const GUID *riid, void **ppv)
{
    if (riid == NULL || ppv == NULL)
        return E_INVALIDARG;
    *ppv = NULL;
    Packet packet;
    IUnknown *pointer;
    HRESULT hr = take_packet(pStm, &packet, &pointer);
    if (FAILED(hr))
        return hr;
    if (guid_equal(riid, &packet.iid)) {
        *ppv = pointer;
        return S_OK;
    }
    hr = pointer->lpVtbl->QueryInterface(pointer, riid, ppv);
    pointer->lpVtbl->Release(pointer);
    return hr;
}

HRESULT CoReleaseMarshalData(Stream *pStm)
{
    Packet packet;
    IUnknown *pointer;
    HRESULT hr = take_packet(pStm, &packet, &pointer);
    if (FAILED(hr))
        return hr;
    pointer->lpVtbl->Release(pointer);
    return S_OK;
}
