using AlnoLin;

/// <summary>
/// The print-dialog members PrintDialog and Module call. The native CCJXPrintDialog cannot run
/// here: each pointer is a handle of a PrintDialogStandIn, which keeps the same flags and values.
/// </summary>
internal partial class Module
{
    /// <summary>
    /// A further owner of a string block. A locked block (reference count -1) cannot be shared, so
    /// the caller gets its own copy. The header is laid out as CopyConstructString expects: offset
    /// 0 string manager, 4 data length, 8 allocated length, 12 reference count, text at 16.
    /// </summary>
    public static unsafe ATL.CStringData* ao(ATL.CStringData* pData)
    {
        int* pRefs = (int*)((nint)pData + 12);
        if (*pRefs >= 0)
        {
            Module.InterlockedIncrement(pRefs);
            return pData;
        }
        int nLength = *(int*)((nint)pData + 4);
        byte* ptr = (byte*)Module.malloc((uint)(nLength + 17));
        if (ptr == null)
        {
            Module.ThrowOutOfMemory();
        }
        *(int*)ptr = *(int*)pData;
        *(int*)(ptr + 4) = nLength;
        *(int*)(ptr + 8) = nLength;
        *(int*)(ptr + 12) = 1;
        for (int i = 0; i <= nLength; i++)
        {
            ptr[16 + i] = ((byte*)pData)[16 + i];
        }
        return (ATL.CStringData*)ptr;
    }

    /// <summary>
    /// Reads one PRINTDLG flag bit: 1 when set, 0 when clear.
    /// </summary>
    public static unsafe int bk(CCJXPrintDialog* p, int nFlag)
    {
        return (PrintDialogStandIn.From(p).Flags & nFlag) != 0 ? 1 : 0;
    }

    /// <summary>
    /// Sets (bSet nonzero) or clears one PRINTDLG flag bit.
    /// </summary>
    public static unsafe void bk(CCJXPrintDialog* p, int bSet, int nFlag)
    {
        PrintDialogStandIn dialog = PrintDialogStandIn.From(p);
        if (bSet != 0)
        {
            dialog.Flags |= nFlag;
        }
        else
        {
            dialog.Flags &= ~nFlag;
        }
    }

    /// <summary>
    /// Shows the dialog; 1 when the user confirmed, 0 when cancelled.
    /// </summary>
    public static unsafe int bl(CCJXPrintDialog* p, HWND__* hwndOwner)
    {
        return PrintDialogStandIn.From(p).DoModal((System.IntPtr)hwndOwner) ? 1 : 0;
    }

    public static unsafe void bn(CCJXPrintDialog* p, int nCopies)
    {
        PrintDialogStandIn.From(p).Copies = nCopies;
    }

    public static unsafe int bo(CCJXPrintDialog* p)
    {
        return PrintDialogStandIn.From(p).FromPage;
    }

    public static unsafe void bp(CCJXPrintDialog* p, int nFromPage)
    {
        PrintDialogStandIn.From(p).FromPage = nFromPage;
    }

    public static unsafe int bq(CCJXPrintDialog* p)
    {
        return PrintDialogStandIn.From(p).ToPage;
    }

    public static unsafe void br(CCJXPrintDialog* p, int nToPage)
    {
        PrintDialogStandIn.From(p).ToPage = nToPage;
    }

    /// <summary>
    /// Nonzero when the user chose to print the selection.
    /// </summary>
    public static unsafe int bs(CCJXPrintDialog* p)
    {
        return Module.bk(p, PrintDialogStandIn.PD_SELECTION);
    }

    /// <summary>
    /// Nonzero when the copies are to be collated.
    /// </summary>
    public static unsafe int bt(CCJXPrintDialog* p)
    {
        return Module.bk(p, PrintDialogStandIn.PD_COLLATE);
    }

    /// <summary>
    /// Nonzero when the user chose all pages: neither the selection nor a page range.
    /// </summary>
    public static unsafe int bu(CCJXPrintDialog* p)
    {
        return (Module.bk(p, PrintDialogStandIn.PD_SELECTION) == 0 && Module.bk(p, PrintDialogStandIn.PD_PAGENUMS) == 0) ? 1 : 0;
    }

    /// <summary>
    /// The chosen printer's name, as a zero-terminated ANSI string that stays valid until the
    /// next call or until the dialog is freed.
    /// </summary>
    public static unsafe sbyte* bv(CCJXPrintDialog* p)
    {
        return PrintDialogStandIn.From(p).GetDeviceName();
    }

    public static unsafe void bw(CCJXPrintDialog* p, int nMinPage)
    {
        PrintDialogStandIn.From(p).MinPage = nMinPage;
    }

    public static unsafe void bx(CCJXPrintDialog* p, int nMaxPage)
    {
        PrintDialogStandIn.From(p).MaxPage = nMaxPage;
    }

    public static unsafe int bz(CCJXPrintDialog* p)
    {
        return PrintDialogStandIn.From(p).Landscape ? 1 : 0;
    }

    public static unsafe void ca(CCJXPrintDialog* p, int bLandscape)
    {
        PrintDialogStandIn.From(p).Landscape = bLandscape != 0;
    }
}
