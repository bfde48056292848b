namespace brareria.ResExt
{
	/// <summary>
	/// The grid of the template lists: a double-click on a row raises DblClickRow.
	/// </summary>
	public class MyDataGrid : GARLETORClickableDataGrid
	{
		public MyDataGrid()
			: base()
		{
		}
	}
}
