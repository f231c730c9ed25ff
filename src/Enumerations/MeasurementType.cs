namespace Ixmevik.Enumerations
{
    /// <summary>
    /// The units of measurement kept in a section.
    /// </summary>
    public enum MeasurementType
    {
        Metric,
        InchPound,
        Both
    }
}
