/*
 * Stand-in for the modem-control lines (DTR/RTS) of a serial port, for the device stand-ins that
 * sit on a pseudo-terminal (stubs/scale, stubs/display). A pty has no such lines. Mono 6.8's
 * SerialPort reads and sets the lines when it opens a port (TIOCMGET, TIOCMSET), which a pty refuses
 * with ENOTTY, so Open fails with "Inappropriate ioctl for device". Preloaded into the till
 * (LD_PRELOAD=.../libptyserial.so), this answers those two calls for a pty as a port whose lines
 * are all low and stay so. Every other call goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET) && isatty(fd)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return r;
}
