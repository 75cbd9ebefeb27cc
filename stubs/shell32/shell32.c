/* Stand-in for the one Windows shell call the library makes (ShellExecute from shell32.dll),
 * built into libshell32.so beside the program that calls it. It runs
 * "mono <folder>/<file> <parameter>", waits for it, and returns 42 when the file was there to
 * start, or 2 (file not found) when it was not. */
#include <stdio.h>
#include <sys/wait.h>
#include <unistd.h>

int ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, int show)
{
    char path[4096];
    pid_t pid;
    snprintf(path, sizeof path, "%s/%s", dir, file);
    if (access(path, F_OK) != 0)
        return 2;
    pid = fork();
    if (pid == 0) {
        execlp("mono", "mono", path, params, (char *)NULL);
        _exit(127);
    }
    if (pid > 0)
        waitpid(pid, NULL, 0);
    return 42;
}
