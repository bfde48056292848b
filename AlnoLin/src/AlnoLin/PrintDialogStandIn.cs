// Stands in for the native MFC print dialog (CCJXPrintDialog) of this part, which cannot run here:
// a plain Windows Forms dialog with the choices RunDialog copies back.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlnoLin;

/// <summary>
/// Plays the native print dialog (CCJXPrintDialog), which cannot run here. It keeps the same state
/// (the Win32 PRINTDLG flag bits, copies, page bounds, orientation and printer) and shows it as a
/// plain Windows Forms dialog. PrintDialog holds it through a GCHandle, in the place of the native
/// object's pointer.
/// </summary>
internal sealed class PrintDialogStandIn
{
    internal const int PD_SELECTION = 0x00000001;
    internal const int PD_PAGENUMS = 0x00000002;
    internal const int PD_NOSELECTION = 0x00000004;
    internal const int PD_NOPAGENUMS = 0x00000008;
    internal const int PD_COLLATE = 0x00000010;
    internal const int PD_PRINTTOFILE = 0x00000020;
    internal const int PD_DISABLEPRINTTOFILE = 0x00080000;

    internal int Flags;
    internal int Copies = 1;
    internal int FromPage;
    internal int ToPage;
    internal int MinPage;
    internal int MaxPage;
    internal bool Landscape;
    /// <summary>
    /// The chosen printer; null until the dialog has been confirmed once, when it opens on the
    /// default printer.
    /// </summary>
    internal string PrinterName;

    /// <summary>
    /// The ANSI copy of PrinterName last handed out by GetDeviceName.
    /// </summary>
    private IntPtr m_pDeviceName = IntPtr.Zero;

    /// <summary>
    /// A new dialog, as the pointer PrintDialog keeps.
    /// </summary>
    internal static unsafe CCJXPrintDialog* Create()
    {
        return (CCJXPrintDialog*)GCHandle.ToIntPtr(GCHandle.Alloc(new PrintDialogStandIn())).ToPointer();
    }

    internal static unsafe PrintDialogStandIn From(CCJXPrintDialog* p)
    {
        return (PrintDialogStandIn)GCHandle.FromIntPtr((IntPtr)p).Target;
    }

    /// <summary>
    /// Frees the dialog made by Create.
    /// </summary>
    internal static unsafe void Delete(CCJXPrintDialog* p)
    {
        GCHandle handle = GCHandle.FromIntPtr((IntPtr)p);
        ((PrintDialogStandIn)handle.Target).FreeDeviceName();
        handle.Free();
    }

    internal unsafe sbyte* GetDeviceName()
    {
        FreeDeviceName();
        m_pDeviceName = Marshal.StringToHGlobalAnsi(PrinterName ?? "");
        return (sbyte*)m_pDeviceName;
    }

    private void FreeDeviceName()
    {
        if (m_pDeviceName != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(m_pDeviceName);
            m_pDeviceName = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Shows the dialog over the owner window. On OK the choices are kept: printer, range (all,
    /// selection or pages with their bounds), copies, collate, print to file and orientation.
    /// </summary>
    internal bool DoModal(IntPtr hwndOwner)
    {
        using (Form form = new Form())
        {
            form.Text = "打印";
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(420, 270);

            Label labelPrinter = new Label { Text = "打印机:", Location = new Point(12, 15), AutoSize = true };
            ComboBox comboPrinter = new ComboBox { Location = new Point(80, 12), Width = 328, DropDownStyle = ComboBoxStyle.DropDown };
            foreach (string strPrinter in PrinterSettings.InstalledPrinters)
            {
                comboPrinter.Items.Add(strPrinter);
            }
            comboPrinter.Text = PrinterName ?? new PrinterSettings().PrinterName;

            GroupBox groupRange = new GroupBox { Text = "打印范围", Location = new Point(12, 45), Size = new Size(200, 140) };
            RadioButton radioAll = new RadioButton { Text = "全部", Location = new Point(10, 20), AutoSize = true };
            RadioButton radioSelection = new RadioButton { Text = "选定范围", Location = new Point(10, 45), AutoSize = true, Enabled = (Flags & PD_NOSELECTION) == 0 };
            RadioButton radioPages = new RadioButton { Text = "页码范围", Location = new Point(10, 70), AutoSize = true, Enabled = (Flags & PD_NOPAGENUMS) == 0 };
            int nMax = Math.Max(MinPage, MaxPage);
            NumericUpDown numericFrom = new NumericUpDown { Location = new Point(10, 100), Width = 70, Minimum = MinPage, Maximum = nMax, Value = Math.Min(Math.Max(FromPage, MinPage), nMax) };
            Label labelTo = new Label { Text = "到", Location = new Point(88, 103), AutoSize = true };
            NumericUpDown numericTo = new NumericUpDown { Location = new Point(115, 100), Width = 70, Minimum = MinPage, Maximum = nMax, Value = Math.Min(Math.Max(ToPage, MinPage), nMax) };
            if ((Flags & PD_PAGENUMS) != 0 && radioPages.Enabled)
            {
                radioPages.Checked = true;
            }
            else if ((Flags & PD_SELECTION) != 0 && radioSelection.Enabled)
            {
                radioSelection.Checked = true;
            }
            else
            {
                radioAll.Checked = true;
            }
            numericFrom.Enabled = numericTo.Enabled = radioPages.Checked;
            radioPages.CheckedChanged += delegate { numericFrom.Enabled = numericTo.Enabled = radioPages.Checked; };
            groupRange.Controls.AddRange(new Control[] { radioAll, radioSelection, radioPages, numericFrom, labelTo, numericTo });

            GroupBox groupCopies = new GroupBox { Text = "份数", Location = new Point(222, 45), Size = new Size(186, 70) };
            NumericUpDown numericCopies = new NumericUpDown { Location = new Point(10, 20), Width = 70, Minimum = 1, Maximum = short.MaxValue, Value = Math.Min(Math.Max(Copies, 1), short.MaxValue) };
            CheckBox checkCollate = new CheckBox { Text = "逐份打印", Location = new Point(90, 21), AutoSize = true, Checked = (Flags & PD_COLLATE) != 0 };
            groupCopies.Controls.AddRange(new Control[] { numericCopies, checkCollate });

            GroupBox groupOrientation = new GroupBox { Text = "方向", Location = new Point(222, 120), Size = new Size(186, 65) };
            RadioButton radioPortrait = new RadioButton { Text = "纵向", Location = new Point(10, 25), AutoSize = true, Checked = !Landscape };
            RadioButton radioLandscape = new RadioButton { Text = "横向", Location = new Point(90, 25), AutoSize = true, Checked = Landscape };
            groupOrientation.Controls.AddRange(new Control[] { radioPortrait, radioLandscape });

            CheckBox checkToFile = new CheckBox { Text = "打印到文件", Location = new Point(12, 195), AutoSize = true, Checked = (Flags & PD_PRINTTOFILE) != 0, Enabled = (Flags & PD_DISABLEPRINTTOFILE) == 0 };

            Button buttonOK = new Button { Text = "确定", Location = new Point(252, 232), DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Text = "取消", Location = new Point(333, 232), DialogResult = DialogResult.Cancel };
            form.AcceptButton = buttonOK;
            form.CancelButton = buttonCancel;
            form.Controls.AddRange(new Control[] { labelPrinter, comboPrinter, groupRange, groupCopies, groupOrientation, checkToFile, buttonOK, buttonCancel });

            Control owner = Control.FromHandle(hwndOwner);
            if (form.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }
            PrinterName = comboPrinter.Text;
            Flags &= ~(PD_SELECTION | PD_PAGENUMS | PD_COLLATE | PD_PRINTTOFILE);
            if (radioSelection.Checked)
            {
                Flags |= PD_SELECTION;
            }
            else if (radioPages.Checked)
            {
                Flags |= PD_PAGENUMS;
                FromPage = (int)numericFrom.Value;
                ToPage = (int)numericTo.Value;
            }
            if (checkCollate.Checked)
            {
                Flags |= PD_COLLATE;
            }
            if (checkToFile.Checked)
            {
                Flags |= PD_PRINTTOFILE;
            }
            Copies = (int)numericCopies.Value;
            Landscape = radioLandscape.Checked;
            return true;
        }
    }
}
