/* Stand-in for the Windows CE kernel's coredll.dll, built as libcoredll.so beside the program so
 * that Mono finds it. CreateMutex makes a named lock that lasts while the process lives: a lock
 * file in the temporary folder, held with flock. When another process holds it, errno is set to
 * 183 (ERROR_ALREADY_EXISTS), which Marshal.GetLastWin32Error then reads. */
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <sys/file.h>
#include <unistd.h>

int CreateMutex(void *attributes, int initialOwner, const char *name)
{
    char path[512];
    int fd;
    (void)attributes;
    (void)initialOwner;
    snprintf(path, sizeof path, "/tmp/%s.lock", name);
    fd = open(path, O_CREAT | O_RDWR, 0666);
    if (fd < 0)
        return 0;
    if (flock(fd, LOCK_EX | LOCK_NB) != 0) {
        close(fd);
        errno = 183;
        return 0;
    }
    errno = 0;
    return fd;
}
