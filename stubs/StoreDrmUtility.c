/* Stand-in for the StoreDrmUtility COM server: a licence binder with one connection point for _IPsnLicenseBinderEvents. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef void *Method;
typedef struct { Method *vtbl; } Unknown;
typedef HRESULT (*Fire)(Unknown *, HRESULT, void *, uint64_t, uint64_t, int16_t *);
enum { SINKS = 8 };
typedef struct { Method *container, *point; uint32_t refs; Unknown *sinks[SINKS]; } Binder;

/* GUIDs as laid out in memory: IUnknown, IConnectionPointContainer, IConnectionPoint, _IPsnLicenseBinderEvents. */
static const uint8_t unknown[16] = { [8] = 0xC0, [15] = 0x46 };
static const uint8_t container[16] = { 0x84, 0xB2, 0x96, 0xB1, 0xB4, 0xBA, 0x1A, 0x10, 0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 0x07 };
static const uint8_t point[16] = { 0x86, 0xB2, 0x96, 0xB1, 0xB4, 0xBA, 0x1A, 0x10, 0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 0x07 };
static const uint8_t events[16] = { 0x46, 0x54, 0x38, 0xEF, 0x51, 0, 0x3F, 0x48, 0xA1, 0x6F, 0x5A, 0x25, 0x84, 0x55, 0x63, 0x31 };
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)

static Binder *from_point(Method **self) { return (Binder *)(self - 1); }
static uint32_t AddRef(Binder *b) { return ++b->refs; }
static uint32_t Release(Binder *b)
{
    uint32_t refs = --b->refs;
    if (!refs)
        free(b);
    return refs;
}
static HRESULT Query(Binder *b, const uint8_t *iid, void **out, Method **self, const uint8_t *own)
{
    *out = memcmp(iid, unknown, 16) && memcmp(iid, own, 16) ? NULL : self;
    return *out ? (AddRef(b), 0) : E_NOINTERFACE;
}
static HRESULT NotImpl(void) { return (HRESULT)0x80004001; }

static HRESULT ContainerQuery(Binder *b, const uint8_t *iid, void **out) { return Query(b, iid, out, &b->container, container); }
static HRESULT FindConnectionPoint(Binder *b, const uint8_t *iid, void **out)
{
    *out = memcmp(iid, events, 16) ? NULL : &b->point;
    return *out ? (AddRef(b), 0) : CONNECT_E_NOCONNECTION;
}
static Method container_vtbl[] = { ContainerQuery, AddRef, Release, NotImpl, FindConnectionPoint };

static HRESULT PointQuery(Method **self, const uint8_t *iid, void **out) { return Query(from_point(self), iid, out, self, point); }
static uint32_t PointAddRef(Method **self) { return AddRef(from_point(self)); }
static uint32_t PointRelease(Method **self) { return Release(from_point(self)); }
static HRESULT Advise(Method **self, Unknown *sink, uint32_t *cookie)
{
    Binder *b = from_point(self);
    for (uint32_t i = 0; i < SINKS; i++)
        if (!b->sinks[i])
        {
            HRESULT hr = ((HRESULT (*)(Unknown *, const uint8_t *, void **))sink->vtbl[0])(sink, events, (void **)&b->sinks[i]);
            *cookie = hr ? 0 : i + 1;
            return hr;
        }
    return (HRESULT)0x80040201; /* CONNECT_E_ADVISELIMIT */
}
static HRESULT Unadvise(Method **self, uint32_t cookie)
{
    Binder *b = from_point(self);
    Unknown *sink = cookie - 1 < SINKS ? b->sinks[cookie - 1] : NULL;
    if (!sink)
        return CONNECT_E_NOCONNECTION;
    b->sinks[cookie - 1] = NULL;
    ((uint32_t (*)(Unknown *))sink->vtbl[2])(sink);
    return 0;
}
static Method point_vtbl[] = { PointQuery, PointAddRef, PointRelease, NotImpl, NotImpl, Advise, Unadvise, NotImpl };

Binder *CreateBinder(void)
{
    Binder *b = calloc(1, sizeof(Binder));
    b->container = container_vtbl;
    b->point = point_vtbl;
    b->refs = 1;
    return b;
}

/* Fires one install progress at every advised sink, and returns whether one of them cancelled the install. */
int FireInstallProgress(Binder *b, HRESULT current, void *description, uint64_t installed, uint64_t total)
{
    int16_t cancel = 0;
    for (int i = 0; i < SINKS; i++)
        if (b->sinks[i])
            ((Fire)b->sinks[i]->vtbl[7])(b->sinks[i], current, description, installed, total, &cancel);
    return cancel != 0;
}
