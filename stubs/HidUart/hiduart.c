/*
 * Stand-in for TeldaLorHIDtoUART.dll, the HID-to-UART cable library (SiliconLabs 10C4:EA80 and the ST cable
 * 255A:4FFF), under Mono on Linux (not Windows code): built next to the program as libTeldaLorHIDtoUART.so, the
 * name Mono tries for "TeldaLorHIDtoUART.dll". The cable is a simulated meter (stubs/MeterSim/meter_sim.py --hid),
 * reached at the Unix socket named by $PCLINK_HID_METER. On each connection the simulated meter first sends the
 * line "HID <vid>:<pid> <baud>" (hex ids, the meter's baud rate), then the UART bytes both ways.
 * With the variable unset, or nothing answering there, no cable is plugged in: no device is found.
 * Bytes written at another baud rate than the meter's never reach it (the meter can't read them).
 * A read waits up to the read timeout for all the bytes asked for; if they don't all come it gives
 * HID_UART_READ_TIMED_OUT with those that came.
 */
#include <errno.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <sys/un.h>
#include <unistd.h>

#define HID_UART_SUCCESS 0x00
#define HID_UART_DEVICE_NOT_FOUND 0x01
#define HID_UART_INVALID_DEVICE_OBJECT 0x03
#define HID_UART_READ_ERROR 0x10
#define HID_UART_WRITE_ERROR 0x11
#define HID_UART_READ_TIMED_OUT 0x12

#define MAX_DEVICES 8

/* An open cable; the handle given to the caller is its slot number + 1. */
typedef struct {
    int used, fd;
    unsigned meter_baud, baud, read_timeout;
} cable;

static cable cables[MAX_DEVICES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return tv.tv_sec * 1000L + tv.tv_usec / 1000;
}

/* Connects to the simulated meter and reads its HID line; -1 if there is none or it is another vid/pid. */
static int connect_meter(uint16_t vid, uint16_t pid, unsigned *baud)
{
    const char *path = getenv("PCLINK_HID_METER");
    struct sockaddr_un addr;
    char line[64];
    unsigned v, p, b;
    size_t n = 0;
    long end = now_ms() + 1000;
    int fd;

    if (!path || !*path || strlen(path) >= sizeof(addr.sun_path)) return -1;
    fd = socket(AF_UNIX, SOCK_STREAM, 0);
    if (fd < 0) return -1;
    memset(&addr, 0, sizeof(addr));
    addr.sun_family = AF_UNIX;
    strcpy(addr.sun_path, path);
    if (connect(fd, (struct sockaddr *)&addr, sizeof(addr)) < 0) { close(fd); return -1; }
    while (n < sizeof(line) - 1 && (n == 0 || line[n - 1] != '\n')) {
        struct pollfd pfd = { fd, POLLIN, 0 };
        long left = end - now_ms();
        if (left <= 0 || poll(&pfd, 1, (int)left) <= 0 || read(fd, line + n, 1) != 1) { close(fd); return -1; }
        n++;
    }
    line[n] = 0;
    if (sscanf(line, "HID %x:%x %u", &v, &p, &b) != 3 || v != vid || p != pid) { close(fd); return -1; }
    *baud = b;
    return fd;
}

static cable *get(void *device)
{
    intptr_t i = (intptr_t)device - 1;
    return i >= 0 && i < MAX_DEVICES && cables[i].used ? &cables[i] : NULL;
}

int HidUart_GetNumDevices(uint32_t *numDevices, uint16_t vid, uint16_t pid)
{
    unsigned baud;
    int fd = connect_meter(vid, pid, &baud);
    *numDevices = fd < 0 ? 0 : 1;
    if (fd >= 0) close(fd);
    return HID_UART_SUCCESS;
}

int HidUart_Open(void **device, uint32_t deviceNum, uint16_t vid, uint16_t pid)
{
    unsigned baud;
    int fd, i;
    if (deviceNum != 0 || (fd = connect_meter(vid, pid, &baud)) < 0) return HID_UART_DEVICE_NOT_FOUND;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_DEVICES && cables[i].used; i++) ;
    if (i < MAX_DEVICES) {
        cables[i].used = 1;
        cables[i].fd = fd;
        cables[i].meter_baud = baud;
        cables[i].baud = 0;
        cables[i].read_timeout = 1000;
    }
    pthread_mutex_unlock(&lock);
    if (i == MAX_DEVICES) { close(fd); return HID_UART_DEVICE_NOT_FOUND; }
    *device = (void *)(intptr_t)(i + 1);
    return HID_UART_SUCCESS;
}

int HidUart_Close(void *device)
{
    cable *c;
    pthread_mutex_lock(&lock);
    c = get(device);
    if (c) { close(c->fd); c->used = 0; }
    pthread_mutex_unlock(&lock);
    return c ? HID_UART_SUCCESS : HID_UART_INVALID_DEVICE_OBJECT;
}

int HidUart_IsOpened(void *device, int32_t *opened)
{
    cable *c = get(device);
    *opened = c != NULL;
    return c ? HID_UART_SUCCESS : HID_UART_INVALID_DEVICE_OBJECT;
}

int HidUart_SetUartConfig(void *device, uint32_t baudRate, uint8_t dataBits, uint8_t parity, uint8_t stopBits, uint8_t flowControl)
{
    cable *c = get(device);
    (void)dataBits; (void)parity; (void)stopBits; (void)flowControl;
    if (!c) return HID_UART_INVALID_DEVICE_OBJECT;
    c->baud = baudRate;
    return HID_UART_SUCCESS;
}

int HidUart_SetTimeouts(void *device, uint32_t readTimeout, uint32_t writeTimeout)
{
    cable *c = get(device);
    (void)writeTimeout;
    if (!c) return HID_UART_INVALID_DEVICE_OBJECT;
    c->read_timeout = readTimeout;
    return HID_UART_SUCCESS;
}

int HidUart_Write(void *device, const uint8_t *buffer, uint32_t numBytesToWrite, uint32_t *numBytesWritten)
{
    cable *c = get(device);
    uint32_t done = 0;
    *numBytesWritten = 0;
    if (!c) return HID_UART_INVALID_DEVICE_OBJECT;
    if (c->baud == c->meter_baud) {
        while (done < numBytesToWrite) {
            ssize_t r = send(c->fd, buffer + done, numBytesToWrite - done, MSG_NOSIGNAL);
            if (r <= 0) return HID_UART_WRITE_ERROR;
            done += (uint32_t)r;
        }
    }
    *numBytesWritten = numBytesToWrite;
    return HID_UART_SUCCESS;
}

int HidUart_Read(void *device, uint8_t *buffer, uint32_t numBytesToRead, uint32_t *numBytesRead)
{
    cable *c = get(device);
    long end;
    *numBytesRead = 0;
    if (!c) return HID_UART_INVALID_DEVICE_OBJECT;
    end = now_ms() + c->read_timeout;
    while (*numBytesRead < numBytesToRead) {
        struct pollfd pfd = { c->fd, POLLIN, 0 };
        long left = end - now_ms();
        ssize_t r;
        if (left <= 0 || poll(&pfd, 1, (int)left) <= 0) return HID_UART_READ_TIMED_OUT;
        r = recv(c->fd, buffer + *numBytesRead, numBytesToRead - *numBytesRead, 0);
        if (r <= 0) return HID_UART_READ_ERROR;
        *numBytesRead += (uint32_t)r;
    }
    return HID_UART_SUCCESS;
}

int HidUart_FlushBuffers(void *device, int32_t flushTransmit, int32_t flushReceive)
{
    cable *c = get(device);
    uint8_t junk[256];
    (void)flushTransmit;
    if (!c) return HID_UART_INVALID_DEVICE_OBJECT;
    while (flushReceive && recv(c->fd, junk, sizeof(junk), MSG_DONTWAIT) > 0) ;
    return HID_UART_SUCCESS;
}
