/*
 * STAND-IN for shell32.dll's IsUserAnAdmin, which Mono lacks. Mono loads it as libshell32.so from
 * the program's folder for [DllImport("shell32.dll")]. The administrator of this machine is root:
 * the answer is whether the process runs as root. BOOL is a 32-bit int.
 */
#include <unistd.h>

int IsUserAnAdmin(void)
{
    return geteuid() == 0;
}
