internal partial class Module {
    /// <summary>
    /// None of the externs here has a managed body. Unmanaged with PreserveSig binds each one to
    /// native code and returns its value as is, and SuppressUnmanagedCodeSecurity skips the
    /// runtime's unmanaged-code permission check. Every extern declaration below carries the same
    /// attributes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe global::CWinApp* ConstructWinApp(global::CWinApp* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyWinApp(global::CWinApp* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int WinAppInitInstance(global::CWinApp* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void delete(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DeleteArray(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetACP();

    /// <summary>
    /// Win32 GetLocaleInfoA: p2 is an ANSI buffer and p3 its size in characters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint GetThreadLocale();

    /// <summary>
    /// Win32 GetVersionExA expects the size field of the structure to be filled in before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowOleException(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void AfxThrowMemoryException();

    /// <summary>
    /// Takes the byte count as uint; the pointer it returns pairs with free, not with delete.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* malloc(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedIncrement(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int InterlockedDecrement(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name. The argument is a byte count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* @new(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PrintDialogGetDefaults(global::CPrintDialog* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe global::CWnd* WndFromHandle(HWND__* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int PrintDialogGetCopies(global::CPrintDialog* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe _devicemodeA* PrintDialogGetDevMode(global::CPrintDialog* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void DestroyDialog(global::CDialog* p0);

    /// <summary>
    /// Takes the storage to construct into as p0 and returns a CPrintDialog* of the same type. The
    /// int, uint and CWnd* arguments follow it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe global::CPrintDialog* ConstructPrintDialog(global::CPrintDialog* p0, int p1, uint p2, global::CWnd* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ATL.d* PrintDialogGetDeviceName(global::CPrintDialog* p0, ATL.d* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CopyMemorySecure(void* p0, uint p1, void* p2);

    /// <summary>
    /// The pointer is reinterpreted without adjustment, so the CWinApp part of the object must
    /// start at the same address as the CAlnoLinTotalApp.
    /// </summary>
    public static unsafe void DestroyTotalApp(global::CAlnoLinTotalApp* p)
    {
        Module.DestroyWinApp((global::CWinApp*)p);
    }

    /// <summary>
    /// The value from WinAppInitInstance is discarded, and 1 is returned on every call.
    /// </summary>
    public static unsafe int TotalAppInitInstance(global::CAlnoLinTotalApp* p)
    {
        Module.WinAppInitInstance((global::CWinApp*)p);
        return 1;
    }

    public static unsafe void SerializeObject(global::CObject* p, global::CArchive* ar)
    {
    }

    /// <summary>
    /// Returns 3 on every call; it reads no state.
    /// </summary>
    public static uint GetConstantValue()
    {
        return 3;
    }

    /// <summary>
    /// Only the code that ThrowOutOfMemory passes goes to AfxThrowMemoryException. Every other
    /// value, zero included, goes unchanged to AfxThrowOleException. Both MFC helpers throw, so
    /// neither branch returns normally.
    /// </summary>
    public static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            Module.AfxThrowMemoryException();
        }
        else
        {
            Module.AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Each ATL.e pointer is treated as pointing at a 32-bit slot that holds a character-data
    /// pointer, with the CStringData header 16 bytes before that data.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.e* CopyConstructString(ATL.e* p, ATL.e* strSrc)
    {
        // Example: if strSrc holds 0x1010, the header is at 0x1000. If ao returns 0x2000, p
        // receives 0x2010, which is 16 bytes past what ao returned. p is returned so the call can
        // be chained.
        global::ATL.CStringData* ar = (global::ATL.CStringData*)(*(int*)strSrc - 16);
        *(int*)p = (int)((nint)Module.ao(ar) + 16);
        return p;
    }

    /// <summary>
    /// Goes through ThrowHResult, whose special case sends this code to AfxThrowMemoryException
    /// instead of AfxThrowOleException.
    /// </summary>
    public static void ThrowOutOfMemory()
    {
        Module.ThrowHResult(-2147024882);
    }

    /// <summary>
    /// Casts to CDialog* without pointer adjustment, the same pattern as DestroyCommonDialog.
    /// </summary>
    public static unsafe void DestroyPrintDialog(global::CPrintDialog* p)
    {
        Module.DestroyDialog((global::CDialog*)p);
    }

    /// <summary>
    /// Default flag state: print-to-file allowed, selection and page ranges not allowed, help
    /// hidden, network shown, print-to-file unchecked. PrintDialog.Reset reaches the native object
    /// only through this method.
    /// </summary>
    public static unsafe void ResetDialog(global::CCJXPrintDialog* p)
    {
        Module.SetAllowPrintToFile(p, 1);
        Module.SetAllowSelection(p, 0);
        Module.SetAllowSomePages(p, 0);
        Module.SetShowHelp(p, 0);
        Module.SetShowNetwork(p, 1);
        Module.SetPrintToFile(p, 0);
    }

    /// <summary>
    /// Inverted: the mask 0x00080000 goes to bk, a nonzero answer gives 0 and a zero answer gives
    /// 1. SetAllowPrintToFile passes the inverse with the same mask, so both sides use one
    /// encoding.
    /// </summary>
    public static unsafe int GetAllowPrintToFile(CCJXPrintDialog* p)
    {
        int p2;
        if (Module.bk(p, 0x00080000) != 0)
        {
            p2 = 0;
        }
        else
        {
            p2 = 1;
        }
        return p2;
    }

    /// <summary>
    /// Nonzero becomes 0 and zero becomes 1 before the call. Example: SetAllowPrintToFile(p, 1)
    /// calls bk(p, 0, 0x00080000), and ResetDialog makes exactly that call.
    /// </summary>
    public static unsafe void SetAllowPrintToFile(CCJXPrintDialog* p, int bAllowPrintToFile)
    {
        global::CCJXPrintDialog* p2 = p;
        int ar;
        if (bAllowPrintToFile != 0)
        {
            ar = 0;
        }
        else
        {
            ar = 1;
        }
        Module.bk(p2, ar, 0x00080000);
    }

    /// <summary>
    /// Same inverted encoding as GetAllowPrintToFile, using mask 0x00000004.
    /// </summary>
    public static unsafe int GetAllowSelection(global::CCJXPrintDialog* p)
    {
        int p2;
        if (Module.bk(p, 0x00000004) != 0)
        {
            p2 = 0;
        }
        else
        {
            p2 = 1;
        }
        return p2;
    }

    /// <summary>
    /// Example: SetAllowSelection(p, 0), as ResetDialog calls it, becomes bk(p, 1, 0x00000004).
    /// </summary>
    public static unsafe void SetAllowSelection(global::CCJXPrintDialog* p, int bAllowSelection)
    {
        global::CCJXPrintDialog* p2 = p;
        int ar;
        if (bAllowSelection != 0)
        {
            ar = 0;
        }
        else
        {
            ar = 1;
        }
        Module.bk(p2, ar, 0x00000004);
    }

    /// <summary>
    /// Inverted, mask 0x00000008. A nonzero bk result means page ranges are reported as not
    /// allowed.
    /// </summary>
    public static unsafe int GetAllowSomePages(global::CCJXPrintDialog* p)
    {
        int p2;
        if (Module.bk(p, 0x00000008) != 0)
        {
            p2 = 0;
        }
        else
        {
            p2 = 1;
        }
        return p2;
    }

    /// <summary>
    /// Example: SetAllowSomePages(p, 5) behaves like passing 1, because any nonzero input becomes 0
    /// for bk.
    /// </summary>
    public static unsafe void SetAllowSomePages(global::CCJXPrintDialog* p, int bAllowSomePages)
    {
        global::CCJXPrintDialog* p2 = p;
        int ar;
        if (bAllowSomePages != 0)
        {
            ar = 0;
        }
        else
        {
            ar = 1;
        }
        Module.bk(p2, ar, 0x00000008);
    }

    /// <summary>
    /// Not inverted: bk's result for 0x00000800 is returned as is and need not be exactly 1.
    /// PrintDialog.ShowHelp compares it with zero.
    /// </summary>
    public static unsafe int GetShowHelp(global::CCJXPrintDialog* p)
    {
        return Module.bk(p, 0x00000800);
    }

    /// <summary>
    /// bShowHelp goes straight through, so any nonzero value, not only 1, reaches bk.
    /// </summary>
    public static unsafe void SetShowHelp(global::CCJXPrintDialog* p, int bShowHelp)
    {
        Module.bk(p, bShowHelp, 0x00000800);
    }

    /// <summary>
    /// Inverted, mask 0x00200000, normalised to 0 or 1 like the Allow getters.
    /// </summary>
    public static unsafe int GetShowNetwork(global::CCJXPrintDialog* p)
    {
        int p2;
        if (Module.bk(p, 0x00200000) != 0)
        {
            p2 = 0;
        }
        else
        {
            p2 = 1;
        }
        return p2;
    }

    /// <summary>
    /// ResetDialog's SetShowNetwork(p, 1) becomes bk(p, 0, 0x00200000).
    /// </summary>
    public static unsafe void SetShowNetwork(global::CCJXPrintDialog* p, int bShowNetwork)
    {
        global::CCJXPrintDialog* p2 = p;
        int ar;
        if (bShowNetwork != 0)
        {
            ar = 0;
        }
        else
        {
            ar = 1;
        }
        Module.bk(p2, ar, 0x00200000);
    }

    /// <summary>
    /// Reads bit 0x00000020 as SetPrintToFile stores it: a set bit means print to file.
    /// </summary>
    public static unsafe int GetPrintToFile(global::CCJXPrintDialog* p)
    {
        int p2;
        // Normalises to 0 or 1, unlike GetShowHelp, which returns bk's result raw.
        if (Module.bk(p, 0x00000020) != 0)
        {
            p2 = 1;
        }
        else
        {
            p2 = 0;
        }
        return p2;
    }

    /// <summary>
    /// The int passes unchanged, like SetShowHelp. There is no 0/1 normalisation on the way in,
    /// while GetPrintToFile normalises on the way out.
    /// </summary>
    public static unsafe void SetPrintToFile(global::CCJXPrintDialog* p, int bPrintToFile)
    {
        Module.bk(p, bPrintToFile, 0x00000020);
    }

    /// <summary>
    /// The wrapped CPrintDialog pointer is read from offset 4 of the object as a 32-bit value.
    /// </summary>
    public static unsafe int GetDefaults(global::CCJXPrintDialog* p)
    {
        // The int at offset 4 is cast straight to a pointer, so the object must hold a valid
        // CPrintDialog address there before this call. The native result comes back unchanged.
        return Module.PrintDialogGetDefaults((global::CPrintDialog*)*(int*)((nint)p + 4));
    }

    public static unsafe int GetCopies(global::CCJXPrintDialog* p)
    {
        // Returns Copies from whatever PrintDialogStandIn.From gives for p. RunDialog narrows this
        // int to short.
        return AlnoLin.PrintDialogStandIn.From(p).Copies;
    }

    public static unsafe void DestroyCommonDialog(global::CCommonDialog* p)
    {
        // Same cast-and-forward pattern as DestroyPrintDialog.
        Module.DestroyDialog((global::CDialog*)p);
    }

    public static unsafe void DeleteMemory(void* p)
    {
        // Forwards p to delete unchanged. Memory from malloc pairs with free instead.
        Module.delete(p);
    }
}
