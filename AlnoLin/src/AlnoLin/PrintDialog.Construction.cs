namespace AlnoLin;

public partial class PrintDialog
{
    /// <summary>
    /// Creates the dialog behind m_pGARLETORPrintDialog and puts its flags in their starting state.
    /// </summary>
    public unsafe PrintDialog()
    {
        m_pGARLETORPrintDialog = PrintDialogStandIn.Create();
        Module.ResetDialog(m_pGARLETORPrintDialog);
    }

    /// <summary>
    /// Frees the dialog; a second call finds nothing left to free.
    /// </summary>
    protected override unsafe void Dispose(bool disposing)
    {
        if (m_pGARLETORPrintDialog != null)
        {
            PrintDialogStandIn.Delete(m_pGARLETORPrintDialog);
            m_pGARLETORPrintDialog = null;
        }
        base.Dispose(disposing);
    }
}
