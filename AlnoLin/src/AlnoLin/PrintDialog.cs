/*
 * Wraps a native print dialog in a WinForms CommonDialog. RunDialog takes the PrinterSettings from
 * Document when one is set, and otherwise from the PrinterSettings property. It pushes copies,
 * page bounds and orientation into the native object held in m_pGARLETORPrintDialog, shows it, and
 * on acceptance writes the results back into that same PrinterSettings instance. The Allow*, Show*
 * and PrintToFile properties only convert between bool and the ints that Module's flag helpers
 * take, so they keep no managed state. Reset restores the flag defaults from Module.ResetDialog.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlnoLin;

public partial class PrintDialog : CommonDialog
{
    private PrinterSettings m_pPrinterSettings;

    private PrintDocument m_pPrintDocument;

    /// <summary>
    /// Native object that every Module call here receives; all flag properties read and write
    /// through it instead of through managed fields.
    /// </summary>
    private unsafe CCJXPrintDialog* m_pGARLETORPrintDialog;

    /// <summary>
    /// CommonDialog.ShowDialog calls this and maps true to DialogResult.OK and false to
    /// DialogResult.Cancel. On false, no PrinterSettings member is assigned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    protected override unsafe bool RunDialog(IntPtr hwndOwner)
    {
        PrinterSettings printerSettings;
        // Document wins over PrinterSettings. If both are null, reading Copies below throws
        // NullReferenceException.
        if (m_pPrintDocument == null)
        {
            printerSettings = m_pPrinterSettings;
        }
        else
        {
            printerSettings = m_pPrintDocument.PrinterSettings;
        }
        PrinterSettings printerSettings2 = printerSettings;
        // All five values are sent before the dialog is shown: Copies, a short widened to int,
        // goes to bn, then FromPage, ToPage, MinimumPage and MaximumPage go to bp, br, bw and bx.
        Module.bn(m_pGARLETORPrintDialog, (int)printerSettings2.Copies);
        Module.bp(m_pGARLETORPrintDialog, printerSettings2.FromPage);
        Module.br(m_pGARLETORPrintDialog, printerSettings2.ToPage);
        Module.bw(m_pGARLETORPrintDialog, printerSettings2.MinimumPage);
        Module.bx(m_pGARLETORPrintDialog, printerSettings2.MaximumPage);
        CCJXPrintDialog* dialog = m_pGARLETORPrintDialog;
        int bLandscape;
        // Orientation is sent as 1 for landscape and 0 for portrait, the same encoding that bz is
        // read back with after the dialog closes.
        if (!printerSettings2.DefaultPageSettings.Landscape)
        {
            bLandscape = 0;
        }
        else
        {
            bLandscape = 1;
        }
        Module.ca(dialog, bLandscape);
        // The handle is passed as a raw HWND. A nonzero result from bl counts as acceptance and
        // zero as cancel.
        if (Module.bl(m_pGARLETORPrintDialog, (HWND__*)hwndOwner.ToPointer()) != 0)
        {
            // new string copies the null-terminated characters at the pointer bv returns. From
            // here on, every assignment lands on the object chosen above, so callers see the
            // results through Document.PrinterSettings or the PrinterSettings property.
            printerSettings2.PrinterName = new string(Module.bv(m_pGARLETORPrintDialog));
            // The int from GetCopies is narrowed to short. A value above 32767 wraps under the
            // default unchecked context.
            printerSettings2.Copies = (short)Module.GetCopies(m_pGARLETORPrintDialog);
            // Page bounds are copied back only when positive. If bo returns 0, FromPage keeps the
            // value that was sent to bp before the dialog opened.
            if (Module.bo(m_pGARLETORPrintDialog) > 0)
            {
                printerSettings2.FromPage = Module.bo(m_pGARLETORPrintDialog);
            }
            PrinterSettings collateSettings = printerSettings2;
            int collateValue = Module.bt(m_pGARLETORPrintDialog);
            bool flag;
            if (collateValue == 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            collateSettings.Collate = flag;
            // Same rule as FromPage: a ToPage of 0 or less from bq leaves the earlier value in
            // place.
            if (Module.bq(m_pGARLETORPrintDialog) > 0)
            {
                printerSettings2.ToPage = Module.bq(m_pGARLETORPrintDialog);
            }
            PrinterSettings fileSettings = printerSettings2;
            // PrintToFile follows bit 0x00000020 as GetPrintToFile reads it.
            int printToFileValue = Module.GetPrintToFile(m_pGARLETORPrintDialog);
            bool printToFile;
            if (printToFileValue == 0)
            {
                printToFile = false;
            }
            else
            {
                printToFile = true;
            }
            fileSettings.PrintToFile = printToFile;
            // The first matching test wins. A nonzero bu gives AllPages even when bs is also
            // nonzero, and only when both are zero does the range become SomePages.
            if (Module.bu(m_pGARLETORPrintDialog) != 0)
            {
                printerSettings2.PrintRange = PrintRange.AllPages;
            }
            else if (Module.bs(m_pGARLETORPrintDialog) != 0)
            {
                printerSettings2.PrintRange = PrintRange.Selection;
            }
            else
            {
                printerSettings2.PrintRange = PrintRange.SomePages;
            }
            // Orientation is written to DefaultPageSettings, the same place its initial value was
            // read from.
            PageSettings pageSettings = printerSettings2.DefaultPageSettings;
            int landscapeValue = Module.bz(m_pGARLETORPrintDialog);
            bool landscape;
            if (landscapeValue == 0)
            {
                landscape = false;
            }
            else
            {
                landscape = true;
            }
            pageSettings.Landscape = landscape;
            return true;
        }
        return false;
    }

    public PrintDocument Document
    {
        get
        {
            return m_pPrintDocument;
        }
        set
        {
            m_pPrintDocument = value;
        }
    }

    public PrinterSettings PrinterSettings
    {
        get
        {
            return m_pPrinterSettings;
        }
        set
        {
            m_pPrinterSettings = value;
        }
    }

    public unsafe bool AllowPrintToFile
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool flag;
            // Module.GetAllowPrintToFile already returns 0 or 1. The inversion against the stored
            // bit happens inside Module, not here.
            if (Module.GetAllowPrintToFile((global::CCJXPrintDialog*)m_pGARLETORPrintDialog) == 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            global::CCJXPrintDialog* dialog = m_pGARLETORPrintDialog;
            int bAllowPrintToFile;
            // true becomes 1 and false 0. Module.SetAllowPrintToFile then passes the opposite
            // value to bk.
            if (!value)
            {
                bAllowPrintToFile = 0;
            }
            else
            {
                bAllowPrintToFile = 1;
            }
            Module.SetAllowPrintToFile(dialog, bAllowPrintToFile);
        }
    }

    public unsafe bool AllowSelection
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool flag;
            // Same shape as AllowPrintToFile; Module handles the inverted encoding for mask
            // 0x00000004.
            if (Module.GetAllowSelection(m_pGARLETORPrintDialog) == 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            global::CCJXPrintDialog* dialog = m_pGARLETORPrintDialog;
            int bAllowSelection;
            if (!value)
            {
                bAllowSelection = 0;
            }
            else
            {
                bAllowSelection = 1;
            }
            Module.SetAllowSelection(dialog, bAllowSelection);
        }
    }

    public unsafe bool AllowSomePages
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return Module.GetAllowSomePages(m_pGARLETORPrintDialog) != 0;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            global::CCJXPrintDialog* dialog = m_pGARLETORPrintDialog;
            int bAllowSomePages;
            if (!value)
            {
                bAllowSomePages = 0;
            }
            else
            {
                bAllowSomePages = 1;
            }
            Module.SetAllowSomePages(dialog, bAllowSomePages);
        }
    }

    public unsafe bool ShowHelp
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // GetShowHelp returns bk's result unchanged, so testing != 0 rather than == 1 keeps
            // every nonzero result true.
            return Module.GetShowHelp(m_pGARLETORPrintDialog) != 0;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            global::CCJXPrintDialog* dialog = m_pGARLETORPrintDialog;
            int bShowHelp;
            if (!value)
            {
                bShowHelp = 0;
            }
            else
            {
                bShowHelp = 1;
            }
            Module.SetShowHelp(dialog, bShowHelp);
        }
    }

    public unsafe bool ShowNetwork
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool flag;
            // Module.GetShowNetwork normalises to 0 or 1 with the inverted encoding for mask
            // 0x00200000.
            if (Module.GetShowNetwork(m_pGARLETORPrintDialog) == 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            global::CCJXPrintDialog* dialog = m_pGARLETORPrintDialog;
            int bShowNetwork;
            if (!value)
            {
                bShowNetwork = 0;
            }
            else
            {
                bShowNetwork = 1;
            }
            Module.SetShowNetwork(dialog, bShowNetwork);
        }
    }

    public unsafe bool PrintToFile
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool flag;
            // The same Module call that RunDialog uses to fill PrinterSettings.PrintToFile, so
            // this property and that setting agree after a dialog run.
            if (Module.GetPrintToFile(m_pGARLETORPrintDialog) == 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            global::CCJXPrintDialog* dialog = m_pGARLETORPrintDialog;
            int bPrintToFile;
            if (!value)
            {
                bPrintToFile = 0;
            }
            else
            {
                bPrintToFile = 1;
            }
            Module.SetPrintToFile(dialog, bPrintToFile);
        }
    }

    /// <summary>
    /// Only the six flags are restored. Document and PrinterSettings keep their references, and the
    /// values RunDialog sends are not touched.
    /// </summary>
    public override unsafe void Reset()
    {
        Module.ResetDialog(m_pGARLETORPrintDialog);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool GetDefaults()
    {
        // Exactly 1 counts as success; any other native result, including other nonzero values,
        // gives false.
        return Module.GetDefaults(m_pGARLETORPrintDialog) == 1;
    }
}
