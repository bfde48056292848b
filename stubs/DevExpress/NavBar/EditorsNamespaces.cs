// Stands in for DevExpress's DevExpress.XtraEditors.ViewInfo and DevExpress.XtraEditors.Drawing: 011 imports them and uses no type from them.
namespace DevExpress.XtraEditors.ViewInfo
{
    internal static class NavBarImportsViewInfo { }
}

namespace DevExpress.XtraEditors.Drawing
{
    internal static class NavBarImportsDrawing { }
}
