// Stand-in for DevExpress's namespaces the code only imports (XtraGrid.Blending, .Controls, .Customization, .Design, .Drawing, .Frames, .Registrator, .Repository, .Views.Grid.Handler, .Views.Layout, .Views.Printing; XtraEditors.DXErrorProvider): one placeholder each.
namespace DevExpress.XtraGrid.Blending { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Controls { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Customization { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Design { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Drawing { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Frames { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Registrator { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Repository { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Views.Grid.Handler { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class Placeholder { } }
namespace DevExpress.XtraGrid.Views.Printing { internal static class Placeholder { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class Placeholder { } }
