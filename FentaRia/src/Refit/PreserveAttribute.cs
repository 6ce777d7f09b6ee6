namespace FentaRiaRefitInternalGenerated
{
    /// <summary>
    /// Marks the checked-in Refit implementation so a linker keeps it.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    sealed class PreserveAttribute : System.Attribute
    {
    }
}
