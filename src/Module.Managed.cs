using System;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// The managed members of Module that the rest of the program calls, and the string helpers the
/// native half of Module.cs relies on.
/// </summary>
internal partial class Module
{
	/// <summary>
	/// Full name of the program's main window (part 008). 009 sits below that part, so the class is
	/// found by name at run time.
	/// </summary>
	private const string MainFormTypeName = "brareria.成捷迅概预算主窗口";

	/// <summary>
	/// Creates and returns the program's main window. It is looked up in the assembly that called
	/// in (the program itself at run time), then in the entry assembly; null when neither holds it.
	/// o1 and nIndex are the caller's start arguments and are not needed to build the window.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static object MainForm(object o1, int nIndex)
	{
		Assembly[] aAssemblies = new Assembly[] { Assembly.GetCallingAssembly(), Assembly.GetEntryAssembly() };
		foreach (Assembly assembly in aAssemblies)
		{
			System.Type type = (assembly == null) ? null : assembly.GetType(MainFormTypeName);
			if (type == null)
			{
				continue;
			}
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				// The window's own error reaches the caller, not the reflection wrapper.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
		return null;
	}

	/// <summary>
	/// The OleDb parameter type for a DataColumn's .NET type, as the Jet columns of the project
	/// file and the library hold them: money (decimal) is CURRENCY, a date is DATETIME, text is
	/// Unicode, byte[] an OLE object.
	/// </summary>
	public static OleDbType GetOleDbTypeByType(System.Type type)
	{
		switch (System.Type.GetTypeCode(type))
		{
			case TypeCode.Boolean:
				return OleDbType.Boolean;
			case TypeCode.Byte:
				return OleDbType.UnsignedTinyInt;
			case TypeCode.SByte:
				return OleDbType.TinyInt;
			case TypeCode.Char:
				return OleDbType.WChar;
			case TypeCode.Int16:
				return OleDbType.SmallInt;
			case TypeCode.UInt16:
				return OleDbType.UnsignedSmallInt;
			case TypeCode.Int32:
				return OleDbType.Integer;
			case TypeCode.UInt32:
				return OleDbType.UnsignedInt;
			case TypeCode.Int64:
				return OleDbType.BigInt;
			case TypeCode.UInt64:
				return OleDbType.UnsignedBigInt;
			case TypeCode.Single:
				return OleDbType.Single;
			case TypeCode.Double:
				return OleDbType.Double;
			case TypeCode.Decimal:
				return OleDbType.Currency;
			case TypeCode.DateTime:
				return OleDbType.Date;
			case TypeCode.String:
				return OleDbType.VarWChar;
		}
		if (type == typeof(byte[]))
		{
			return OleDbType.LongVarBinary;
		}
		if (type == typeof(Guid))
		{
			return OleDbType.Guid;
		}
		if (type == typeof(TimeSpan))
		{
			return OleDbType.DBTime;
		}
		return OleDbType.Variant;
	}

	#region CString helpers
	// A string handle points at its characters; the CStringData header sits 16 bytes before them:
	// offset 0 the string manager, 4 the data length, 8 the allocated length, 12 the reference
	// count (-1 while the buffer is locked). Blocks made here come from malloc and go back to free.

	private static unsafe ATL.CStringData* DataOf(void* p)
	{
		return (ATL.CStringData*)(*(byte**)p - 16);
	}

	/// <summary>
	/// A new unshared block with room for nAllocLength characters and the terminator, empty.
	/// </summary>
	private static unsafe ATL.CStringData* NewData(ATL.IAtlStringMgr* pStringMgr, int nAllocLength)
	{
		byte* ptr = (byte*)malloc((uint)(nAllocLength + 17));
		if (ptr == null)
		{
			mu();
		}
		*(int*)ptr = (int)pStringMgr;
		*(int*)(ptr + 4) = 0;
		*(int*)(ptr + 8) = nAllocLength;
		*(int*)(ptr + 12) = 1;
		ptr[16] = 0;
		return (ATL.CStringData*)ptr;
	}

	/// <summary>
	/// Drops one owner of the block; the last owner frees it. A locked block has a single owner
	/// that is not counted, so it is freed at once.
	/// </summary>
	private static unsafe void ReleaseData(ATL.CStringData* pData)
	{
		int* pRefs = (int*)((nint)pData + 12);
		if (*pRefs < 0 || InterlockedDecrement(pRefs) <= 0)
		{
			free(pData);
		}
	}

	/// <summary>
	/// Sets the data length of p's own buffer and writes the terminator after it.
	/// </summary>
	private static unsafe void SetLength(ATL.d* p, int nLength)
	{
		byte* psz = *(byte**)p;
		*(int*)(psz - 12) = nLength;
		psz[nLength] = 0;
	}

	/// <summary>
	/// Moves p's text into a new block of nLength characters that p alone owns; nLength is never
	/// below the current length (see ms).
	/// </summary>
	private static unsafe void MoveToNewData(ATL.d* p, int nLength)
	{
		ATL.CStringData* pOld = DataOf(p);
		int nOldLength = *(int*)((nint)pOld + 4);
		ATL.CStringData* pNew = NewData(*(ATL.IAtlStringMgr**)pOld, nLength);
		memmove((byte*)pNew + 16, (byte*)pOld + 16, (uint)(nOldLength + 1));
		*(int*)((nint)pNew + 4) = nOldLength;
		ReleaseData(pOld);
		*(int*)p = (int)((nint)pNew + 16);
	}

	/// <summary>
	/// Gives a shared string its own copy, with room for nLength characters.
	/// </summary>
	public static unsafe void mt(ATL.d* p, int nLength)
	{
		MoveToNewData(p, nLength);
	}

	/// <summary>
	/// Grows an unshared string to nLength characters.
	/// </summary>
	public static unsafe void mx(ATL.d* p, int nLength)
	{
		MoveToNewData(p, nLength);
	}

	/// <summary>
	/// A further owner of pData. A locked block cannot be shared, so the caller gets a copy.
	/// </summary>
	public static unsafe ATL.CStringData* pe(ATL.CStringData* pData)
	{
		int* pRefs = (int*)((nint)pData + 12);
		if (*pRefs >= 0)
		{
			InterlockedIncrement(pRefs);
			return pData;
		}
		int nLength = *(int*)((nint)pData + 4);
		ATL.CStringData* pNew = NewData(*(ATL.IAtlStringMgr**)pData, nLength);
		memmove((byte*)pNew + 16, (byte*)pData + 16, (uint)(nLength + 1));
		*(int*)((nint)pNew + 4) = nLength;
		return pNew;
	}

	/// <summary>
	/// Assigns strSrc to p: p gives up its block and shares the source's.
	/// </summary>
	public static unsafe void pc(ATL.d* p, ATL.d* strSrc)
	{
		ATL.CStringData* pOld = DataOf(p);
		ATL.CStringData* pSrc = DataOf(strSrc);
		if (pSrc == pOld)
		{
			return;
		}
		ATL.CStringData* pNew = pe(pSrc);
		ReleaseData(pOld);
		*(int*)p = (int)((nint)pNew + 16);
	}

	/// <summary>
	/// Sets p to the nLength characters at pszSrc. The source may lie in p's own buffer; its place
	/// is found again after the buffer is made writable.
	/// </summary>
	public static unsafe void pd(ATL.d* p, sbyte* pszSrc, int nLength)
	{
		nint nOffset = (nint)(pszSrc - *(sbyte**)p);
		bool bInside = nOffset >= 0 && nOffset <= *(int*)((nint)DataOf(p) + 4);
		sbyte* psz = mr(p, nLength);
		if (bInside)
		{
			pszSrc = psz + nOffset;
		}
		memmove(psz, pszSrc, (uint)nLength);
		SetLength(p, nLength);
	}

	/// <summary>
	/// Appends the nLength characters at pszSrc to p, with the same care for a source in p's own
	/// buffer as pd.
	/// </summary>
	public static unsafe void mp(ATL.d* p, sbyte* pszSrc, int nLength)
	{
		int nOldLength = *(int*)((nint)DataOf(p) + 4);
		nint nOffset = (nint)(pszSrc - *(sbyte**)p);
		bool bInside = nOffset >= 0 && nOffset <= nOldLength;
		sbyte* psz = mr(p, nOldLength + nLength);
		if (bInside)
		{
			pszSrc = psz + nOffset;
		}
		memmove(psz + nOldLength, pszSrc, (uint)nLength);
		SetLength(p, nOldLength + nLength);
	}

	/// <summary>
	/// Builds string p from a managed string, converted to the program's code page. A null string
	/// gives an empty one.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.c* mn(ATL.c* p, string strText)
	{
		*(int*)p = (int)((nint)NewData(AfxGetStringManager(), 0) + 16);
		IntPtr psz = Marshal.StringToHGlobalAnsi(strText);
		try
		{
			int nLength = (psz != IntPtr.Zero) ? ((int)strlen((sbyte*)psz)) : 0;
			pd((ATL.d*)p, (sbyte*)psz, nLength);
		}
		finally
		{
			Marshal.FreeHGlobal(psz);
		}
		return p;
	}

	/// <summary>
	/// Cuts the white space at the end of p. The walk goes one character at a time, so a trail
	/// byte of a double-byte character is never taken for a space.
	/// </summary>
	public static unsafe ATL.c* og(ATL.c* p)
	{
		byte* pStart = *(byte**)p;
		byte* psz = pStart;
		byte* pLast = null;
		while (*psz != 0)
		{
			if (_ismbcspace(*psz) != 0)
			{
				if (pLast == null)
				{
					pLast = psz;
				}
			}
			else
			{
				pLast = null;
			}
			psz = _mbsinc(psz);
		}
		if (pLast != null)
		{
			int nLength = (int)(pLast - pStart);
			mq((ATL.d*)p, nLength);
			SetLength((ATL.d*)p, nLength);
		}
		return p;
	}

	/// <summary>
	/// Cuts the white space at the start of p and moves the rest to the front.
	/// </summary>
	public static unsafe ATL.c* op(ATL.c* p)
	{
		byte* pStart = *(byte**)p;
		byte* psz = pStart;
		while (*psz != 0 && _ismbcspace(*psz) != 0)
		{
			psz = _mbsinc(psz);
		}
		int nFirst = (int)(psz - pStart);
		if (nFirst > 0)
		{
			int nLength = *(int*)((nint)DataOf(p) + 4) - nFirst;
			byte* pBuffer = (byte*)mq((ATL.d*)p, nLength);
			memmove(pBuffer, pBuffer + nFirst, (uint)nLength);
			SetLength((ATL.d*)p, nLength);
		}
		return p;
	}

	/// <summary>
	/// Loads string resource nID of hInstance into p, converted from UTF-16 to the ANSI code page.
	/// Returns 0 when the module has no such string.
	/// </summary>
	public static unsafe int mz(ATL.c* p, HINSTANCE__* hInstance, uint nID)
	{
		ATL.ATLSTRINGRESOURCEIMAGE* pImage = na(hInstance, nID);
		if (pImage == null)
		{
			return 0;
		}
		int nWideLength = *(ushort*)pImage;
		ushort* pwsz = (ushort*)((nint)pImage + 2);
		int nLength = WideCharToMultiByte(0u, 0u, pwsz, nWideLength, null, 0, null, null);
		sbyte* psz = mq((ATL.d*)p, nLength);
		WideCharToMultiByte(0u, 0u, pwsz, nWideLength, psz, nLength, null, null);
		SetLength((ATL.d*)p, nLength);
		return 1;
	}

	/// <summary>
	/// The entry for string id in a loaded RT_STRING block: the block holds 16 strings in a row,
	/// each a UTF-16 length followed by that many characters, and id picks entry id % 16. Null when
	/// the block cannot be loaded or the string is empty.
	/// </summary>
	public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* nb(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
	{
		void* hGlobal = LoadResource(hInstance, hResource);
		if (hGlobal == null)
		{
			return null;
		}
		byte* pImage = (byte*)LockResource(hGlobal);
		if (pImage == null)
		{
			return null;
		}
		byte* pEnd = pImage + SizeofResource(hInstance, hResource);
		for (uint i = id & 15u; i > 0 && pImage < pEnd; i--)
		{
			pImage += 2 + *(ushort*)pImage * 2;
		}
		if (pImage >= pEnd || *(ushort*)pImage == 0)
		{
			return null;
		}
		return (ATL.ATLSTRINGRESOURCEIMAGE*)pImage;
	}
	#endregion
}
