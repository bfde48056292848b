/*
 * Subclasses TurbDataGrid twice, each only setting base-class flags; the first also turns Delete
 * key presses into an OnDelItemRequest event.
 */
using System.Windows.Forms;

namespace brareria
{
    /// <summary>
    /// 成捷迅二次修改之DataGrid，主要解决如下问题：
    /// 1、回车跳到下一单元格问题
    /// 2、RowHeight自适应问题导致父体性能下降问题
    /// </summary>
    public class GARLETORDataGrid : TurbDataGrid
    {
        public event DelItemRequest OnDelItemRequest;

        public GARLETORDataGrid()
            : base()
        {
            this.TreatEnterToTab = true;
            this.RowHeightFixed = true;
        }

        #region PreProcessMessage
        public override bool PreProcessMessage(ref Message msg)
        {
            // 256 is WM_KEYDOWN; handlers receive null event arguments.
            if (msg.Msg == 256 && (int)msg.WParam == (int)Keys.Delete)
            {
                if (OnDelItemRequest != null)
                    OnDelItemRequest(this, null);
                // The key is consumed even with no subscriber, so the base grid never handles
                // Delete.
                return true;
            }
            else
            {
                return base.PreProcessMessage(ref msg);
            }
        }

        #endregion

    }

    public class GARLETORClickableDataGrid : TurbDataGrid
    {
        public GARLETORClickableDataGrid()
            : base()
        {
            this.TreatDblClickRow = true;
            this.RowHeightFixed = true;
        }
    }
}
