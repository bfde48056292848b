// Stands in for the hardware key (the licence dongle) that the program asks through
// NorvaNia.Tool.Table3AInfo, Tool.IsStandard, Tool.UserInfo and ExportExcelTable.JudgeLock.
// No key is ever present here, so every query refuses; no setting, file or call changes that.

namespace HardwareKey
{
	/// <summary>
	/// The licence key as the program queries it. Without a key plugged in, nothing can be read
	/// from it and no query grants anything.
	/// </summary>
	public static class Dongle
	{
		/// <summary>
		/// Looks for a plugged-in key. None is ever found.
		/// </summary>
		public static bool Find()
		{
			return false;
		}

		/// <summary>
		/// Whether the key licenses the program: only a key that is present can, and there is none.
		/// </summary>
		public static bool IsLicensed
		{
			get { return Find(); }
		}

		/// <summary>
		/// Whether the key is one of the standard edition: refused for the same reason.
		/// </summary>
		public static bool IsStandardEdition
		{
			get { return Find(); }
		}

		/// <summary>
		/// The user code kept in the key: null, as no key can be read.
		/// </summary>
		public static string UserCode
		{
			get { return null; }
		}
	}
}
