// The native (MFC, ATL, Win32) types that Module.cs and PrintDialog.cs name. They are reached only
// through pointers, so each stands as an empty internal placeholder; the print dialog itself is
// played by AlnoLin.PrintDialogStandIn.

internal struct CWinApp { }
internal struct CAlnoLinTotalApp { }
internal struct CPrintDialog { }
internal struct CCJXPrintDialog { }
internal struct CDialog { }
internal struct CCommonDialog { }
internal struct CWnd { }
internal struct CObject { }
internal struct CArchive { }
internal struct HWND__ { }
internal struct _OSVERSIONINFOA { }
internal struct _devicemodeA { }

namespace ATL
{
	internal struct d { }
	internal struct e { }
	internal struct CStringData { }
	internal struct IAtlStringMgr { }
}
