namespace Ixmevik.Properties
{
    using System.Drawing;

    /// <summary>
    /// The add-in's images.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Gets the SpecMacros button's image: a blank 32 x 32 placeholder.
        /// </summary>
        internal static Bitmap Zalvedor => new Bitmap(32, 32);
    }
}
