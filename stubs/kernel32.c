/*
 * Stand-in for KERNEL32.dll's movable global memory, built as KERNEL32.dll.so so that the
 * library's P/Invoke finds it on Linux. Not Windows' heap: a handle is a number into a table of
 * this file's own, never the block's address, so a block is reached only through GlobalLock.
 * Errors go to the thread's last error, which on Linux is errno.
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t BOOL;
typedef void *HGLOBAL;

#define GMEM_ZEROINIT 0x40u
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_NOT_LOCKED 158

typedef struct Block {
    void *data;
    size_t size;
    unsigned locks;
    int used;
} Block;

static pthread_mutex_t table_lock = PTHREAD_MUTEX_INITIALIZER;
static Block *blocks;
static size_t block_count;

/* Slot i's handle is (i + 1) * 8: never null, and never an address that malloc gave. */
static HGLOBAL handle_of(size_t slot)
{
    return (HGLOBAL)(uintptr_t)((slot + 1) * 8);
}

/* The block behind a handle, or NULL with ERROR_INVALID_HANDLE. Call with table_lock held. */
static Block *find(HGLOBAL hMem)
{
    uintptr_t value = (uintptr_t)hMem;
    size_t slot = value / 8 - 1;
    if (value == 0 || value % 8 != 0 || slot >= block_count || !blocks[slot].used) {
        errno = ERROR_INVALID_HANDLE;
        return NULL;
    }
    return &blocks[slot];
}

HGLOBAL GlobalAlloc(uint32_t uFlags, size_t dwBytes)
{
    /* A zero-byte block still gets storage, so that every live handle has a distinct block. */
    void *data = (uFlags & GMEM_ZEROINIT) ? calloc(1, dwBytes ? dwBytes : 1) : malloc(dwBytes ? dwBytes : 1);
    if (data == NULL) {
        errno = ERROR_NOT_ENOUGH_MEMORY;
        return NULL;
    }

    pthread_mutex_lock(&table_lock);
    size_t slot = 0;
    while (slot < block_count && blocks[slot].used)
        slot++;
    if (slot == block_count) {
        Block *grown = realloc(blocks, (block_count * 2 + 8) * sizeof(Block));
        if (grown == NULL) {
            pthread_mutex_unlock(&table_lock);
            free(data);
            errno = ERROR_NOT_ENOUGH_MEMORY;
            return NULL;
        }
        memset(grown + block_count, 0, (block_count + 8) * sizeof(Block));
        blocks = grown;
        block_count = block_count * 2 + 8;
    }
    blocks[slot] = (Block){.data = data, .size = dwBytes, .locks = 0, .used = 1};
    pthread_mutex_unlock(&table_lock);
    return handle_of(slot);
}

/* Grows or shrinks a block and keeps its handle; used by the OLE32 stand-in's stream on a write
   past its end. A grown tail is zeroed for GMEM_ZEROINIT. */
HGLOBAL GlobalReAlloc(HGLOBAL hMem, size_t dwBytes, uint32_t uFlags)
{
    pthread_mutex_lock(&table_lock);
    Block *block = find(hMem);
    HGLOBAL result = NULL;
    if (block != NULL) {
        void *data = realloc(block->data, dwBytes ? dwBytes : 1);
        if (data == NULL) {
            errno = ERROR_NOT_ENOUGH_MEMORY;
        } else {
            if ((uFlags & GMEM_ZEROINIT) && dwBytes > block->size)
                memset((char *)data + block->size, 0, dwBytes - block->size);
            block->data = data;
            block->size = dwBytes;
            result = hMem;
        }
    }
    pthread_mutex_unlock(&table_lock);
    return result;
}

void *GlobalLock(HGLOBAL hMem)
{
    pthread_mutex_lock(&table_lock);
    Block *block = find(hMem);
    void *data = NULL;
    if (block != NULL) {
        block->locks++;
        data = block->data;
    }
    pthread_mutex_unlock(&table_lock);
    return data;
}

/* TRUE while the block stays locked; FALSE with last error 0 once the count drops to zero, and
   FALSE with an error code for a bad handle or a block that was not locked. */
BOOL GlobalUnlock(HGLOBAL hMem)
{
    pthread_mutex_lock(&table_lock);
    Block *block = find(hMem);
    BOOL stillLocked = 0;
    if (block != NULL) {
        if (block->locks == 0) {
            errno = ERROR_NOT_LOCKED;
        } else {
            block->locks--;
            stillLocked = block->locks != 0;
            if (!stillLocked)
                errno = 0;
        }
    }
    pthread_mutex_unlock(&table_lock);
    return stillLocked;
}

size_t GlobalSize(HGLOBAL hMem)
{
    pthread_mutex_lock(&table_lock);
    Block *block = find(hMem);
    size_t size = block != NULL ? block->size : 0;
    pthread_mutex_unlock(&table_lock);
    return size;
}

/* NULL on success; the handle itself on failure. */
HGLOBAL GlobalFree(HGLOBAL hMem)
{
    pthread_mutex_lock(&table_lock);
    Block *block = find(hMem);
    if (block != NULL) {
        free(block->data);
        *block = (Block){0};
    }
    pthread_mutex_unlock(&table_lock);
    return block != NULL ? NULL : hMem;
}
