/*
 * Stand-in for a serial port's modem lines: a pseudo-terminal has none, and Mono's SerialPort.Open
 * sets RTS/DTR and reads the line state with ioctl, which a pty refuses ("Inappropriate ioctl for
 * device"). Loaded with LD_PRELOAD, this answers TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on ptys from
 * a kept bit mask and hands every other call to the real ioctl. Lets the tests open the program's
 * serialPort1 on one end of a socat pty pair (the base station's end).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <string.h>
#include <unistd.h>
#include <sys/ioctl.h>

static int modemBits = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

/* the program's end of the pair is a pty slave, /dev/pts/N */
static int istPty(int fd)
{
    char *name = ttyname(fd);
    return name != NULL && strncmp(name, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*echtesIoctl)(int, unsigned long, void *) = NULL;
    va_list args;
    void *arg;
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (echtesIoctl == NULL)
        echtesIoctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && istPty(fd))
    {
        int *bits = (int *)arg;
        if (request == TIOCMGET)
            *bits = modemBits;
        else if (request == TIOCMSET)
            modemBits = *bits;
        else if (request == TIOCMBIS)
            modemBits |= *bits;
        else
            modemBits &= ~*bits;
        return 0;
    }
    return echtesIoctl(fd, request, arg);
}
