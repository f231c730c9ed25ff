namespace Ixmevik.Enumerations
{
    /// <summary>
    /// The file names given to the sections of a folder.
    /// </summary>
    public enum FileNameType
    {
        Short,
        Long
    }
}
