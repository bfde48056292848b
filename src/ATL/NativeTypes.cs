// The native (MFC, ATL, Win32, COM and the program's own C++) types that Module.cs names. They are
// reached only through pointers handed to and from the native functions, which cannot run here, so
// each stands as an empty internal placeholder.

internal struct HINSTANCE__ { }
internal struct HRSRC__ { }
internal struct HWND__ { }
internal struct _OSVERSIONINFOA { }
internal struct _GUID { }
internal struct IUnknown { }
internal struct tm { }

internal struct CWinAppEx { }
internal struct CWinThread { }
internal struct CGdiObject { }
internal struct CWnd { }
internal struct CStringArray { }
internal struct CByteArray { }
internal struct CFileStatus { }
internal struct CObject { }
internal struct CArchive { }
internal struct CDataExchange { }
internal struct AFX_MSGMAP { }

internal struct CQuameDexEncrypt { }
internal struct CQuameDexToolApp { }
internal struct CS4_C { }
internal struct QuameDexSoftInfo { }
internal struct CValueCheck { }

internal struct _variant_t { }
internal struct _com_error { }
internal struct _bstr_t
{
	internal struct Data_t { }
}

internal struct au { }
internal struct av { }
internal struct aw { }
internal struct br { }
internal struct bs { }
internal struct bt { }
internal struct bu { }
internal struct bv { }
internal struct bw { }
internal struct bx { }
internal struct bz { }
internal struct ca { }

namespace ATL
{
	internal struct c { }
	internal struct d { }
	internal struct cg { }
	internal struct CStringData { }
	internal struct CTime { }
	internal struct IAtlStringMgr { }
	internal struct ATLSTRINGRESOURCEIMAGE { }
}

namespace ADOX
{
	internal struct _Collection { }
	internal struct Tables { }
	internal struct Columns { }
	internal struct Properties { }
	internal struct _Catalog { }
	internal struct _Table { }
	internal struct _Column { }
}

namespace ADODB
{
	internal struct Connection15 { }
}

namespace JRO
{
	internal struct IJetEngine { }
}
