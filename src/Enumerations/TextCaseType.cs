namespace Ixmevik.Enumerations
{
    /// <summary>
    /// The case that a text is shown in.
    /// </summary>
    public enum TextCaseType
    {
        UpperCase,
        ProperCase,
        LowerCase
    }
}
