/*
 * Reads basic facts about the local machine through independent static helpers: disk size via a
 * kernel32 call, processor identifier from the registry, computer name, a network adapter's MAC
 * address via WMI, physical memory via kernel32, and OS platform and version from the runtime. No
 * state is shared and no call order is needed; the disk and network lookups return 0 or an empty
 * string on failure instead of throwing.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;

namespace PrinoVo
{
	class HWComponents
	{
		#region Nested classes to support the BIOS class...
		public class Disk
		{
			#region DLLImports
			[DllImport("kernel32.dll")]
			static extern bool GetDiskFreeSpaceEx([MarshalAs(UnmanagedType.LPStr)]string lpNamelpDirectoryName,
				ref long lpFreeBytesAvailable,
				ref long lpTotalNumberOfBytes,
				ref long lpTotalNumberOfFreeBytes);
			#endregion
			#region Methods
			public static long Size(string diskName)
			{
				// A path that isn't an existing directory returns 0 without calling the API; a
				// failed call also returns 0.
				if (!Directory.Exists(diskName))
					return 0;
				long _available = 0;
				long _total = 0;
				long _free = 0;
				// Only the total byte count is returned; the available and free counts are filled
				// but discarded.
				if (GetDiskFreeSpaceEx(diskName, ref _available, ref _total, ref _free))
					return _total;
				return 0;
			}
			#endregion
		}

		public class Processor
		{
			public static string Name()
			{
				string _cpuName = "";

				RegistryKey _processorKey =
					Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");

				// A missing key leaves the empty string, while a non-string Identifier value
				// becomes null through the as cast.
				if (_processorKey != null)
				{
					_cpuName = _processorKey.GetValue("Identifier") as string;
				}

				return _cpuName;
			}
		}

		public class Computer
		{
			public static string ComputerName()
			{
				string _computerName = SystemInformation.ComputerName;
				return _computerName;
			}
		}

		public class Network
		{
			public static string MACAddress()
			{
				string _address = "";
				try
				{
					ManagementClass _mClass = new ManagementClass("Win32_NetworkAdapter");
					// Only the first instance WMI enumerates is used; if its MACAddress is null,
					// ToString throws and the catch returns the empty string.
					foreach (ManagementObject _obj in _mClass.GetInstances())
					{
						_address = _obj["MACAddress"].ToString();
						_obj.Dispose();
						break;
					}
				}
				catch (System.Exception)
				{
					return _address;
				}
				return _address;
			}
		}

		public class Memory
		{
			#region API Definitions
			[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			private struct MEMORYSTATUS
			{
				public uint dwLength;
				public uint dwMemoryLoad;
				public uint ullTotalPhys;
				public uint ullAvailPhys;
				public uint ullTotalPageFile;
				public uint ullAvailPageFile;
				public uint ullTotalVirtual;
				public uint ullAvailVirtual;
			}

			[DllImport("kernel32")]
			private static extern void GlobalMemoryStatus(out MEMORYSTATUS lpBuffer);
			#endregion
			/// <summary>
			/// Returns the physical-memory total held in the struct's 32-bit field after the API
			/// fills it.
			/// </summary>
			public static long Size()
			{
				MEMORYSTATUS _memStatus = new MEMORYSTATUS();
				_memStatus.dwLength = (uint)Marshal.SizeOf(_memStatus);
				GlobalMemoryStatus(out _memStatus);
				return _memStatus.ullTotalPhys;
			}
		}
		public class OSSystem
		{
			public static string Platform()
			{
				return System.Environment.OSVersion.Platform.ToString();
			}

			public static string Version()
			{
				return System.Environment.OSVersion.Version.ToString();
			}
		}
	}




	#endregion
}
