namespace Ixmevik.Enumerations
{
    /// <summary>
    /// Whether a section is printed on one side or both.
    /// </summary>
    public enum TwoSidedPrintingType
    {
        Simplex,
        Duplex
    }
}
