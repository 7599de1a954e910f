/*
 * Stand-in for the Win32 entry points (kernel32, advapi32, user32) that the program and the
 * NNTP library call through P/Invoke, for running under Mono on Linux. The dllmap entries of
 * the App.config / ClassLibraryNNTP.dll.config send those DLL names to libwin32shim.so.
 *
 * - GetShortPathName: Linux has no 8.3 names, so the short path is the path itself.
 * - SetThreadExecutionState: keeps the thread's state and returns the previous one.
 * - GetCurrentProcess, OpenProcessToken, LookupPrivilegeValue, AdjustTokenPrivileges,
 *   ExitWindowsEx (CShutdown): the privilege calls succeed; the power request is written as one
 *   line on stderr and the machine is never powered off.
 * - SetForegroundWindow: nothing to bring forward here; succeeds.
 *
 * Strings: Mono marshals LPTStr / CharSet.Auto / CharSet.Ansi as UTF-8 char* on Linux.
 * BOOL is a 4-byte int.
 */
#include <stdio.h>
#include <string.h>
#include <stdint.h>

/* kernel32: DWORD GetShortPathName(LPCTSTR lpszLongPath, LPTSTR lpszShortPath, DWORD cchBuffer)
 * Returns the length copied in characters (without the NUL), or the size needed (with the NUL)
 * when the buffer is too small, or 0 when there is no path. The buffer test counts UTF-8 bytes:
 * Mono's StringBuilder buffer holds cchBuffer + 1 bytes. */
uint32_t GetShortPathName(const char *path, char *shortPath, uint32_t shortPathLength)
{
    size_t len, i;
    uint32_t chars = 0;
    if (path == NULL)
        return 0;
    len = strlen(path);
    if (shortPath == NULL || len + 1 > shortPathLength)
        return (uint32_t)(len + 1);
    memmove(shortPath, path, len + 1);
    for (i = 0; i < len; i++)
        if (((unsigned char)path[i] & 0xC0) != 0x80)
            chars++;
    return chars;
}

/* kernel32: EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags) */
#define ES_CONTINUOUS 0x80000000u
static __thread uint32_t thread_execution_state = ES_CONTINUOUS;

uint32_t SetThreadExecutionState(uint32_t esFlags)
{
    uint32_t previous = thread_execution_state;
    if (esFlags & ES_CONTINUOUS)
        thread_execution_state = esFlags;
    return previous;
}

/* kernel32: HANDLE GetCurrentProcess(void), the pseudo-handle (HANDLE)-1 */
void *GetCurrentProcess(void)
{
    return (void *)(intptr_t)-1;
}

/* advapi32: BOOL OpenProcessToken(HANDLE ProcessHandle, DWORD DesiredAccess, PHANDLE TokenHandle) */
int OpenProcessToken(void *processHandle, int desiredAccess, void **tokenHandle)
{
    (void)desiredAccess;
    if (tokenHandle != NULL)
        *tokenHandle = processHandle;
    return 1;
}

/* advapi32: BOOL LookupPrivilegeValue(LPCTSTR lpSystemName, LPCTSTR lpName, PLUID lpLuid)
 * The LUID of SeShutdownPrivilege is 19 on Windows. */
int LookupPrivilegeValue(const char *systemName, const char *name, int64_t *luid)
{
    (void)systemName;
    if (luid != NULL)
        *luid = (name != NULL && strcmp(name, "SeShutdownPrivilege") == 0) ? 19 : 0;
    return 1;
}

/* advapi32: BOOL AdjustTokenPrivileges(HANDLE, BOOL, PTOKEN_PRIVILEGES, DWORD, PTOKEN_PRIVILEGES, PDWORD) */
int AdjustTokenPrivileges(void *tokenHandle, int disableAll, void *newState, int bufferLength,
                          void *previousState, void *returnLength)
{
    (void)tokenHandle; (void)disableAll; (void)newState; (void)bufferLength;
    (void)previousState; (void)returnLength;
    return 1;
}

/* user32: BOOL ExitWindowsEx(UINT uFlags, DWORD dwReason): recorded, never performed */
int ExitWindowsEx(int flags, int reason)
{
    const char *what = (flags & 0x2) ? "reboot" : (flags & 0x8) ? "power off"
                     : (flags & 0x1) ? "shutdown" : "log off";
    fprintf(stderr, "win32shim: ExitWindowsEx(flags=0x%x, reason=%d): %s requested, not performed\n",
            (unsigned)flags, reason, what);
    fflush(stderr);
    return 1;
}

/* powrprof: BOOLEAN SetSuspendState(BOOLEAN bHibernate, BOOLEAN bForce, BOOLEAN bWakeupEventsDisabled):
 * recorded, never performed */
int SetSuspendState(int hibernate, int force, int wakeupEventsDisabled)
{
    fprintf(stderr, "win32shim: SetSuspendState(hibernate=%d, force=%d, disableWakeEvent=%d): %s requested, not performed\n",
            hibernate, force, wakeupEventsDisabled, hibernate ? "hibernate" : "suspend");
    fflush(stderr);
    return 1;
}

/* user32: BOOL SetForegroundWindow(HWND hWnd) */
int SetForegroundWindow(void *hWnd)
{
    (void)hWnd;
    return 1;
}
