/*
 * Stand-in for QuareFen.ComInterop.ProxyStub.dll, the proxy/stub DLL that MIDL would build from
 * the IDL of the proxied interfaces; built as QuareFen.ComInterop.ProxyStub.dll.so. Its
 * DllGetClassObject hands out the proxy/stub class object (an IPSFactoryBuffer). The in-process
 * OLE32 stand-in never builds proxies or stubs, so CreateProxy and CreateStub are left empty.
 */
#include <stdatomic.h>
#include <stdlib.h>

#include "com.h"

#define CLASS_E_CLASSNOTAVAILABLE ((HRESULT)0x80040111)

/* The proxy/stub CLSID is the first proxied IID. */
static const GUID CLSID_ProxyStub = {0x1448581A, 0x1281, 0x4532, {0x9A, 0xE4, 0xCB, 0xA7, 0x28, 0x31, 0x06, 0x9A}};
static const GUID IID_IPSFactoryBuffer = {0xD5F569D0, 0x593B, 0x101A, {0xB5, 0x69, 0x08, 0x00, 0x2B, 0x2D, 0xBF, 0x7A}};

typedef struct Factory Factory;
typedef struct FactoryVtbl {
    HRESULT (*QueryInterface)(Factory *self, const GUID *riid, void **ppv);
    uint32_t (*AddRef)(Factory *self);
    uint32_t (*Release)(Factory *self);
    void *CreateProxy;
    void *CreateStub;
} FactoryVtbl;

struct Factory {
    const FactoryVtbl *lpVtbl;
    atomic_uint refs;
};

static uint32_t factory_AddRef(Factory *self)
{
    return atomic_fetch_add(&self->refs, 1) + 1;
}

static uint32_t factory_Release(Factory *self)
{
    uint32_t refs = atomic_fetch_sub(&self->refs, 1) - 1;
    if (refs == 0)
        free(self);
    return refs;
}

static int is_factory_iid(const GUID *riid)
{
    return guid_equal(riid, &IID_IUnknown) || guid_equal(riid, &IID_IPSFactoryBuffer);
}

static HRESULT factory_QueryInterface(Factory *self, const GUID *riid, void **ppv)
{
    if (ppv == NULL)
        return E_POINTER;
    if (!is_factory_iid(riid)) {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    factory_AddRef(self);
    *ppv = self;
    return S_OK;
}

static const FactoryVtbl factory_vtbl = {factory_QueryInterface, factory_AddRef, factory_Release, NULL, NULL};

HRESULT DllGetClassObject(const GUID *rclsid, const GUID *riid, void **ppv)
{
    if (ppv == NULL)
        return E_POINTER;
    *ppv = NULL;
    if (!guid_equal(rclsid, &CLSID_ProxyStub))
        return CLASS_E_CLASSNOTAVAILABLE;
    if (!is_factory_iid(riid))
        return E_NOINTERFACE;
    Factory *factory = malloc(sizeof(Factory));
    if (factory == NULL)
        return E_OUTOFMEMORY;
    factory->lpVtbl = &factory_vtbl;
    atomic_init(&factory->refs, 1);
    *ppv = factory;
    return S_OK;
}
