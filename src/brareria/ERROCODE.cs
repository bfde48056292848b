namespace brareria
{
	/// <summary>
	/// 表格面板的出错代码（转为 int 交给 CommonForm.ShowExceptionInfoForm）。
	/// </summary>
	public enum ERROCODE
	{
		UPDATETABLE2
	}
}
