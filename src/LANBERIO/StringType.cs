namespace LANBERIO
{
    /// <summary>
    /// Names of texts kept in the native part (passed to NorvaNia.Tool.GetString).
    /// </summary>
    public enum StringType
    {
        procedure_GetRationList
    }
}
