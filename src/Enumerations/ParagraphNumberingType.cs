namespace Ixmevik.Enumerations
{
    /// <summary>
    /// The paragraph numbering form: CSC (.1) or CSI (A.).
    /// </summary>
    public enum ParagraphNumberingType
    {
        Csc,
        Csi
    }
}
