namespace Ixmevik.Enumerations
{
    /// <summary>
    /// The header and footer layout of a section.
    /// </summary>
    public enum HeaderType
    {
        Csc,
        Nms,
        Csi,
        FooterOnly
    }
}
