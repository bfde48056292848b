/*
 * Binds a large set of native routines as bodiless unmanaged externs: CRT multibyte string and
 * memory calls, Win32 resource, locale and window calls, MFC and ATL helpers, and COM and database
 * wrappers. It also adds small managed helpers that work directly on native object memory through
 * fixed byte offsets. The string helpers treat an ATL string object as one word holding a
 * character pointer, with a header 16 bytes below it whose fields at +4, +8 and +12 serve as
 * length, capacity and share count; mq and mr test that header and fall into ms, which picks a new
 * capacity. The array helpers read a data pointer at offset 4 and a count at offset 8, the window
 * helpers read a handle at offset 28, and the time helpers read fields of the structure
 * _localtime64 returns. mv is the shared error exit that turns failure codes into MFC exceptions
 * for mu and py, while Execute runs an OleDb command with parameters bound from a DataRow.
 */
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
	/// <summary>
	/// Multibyte string comparison; mm and om read only whether the result is zero, so the sign
	/// that orders the strings is never used here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _mbscmp(byte* p0, byte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedExchange(int* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetACP();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetThreadLocale();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

	/// <summary>
	/// mv sends every code other than -2147024882 here, passing the value through unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowOleException(int p0);

	/// <summary>
	/// Reached from mv only for -2147024882, which is the value mu and py pass when they need a
	/// memory failure raised.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowMemoryException();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* LockResource(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// na calls this with small integers cast to pointers in place of name strings, for both the
	/// resource name and the resource type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedDecrement(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CQuameDexEncrypt* pz(CQuameDexEncrypt* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int qa(CQuameDexEncrypt* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CQuameDexEncrypt* QuameDexEncryptInterface();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void qb(CQuameDexToolApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int qc(CS4_C* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWinAppEx* qd(CWinAppEx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedIncrement(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void qe(CWinAppEx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* qf(CWinAppEx* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ReleaseGARLETORBuffer();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe QuameDexSoftInfo* qg(QuameDexSoftInfo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_MSGMAP* qh(CQuameDexToolApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CQuameDexToolApp* qi(CQuameDexToolApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int qj(CQuameDexToolApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void QUAMEDEX_GetRationInfoEnd(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe long _mktime64(tm* p0);

	/// <summary>
	/// ph, pi and pj read one field straight from the returned structure; the CRT reuses that
	/// buffer on later calls, so a field must be read before any further local-time conversion.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe tm* _localtime64(long* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ToThisFunc();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe byte* _mbsinc(byte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _ismbcspace(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe byte* _mbsstr(byte* p0, byte* p1);

	/// <summary>
	/// oe turns the pointer this returns into a byte offset by subtracting the start of the
	/// searched string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe byte* _mbsrchr(byte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe byte* _mbsupr(byte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe av* qk(av* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ql(av* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aw* qm(aw* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void qn(aw* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool qo(av* p0, int* p1, int* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void qp(CStringArray* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void qq(CStringArray* p0, int p1, ATL.c* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	/// <summary>
	/// oy and oz wrap this allocator and its matching delete; a block from one pair must be
	/// released by the same pair, not by free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* @new(uint p0);

	/// <summary>
	/// nh, pd and mp call this only after checking the pointer for null, so a null source is
	/// measured as length 0 rather than passed in.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint strlen(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _vscprintf(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SendVersionToServer(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* qr(CQuameDexToolApp* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe av* qs(av* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe av* qt(av* p0, int p1, int* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aw* qu(aw* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void qv(CS4_C* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void qw(CS4_C* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int qx(CS4_C* p0, int p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int qy(CS4_C* p0, int p1, byte* p2, uint p3, uint p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int qz(CS4_C* p0, int p1, sbyte* p2, void* p3, uint p4, void* p5, uint p6, uint* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ra(CS4_C* p0, int p1, uint p2, void* p3, uint p4, void* p5, uint p6, uint* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe aw* rb(aw* p0, int p1, int** p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void rc(CS4_C* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void rd(CS4_C* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int re(CS4_C* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rf(CS4_C* p0, int p1, byte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetUserInfo(ATL.c* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe au* rg(au* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void rh(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CS4_C* ri(CS4_C* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* rj(CS4_C* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* rk(ATL.c* p0, byte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rl(ATL.c* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetSoftBaseInfoForTable3A();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void rm(au* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetString(ATL.c* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetUserPin(ATL.c* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* ExchangeBudgetFee(ATL.c* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void GetStringArray(int p0, CStringArray* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe au* ro(au* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe au* rp(au* p0, int p1, ATL.c* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rf(CS4_C* p0, int p1, ATL.c* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetRunCMD(ATL.c* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rq(CS4_C* p0, int p1, CByteArray* p2, CByteArray* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rq(CS4_C* p0, int p1, CByteArray* p2, ATL.c* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rq(CS4_C* p0, int p1, sbyte* p2, ATL.c* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rr(CS4_C* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rs(CS4_C* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rt(CS4_C* p0, int p1, CByteArray* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* QUAMEDEX_GetDatabaseLinkString(sbyte* p0, bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* QUAMEDEX_GetRationInfo(sbyte** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* QUAMEDEX_NewProjectFileString(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe au* ru(au* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rv(CS4_C* p0, int p1, au* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetGARLETORData(sbyte* p0, ATL.c* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int rw();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int rx(CQuameDexToolApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ry(bool p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetTable3AInfo();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CByteArray* rz(CByteArray* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sa(CByteArray* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CValueCheck* sb(CValueCheck* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sc(CValueCheck* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sd(CValueCheck* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int se(CValueCheck* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ExitSystem();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ClearADOUtility();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sf(CStringArray* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CStringArray* sg(CStringArray* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* LANBERIO_GetTrueNetVersionConnectionString();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* LANBERIO_GetTrueNetVersionProjectConnectionString();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CompactJetFile(sbyte* p0, sbyte* p1, ATL.c* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ChangeJetToAllowNull(CStringArray* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetMainFormText(ATL.c* p0, int* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CheckAssembly(ATL.c* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int LoginTeleManageSystem(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SetSoftNumber(int p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWinThread* AfxGetThread();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int sh(CGdiObject* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWnd* si(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int sj(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int EnableWindow(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWnd* sk(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe _bstr_t.Data_t* sl(_bstr_t.Data_t* p0, ushort* p1, bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe _variant_t* sm(_variant_t* p0, int p1, ushort p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sn(_variant_t* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe _com_error* so(_com_error* p0, _com_error* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sp(_com_error* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* sq(_com_error* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int sr(ADOX._Collection* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ss(bt* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void st(bw* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe _bstr_t* su(_bstr_t* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* sv(_bstr_t* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* sw(_com_error* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* sx(_bstr_t.Data_t* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sy(bx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void sz(br* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ta(bs* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void tb(bt* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void tc(bv* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void td(bw* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void te(bu* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void tf(bz* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void tg(ca* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint th(_bstr_t.Data_t* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe br* ti(ADOX.Tables* p0, br* p1, _variant_t* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe bs* tj(ADOX.Columns* p0, bs* p1, _variant_t* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe bt* tk(ADOX.Properties* p0, bt* p1, _variant_t* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe bu* tl(ADOX._Catalog* p0, bu* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe bv* tn(ADOX._Table* p0, bv* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe bw* to(ADOX._Column* p0, bw* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int tp(bx* p0, _GUID* p1, IUnknown* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int tq(bz* p0, _GUID* p1, IUnknown* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int tr(ca* p0, _GUID* p1, IUnknown* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ts(_bstr_t* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe _bstr_t* tt(_com_error* p0, _bstr_t* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int tu(ADODB.Connection15* p0, _bstr_t* p1, _bstr_t* p2, _bstr_t* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int tv(JRO.IJetEngine* p0, _bstr_t* p1, _bstr_t* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetTmpFileName(ATL.c* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SplitToTwoString(ATL.c* p0, ATL.c* p1, ATL.c* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void GetStringArray(CStringArray* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetExchangeSQLStringEx(ATL.c* p0, ATL.c* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.c* GetExchangeSQLString(ATL.c* p0, ATL.c* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int tw(ATL.c* p0);

	/// <summary>
	/// py allocates the heap side of an ATL.cg buffer here, and px releases it with the matching
	/// free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* malloc(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SysStringByteLen(ushort* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int tx(void* p0, uint p1, void* p2);

	/// <summary>
	/// Returns true when the two strings differ, the negation of om: _mbscmp yields 0 for equal
	/// text, which maps to false, and any other result maps to true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool mm(ATL.c* str1, ATL.c* str2)
	{
		// The first word of each string object is its character pointer; reading it as a 32-bit
		// uint and casting back to a pointer holds only where pointers are 4 bytes.
		uint p = *(uint*)str2;
		return (_mbscmp(*(byte**)str1, (byte*)p) == 0) ? false : true;
	}

	/// <summary>
	/// Returns a writable character buffer of at least nMinBufferLength characters that is not
	/// shared with another string, asking ms to grow or separate the storage first when needed.
	/// </summary>
	public static unsafe sbyte* mq(ATL.d* p, int nMinBufferLength)
	{
		// The header sits 16 bytes below the character pointer stored in the object; its +8 field
		// is the capacity and its +12 field the share count.
		ATL.CStringData* ptr = (ATL.CStringData*)(*(byte**)p - 16);
		// One sign test covers both cases: 1 minus the count is negative only when the count
		// exceeds 1, and capacity minus the request is negative only when the buffer is too small.
		// Capacity 10, request 20, count 1 gives 0 | -10, which is negative, so ms runs; count 2
		// with capacity 100 gives -1 | 80, also negative. A count of 0 or -1 gives a positive
		// term, so such strings are never treated as shared.
		if ((1 - *(int*)((nint)ptr + 12) | (*(int*)((nint)ptr + 8) - nMinBufferLength)) < 0)
		{
			ms(p, nMinBufferLength);
		}
		// The pointer is read again after ms, because growing or separating the storage can
		// replace it.
		return *(sbyte**)p;
	}

	/// <summary>
	/// Same test and result as mq, with the size named as a length; callers get the same buffer
	/// either way.
	/// </summary>
	public static unsafe sbyte* mr(ATL.d* p, int nLength)
	{
		ATL.CStringData* ptr = (ATL.CStringData*)(*(byte**)p - 16);
		if ((1 - *(int*)((nint)ptr + 12) | (*(int*)((nint)ptr + 8) - nLength)) < 0)
		{
			ms(p, nLength);
		}
		return *(sbyte**)p;
	}

	/// <summary>
	/// Chooses the size for a grow or unshare step, then hands it to mt when the storage is shared
	/// or to mx when it is only too small.
	/// </summary>
	public static unsafe void ms(ATL.d* p, int nLength)
	{
		ATL.CStringData* ptr = (ATL.CStringData*)(*(byte**)p - 16);
		int num;
		int num2;
		int val = *(int*)((nint)ptr + 4);
		// The request never goes below the current length at +4, so existing characters are not
		// cut off: length 30 with a request of 10 proceeds as 30.
		if (val > nLength)
		{
			nLength = val;
		}
		// Shared storage (count above 1) goes to mt with the plain request, so the growth policy
		// below applies only to storage held by this string alone.
		if (*(int*)((nint)ptr + 12) > 1)
		{
			mt(p, nLength);
			return;
		}
		num = *(int*)((nint)ptr + 8);
		// Capacity already covers the request, so nothing is reallocated and the existing pointer
		// stays valid.
		if (num >= nLength)
		{
			return;
		}
		num2 = num;
		// Growth doubles small buffers and adds a fixed 1024 to large ones. Capacity 100 becomes
		// 200; capacity 2000 becomes 3024; capacity exactly 1024 takes the doubling branch and
		// becomes 2048.
		if (num2 > 1024)
		{
			num2 += 1024;
		}
		else
		{
			num2 <<= 1;
		}
		// Growth never undershoots the request: capacity 100 with a request of 500 doubles to 200,
		// which is then raised to 500.
		if (num2 < nLength)
		{
			num2 = nLength;
		}
		// mx receives the final size chosen above.
		mx(p, num2);
	}

	/// <summary>
	/// Raises the memory-failure exception by passing mv the one code it maps to
	/// AfxThrowMemoryException.
	/// </summary>
	public static void mu()
	{
		mv(-2147024882);
	}

	/// <summary>
	/// Converts a failure code into an MFC exception and does not return normally for either
	/// branch; -2147024882 selects the memory exception and every other value, including success
	/// codes, becomes an OLE exception carrying hr.
	/// </summary>
	public static void mv(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		else
		{
			AfxThrowOleException(hr);
		}
	}

	/// <summary>
	/// Returns 0 when no module holds string nID; otherwise it delegates to the three-argument mz
	/// with the module handle that was found.
	/// </summary>
	public static unsafe int mz(ATL.c* p, uint nID)
	{
		HINSTANCE__* hInstance;
		return ((hInstance = AfxFindStringResourceHandle(nID)) == null) ? 0 : mz(p, hInstance, nID);
	}

	/// <summary>
	/// Locates the resource block that holds string id in hInstance, returning null when the block
	/// is absent and otherwise handing the found block to nb.
	/// </summary>
	public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* na(HINSTANCE__* hInstance, uint id)
	{
		// Strings are stored in blocks of 16, so the block number is id shifted right by 4, plus
		// 1: id 35 gives 35 >> 4 = 2 and block 3. Type 6 is the string-table resource type.
		HRSRC__* hRSRC__ = FindResourceA(hInstance, (sbyte*)(ushort)((id >> 4) + 1), (sbyte*)6);
		if (hRSRC__ == null)
		{
			return null;
		}
		return nb(hInstance, hRSRC__, id);
	}

	public static uint nd()
	{
		return 3u;
	}

	/// <summary>
	/// Returns the character pointer held in the string object's first word without checking
	/// sharing, so the result must not be written through.
	/// </summary>
	public static unsafe sbyte* ng(ATL.d* p)
	{
		return *(sbyte**)p;
	}

	/// <summary>
	/// Zeroes the first 24 bytes of the status structure as three 8-byte stores and returns the
	/// same pointer; any fields past those 24 bytes are left as they were.
	/// </summary>
	[SpecialName]
	public static unsafe CFileStatus* oc(CFileStatus* p)
	{
		*(long*)p = 0L;
		*(long*)((nint)p + 8) = 0L;
		*(long*)((nint)p + 16) = 0L;
		return p;
	}

	/// <summary>
	/// Finds the last occurrence of ch and returns its byte offset from the start of the string, or
	/// -1 when ch is absent. For "a\b\c" and '\' the match is at offset 3; in multibyte text the
	/// offset counts bytes, not characters.
	/// </summary>
	public static unsafe int oe(ATL.c* p, sbyte ch)
	{
		byte* ptr;
		return ((ptr = _mbsrchr(*(byte**)p, (uint)ch)) != null) ? ((int)(ptr - *(byte**)p)) : (-1);
	}

	/// <summary>
	/// Feeds p to og and returns whatever op gives for og's result.
	/// </summary>
	public static unsafe ATL.c* oh(ATL.c* p)
	{
		return op(og(p));
	}

	/// <summary>
	/// Equality of two strings by _mbscmp returning 0; it reads the second operand's character
	/// pointer through a 32-bit word, the same way mm does.
	/// </summary>
	[SpecialName]
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool om(ATL.c* str1, ATL.c* str2)
	{
		uint p = *(uint*)str2;
		return _mbscmp(*(byte**)str1, (byte*)p) == 0;
	}

	public static unsafe void ou(CObject* p, CArchive* ar)
	{
	}

	/// <summary>
	/// Passes the current count (offset 8) to qq as the index and returns that count. With 3
	/// elements, index 3 is passed and 3 is returned.
	/// </summary>
	public static unsafe int ov(CStringArray* p, ATL.c* newElement)
	{
		int val = *(int*)((nint)p + 8);
		qq(p, val, newElement);
		return val;
	}

	/// <summary>
	/// Calls qp with 0 and -1, the same fixed arguments on every call.
	/// </summary>
	public static unsafe void ow(CStringArray* p)
	{
		qp(p, 0, -1);
	}

	/// <summary>
	/// Address of byte nIndex in the array's data block at offset 4; there is no range check, so
	/// nIndex must lie within the current count.
	/// </summary>
	public static unsafe byte* ox(CByteArray* p, int nIndex)
	{
		return *(byte**)((nint)p + 4) + nIndex;
	}

	/// <summary>
	/// Allocates through the native new; release the block with oz.
	/// </summary>
	public static unsafe void* oy(uint nSize)
	{
		return @new(nSize);
	}

	public static unsafe void oz(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Returns the data pointer at offset 4, which may move when the array is resized, so it should
	/// not be kept across changes.
	/// </summary>
	public static unsafe byte* pa(CByteArray* p)
	{
		return *(byte**)((nint)p + 4);
	}

	/// <summary>
	/// Same read as pa.
	/// </summary>
	public static unsafe byte* ty(CByteArray* p)
	{
		return *(byte**)((nint)p + 4);
	}

	/// <summary>
	/// Element count stored at offset 8, the same slot ov reads before appending.
	/// </summary>
	public static unsafe int pb(CByteArray* p)
	{
		return *(int*)((nint)p + 8);
	}

	/// <summary>
	/// Assigns strSrc to p by passing both to pc and returns p so calls can be chained.
	/// </summary>
	[SpecialName]
	public static unsafe ATL.c* nh(ATL.c* p, ATL.c* strSrc)
	{
		pc((ATL.d*)p, (ATL.d*)strSrc);
		return p;
	}

	/// <summary>
	/// A null pszSrc is treated as an empty source of length 0, and the measured length goes to
	/// pd's three-argument form.
	/// </summary>
	[SpecialName]
	public static unsafe ATL.c* nh(ATL.c* p, sbyte* pszSrc)
	{
		int num = ((pszSrc != null) ? ((int)strlen(pszSrc)) : 0);
		pd((ATL.d*)p, pszSrc, num);
		return p;
	}

	/// <summary>
	/// Same null-to-zero length rule as nh, without returning the target.
	/// </summary>
	public static unsafe void pd(ATL.d* p, sbyte* pszSrc)
	{
		int num = ((pszSrc != null) ? ((int)strlen(pszSrc)) : 0);
		pd(p, pszSrc, num);
	}

	/// <summary>
	/// Sets p to share strSrc's data: pe is applied to strSrc's header, and the header address plus
	/// 16 becomes p's character pointer. p's previous first word is overwritten without being read,
	/// so p is treated as uninitialized storage.
	/// </summary>
	[SpecialName]
	public static unsafe ATL.c* mn(ATL.c* p, ATL.c* strSrc)
	{
		ATL.CStringData* ptr = pe((ATL.CStringData*)(*(byte**)strSrc - 16));
		*(int*)p = (int)((nint)ptr + 16);
		return p;
	}

	/// <summary>
	/// Same sharing step as mn for the ATL.d form, storing the header address plus 16 as p's
	/// pointer.
	/// </summary>
	[SpecialName]
	public static unsafe ATL.d* pg(ATL.d* p, ATL.d* strSrc)
	{
		ATL.CStringData* ptr = (ATL.CStringData*)(*(byte**)strSrc - 16);
		*(uint*)p = (uint)pe(ptr) + 16u;
		return p;
	}

	/// <summary>
	/// The CTime's first 8 bytes are passed as the 64-bit time value; the field at offset 20 counts
	/// years from 1900, so 1900 is added back.
	/// </summary>
	public static unsafe int ph(ATL.CTime* p)
	{
		return *(int*)((nint)_localtime64((long*)p) + 20) + 1900;
	}

	/// <summary>
	/// The month field at offset 16 runs from 0 to 11, so 1 is added to give 1 to 12: 0 becomes
	/// January as 1.
	/// </summary>
	public static unsafe int pi(ATL.CTime* p)
	{
		return *(int*)((nint)_localtime64((long*)p) + 16) + 1;
	}

	/// <summary>
	/// The day-of-month field at offset 12 already runs from 1, so it is returned unchanged.
	/// </summary>
	public static unsafe int pj(ATL.CTime* p)
	{
		return *(int*)((nint)_localtime64((long*)p) + 12);
	}

	/// <summary>
	/// Measures pszSrc with null counted as length 0, then calls the three-argument mp.
	/// </summary>
	public static unsafe void mp(ATL.d* p, sbyte* pszSrc)
	{
		int num = ((pszSrc != null) ? ((int)strlen(pszSrc)) : 0);
		mp(p, pszSrc, num);
	}

	/// <summary>
	/// Each element is one 4-byte string object, so index n lies n * 4 bytes past the data pointer
	/// at offset 4: index 2 is 8 bytes in. There is no range check.
	/// </summary>
	public static unsafe ATL.c* pn(CStringArray* p, int nIndex)
	{
		return (ATL.c*)(*(byte**)((nint)p + 4) + nIndex * 4);
	}

	/// <summary>
	/// Element count from offset 8; valid indexes for pn and tz run from 0 to this value minus 1.
	/// </summary>
	public static unsafe int po(CStringArray* p)
	{
		return *(int*)((nint)p + 8);
	}

	/// <summary>
	/// Enables the window whose handle is stored at offset 28 of the CWnd object.
	/// </summary>
	public static unsafe void pp(CWnd* p)
	{
		EnableWindow(*(HWND__**)((nint)p + 28), 1);
	}

	/// <summary>
	/// Disables the same window handle that pp enables, passing 0 in place of 1.
	/// </summary>
	public static unsafe void pq(CWnd* p)
	{
		EnableWindow(*(HWND__**)((nint)p + 28), 0);
	}

	public static unsafe void ps(CWnd* p, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Same address arithmetic and lack of range check as pn.
	/// </summary>
	public static unsafe ATL.c* tz(CStringArray* p, int nIndex)
	{
		return (ATL.c*)(*(byte**)((nint)p + 4) + nIndex * 4);
	}

	/// <summary>
	/// Hands the managed string to mn to set p and returns p.
	/// </summary>
	public static unsafe ATL.c* GetStringText(ATL.c* p, string strText)
	{
		mn(p, strText);
		return p;
	}

	/// <summary>
	/// Binds each parameter from dr, then runs the command once as a non-query inside the given
	/// connection and transaction; the affected-row count is discarded.
	/// </summary>
	public static void Execute(OleDbCommand oleDbCommand, DataRow dr, OleDbConnection con, OleDbTransaction trans)
	{
		int i = 0;
		// The count test guards the do-while, so a command with no parameters skips binding
		// entirely.
		if (0 < oleDbCommand.Parameters.Count)
		{
			OleDbParameter oleDbParameter;
			do
			{
				oleDbParameter = oleDbCommand.Parameters[i];
				// Each value comes from the row column named by SourceColumn at SourceVersion; a
				// column missing from dr, or a version the row lacks such as Original on a newly
				// added row, makes the indexer throw before anything runs.
				oleDbParameter.Value = dr[oleDbParameter.SourceColumn, oleDbParameter.SourceVersion];
				i++;
			}
			while (i < oleDbCommand.Parameters.Count);
		}
		// The connection and transaction are attached only for this one call and detached
		// afterwards; if ExecuteNonQuery throws, the detach lines are skipped and the command
		// keeps both.
		oleDbCommand.Connection = con;
		oleDbCommand.Transaction = trans;
		oleDbCommand.ExecuteNonQuery();
		oleDbCommand.Connection = null;
		oleDbCommand.Transaction = null;
	}

	/// <summary>
	/// Releases heap storage only when the pointer at offset 0 does not point at the inline area
	/// starting at offset 4, so a buffer that pw served inline is left alone.
	/// </summary>
	public static unsafe void pv(ATL.cg* p)
	{
		if (*(byte**)p != (byte*)p + 4)
		{
			px(p);
		}
	}

	/// <summary>
	/// Returns storage for nBytes: up to 128 bytes uses the inline area at offset 4, and anything
	/// larger is taken from the heap by py. For example, 128 stays inline while 129 calls
	/// malloc(129); pv must run later to release the heap case.
	/// </summary>
	public static unsafe sbyte* pw(ATL.cg* p, uint nBytes)
	{
		if (nBytes > 128)
		{
			py(p, nBytes);
		}
		else
		{
			*(int*)p = (int)((byte*)p + 4);
		}
		return *(sbyte**)p;
	}

	/// <summary>
	/// Frees whatever the first word points to, so it must only run when that word holds a malloc
	/// result, as pv checks.
	/// </summary>
	public static unsafe void px(ATL.cg* p)
	{
		free(*(void**)p);
	}

	/// <summary>
	/// Allocates nBytes on the heap and stores the block in p's first word.
	/// </summary>
	public static unsafe void py(ATL.cg* p, uint nBytes)
	{
		void* ptr = malloc(nBytes);
		if (ptr == null)
		{
			// On allocation failure mv raises the memory exception, so the store below is skipped
			// and p keeps its previous pointer.
			mv(-2147024882);
		}
		*(void**)p = ptr;
	}
}
