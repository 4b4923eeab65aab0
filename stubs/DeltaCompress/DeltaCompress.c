/* Stand-in for DeltaCompress.dll, the native binary-patch encoder the designer's UpdateBuilder
 * calls through DllImport("DeltaCompress.dll"). It writes a real patch from the old file to the
 * new file by running Debian's xdelta3 ("xdelta3 -e -f -s old new dest"). Mono loads it as
 * libDeltaCompress.so from the designer's folder. */
#include <signal.h>
#include <stdio.h>
#include <sys/types.h>
#include <sys/wait.h>
#include <unistd.h>

/* DeltaDLLProgress(int percentDone, bool done, bool error) and IsCancelledDelegate(): Mono
 * passes each bool as a 4-byte int. */
typedef void (*DeltaDLLProgress)(int percentDone, int done, int error);
typedef int (*IsCancelledDelegate)(void);

void DeltaEncode(DeltaDLLProgress deltaProgress, IsCancelledDelegate isCancelled,
                 const char *fileOldSource, const char *fileNewSource, const char *fileDest,
                 int compressionLevel)
{
    char level[4];
    int status;
    pid_t pid;

    /* xdelta3's levels are -0 (fastest) to -9 (smallest), like the designer's slider. */
    snprintf(level, sizeof(level), "-%d", compressionLevel);

    deltaProgress(0, 0, 0);

    pid = fork();
    if (pid == 0)
    {
        execlp("xdelta3", "xdelta3", "-e", "-f", level, "-s", fileOldSource, fileNewSource,
               fileDest, (char *)NULL);
        _exit(127);
    }

    if (pid < 0)
    {
        deltaProgress(0, 1, 1);
        return;
    }

    /* Wait for xdelta3, stopping it when the build is cancelled. */
    while (waitpid(pid, &status, WNOHANG) == 0)
    {
        if (isCancelled())
        {
            kill(pid, SIGKILL);
            waitpid(pid, &status, 0);
            unlink(fileDest);
            return;
        }

        usleep(20000);
    }

    if (WIFEXITED(status) && WEXITSTATUS(status) == 0)
        deltaProgress(100, 1, 0);
    else
        deltaProgress(0, 1, 1);
}
