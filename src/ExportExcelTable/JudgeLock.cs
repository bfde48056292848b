namespace ExportExcelTable
{
	/// <summary>
	/// 判断加密锁：导出 Excel、Word 之前检查授权锁是否插好。
	/// </summary>
	public static class JudgeLock
	{
		/// <summary>
		/// Asks the hardware key whether it is present. The export stops when it is not.
		/// </summary>
		public static bool CheckLock()
		{
			return HardwareKey.Dongle.Find();
		}
	}
}
