/*
 * A subclass that changes only the form's name and caption after the base constructor runs.
 */
namespace brareria
{
	/// <summary>
	/// 长线大修版的项目汇总表。汇总的来源与标准版相同（各单项工程的表一总计），只是标题不同。
	/// </summary>
	public class ItemCXAssemble : ItemAssemble
	{
		public ItemCXAssemble()
		{
			this.Name = "ItemCXAssemble";
			this.Text = "项目汇总表（长线大修）";
		}
	}
}
