/*
 * STAND-IN for kernel32.dll's GetSystemWow64Directory (SysInfos.is64Bit) and GetTickCount64
 * (SysInfos.GetSystemUptime), which Mono lacks: Mono maps kernel32.dll to its own runtime.
 * Aufgaben.Tools.dll.config maps these entry points to libkernel32.so beside the program; the
 * other kernel32 calls keep going to Mono.
 * GetSystemWow64Directory answers as Windows does: on a 64-bit machine the WOW64 system folder of
 * Windows (the string is copied when the buffer holds it, else the size needed is returned), on a
 * 32-bit machine 0. The buffer is a char buffer (StringBuilder marshalled with the default CharSet).
 * GetTickCount64 gives the milliseconds since this machine was started, suspended time included.
 */
#include <string.h>
#include <sys/utsname.h>
#include <time.h>

unsigned int GetSystemWow64Directory(char *buffer, unsigned int size)
{
    static const char folder[] = "C:\\Windows\\SysWOW64";
    struct utsname machine;
    if (sizeof(void *) < 8 && (uname(&machine) != 0 || !strstr(machine.machine, "64"))) return 0;
    if (size < sizeof folder) return sizeof folder;
    memcpy(buffer, folder, sizeof folder);
    return sizeof folder - 1;
}

unsigned long long GetTickCount64(void)
{
    struct timespec now;
    clock_gettime(CLOCK_BOOTTIME, &now);
    return (unsigned long long)now.tv_sec * 1000 + now.tv_nsec / 1000000;
}
