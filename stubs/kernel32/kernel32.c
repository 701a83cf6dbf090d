/*
 * Stand-in for the two kernel32 functions that HWComponents (src/HWComponents.cs) calls.
 * Mono on Linux has no kernel32; this small library is built into libkernel32.so beside the
 * assemblies, where Mono looks for "kernel32.dll". It does the real work with statvfs and sysinfo.
 */
#include <stdint.h>
#include <sys/statvfs.h>
#include <sys/sysinfo.h>

/* BOOL GetDiskFreeSpaceEx(LPCSTR, PULARGE_INTEGER, PULARGE_INTEGER, PULARGE_INTEGER) */
int GetDiskFreeSpaceEx(const char *dir, int64_t *available, int64_t *total, int64_t *free_bytes)
{
	struct statvfs st;
	if (dir == 0 || statvfs(dir, &st) != 0)
		return 0;
	if (available) *available = (int64_t)st.f_bavail * st.f_frsize;
	if (total) *total = (int64_t)st.f_blocks * st.f_frsize;
	if (free_bytes) *free_bytes = (int64_t)st.f_bfree * st.f_frsize;
	return 1;
}

/* MEMORYSTATUS: eight DWORDs; like Windows, sizes above 4 GiB are reported as 0xFFFFFFFF. */
typedef struct {
	uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys,
		dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t clamp32(unsigned long long v)
{
	return v > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)v;
}

void GlobalMemoryStatus(MEMORYSTATUS *ms)
{
	struct sysinfo si;
	if (ms == 0 || sysinfo(&si) != 0)
		return;
	unsigned long long unit = si.mem_unit ? si.mem_unit : 1;
	ms->dwLength = sizeof(MEMORYSTATUS);
	ms->dwMemoryLoad = si.totalram ? (uint32_t)(100 - (si.freeram * 100ull) / si.totalram) : 0;
	ms->dwTotalPhys = clamp32(si.totalram * unit);
	ms->dwAvailPhys = clamp32(si.freeram * unit);
	ms->dwTotalPageFile = clamp32((si.totalram + si.totalswap) * unit);
	ms->dwAvailPageFile = clamp32((si.freeram + si.freeswap) * unit);
	ms->dwTotalVirtual = 0x7FFE0000u;
	ms->dwAvailVirtual = 0x7FFE0000u;
}
