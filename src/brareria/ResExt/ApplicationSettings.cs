namespace brareria.ResExt
{
	/// <summary>
	/// Settings of the running application, read through the single instance TheSettings.
	/// </summary>
	public class ApplicationSettings
	{
		static ApplicationSettings theSettings = null;

		private ApplicationSettings()
		{
		}

		public static ApplicationSettings TheSettings
		{
			get
			{
				if(theSettings == null)
				{
					theSettings = new ApplicationSettings();
				}
				return theSettings;
			}
		}

		/// <summary>
		/// "长线大修" for the long-distance overhaul edition, "标准概预算" for the standard one; follows
		/// GlobalVariant.m_bStandardGYS, which the main window sets at start.
		/// </summary>
		public string GysAppTypeName
		{
			get
			{
				return GlobalVariant.m_bStandardGYS ? "标准概预算" : "长线大修";
			}
		}
	}
}
