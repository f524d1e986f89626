/* LD_PRELOAD shim for Mono's SerialPort on a pseudo-terminal: a pty has no modem lines, so the
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC ioctls fail with ENOTTY. Here they succeed (TIOCMGET reports
 * no lines set); every other ioctl goes to libc unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg != NULL)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
