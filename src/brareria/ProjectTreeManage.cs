namespace brareria
{
	/// <summary>
	/// 项目树管理的出错代码（转为 int 交给 CommonForm.ShowExceptionInfoForm）。
	/// </summary>
	public enum ProjectTreeManage
	{
		ADD_CONTROLNODE,
		CREATE_SP,
		LOAD_ITEM
	}
}
