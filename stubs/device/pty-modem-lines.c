/* Stand-in for a serial port's modem control lines (DTR/RTS/CTS...), which a pty does not have: preloaded
 * (LD_PRELOAD) into the test process so that Mono's SerialPort.Open, which sets DTR and RTS, can open the fake
 * device's pty /dev/ttyUSB90. The modem-line ioctls on a pty succeed with no lines set; all else is passed on. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap; va_start(ap, req); void *arg = va_arg(ap, void *); va_end(ap);
	if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int r = real(fd, req, arg);
	if (r < 0 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
		if (req == TIOCMGET) *(int *)arg = 0;
		return 0;
	}
	return r;
}
