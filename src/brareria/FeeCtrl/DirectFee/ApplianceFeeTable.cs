/*
 * Direct-fee table for tool and appliance usage, with a skilled-worker rate column and a
 * general-worker rate column for each project.
 */
namespace brareria.FeeCtrl.DirectFee
{
	/// <summary>
	/// ApplianceFeeTable 的摘要说明。
	/// </summary>
	internal class ApplianceFeeTable :OtherFeeTableBase_MultiColumn 
	{
         public ApplianceFeeTable (ProjectKind pk):base(pk,"生产工具用具使用费",new string[]{"技工费率","普工费率"})
         {
        }
	}
}
