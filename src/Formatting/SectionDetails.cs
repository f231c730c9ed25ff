namespace Ixmevik.Formatting
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;

    /// <summary>
    /// This class will handle the updating of
    /// the section details.
    /// </summary>
    internal sealed class SectionDetails
    {
        private readonly SpecDocument _specDocument;

        /// <summary>
        /// Gets the Specification Application Document.
        /// </summary>
        private Document Document => _specDocument.Application.ActiveDocument;

        /// <summary>
        /// Construct class with spec document.
        /// </summary>
        /// <param name="specDocument"></param>
        public SectionDetails( SpecDocument specDocument )
        {
            _specDocument = specDocument;
        }

        /// <summary>
        /// Update the spec section details.
        /// </summary>
        /// <param name="strName">Name of section.</param>
        /// <param name="strNumber">Number of section.</param>
        public void Update(string strName, string strNumber)
        {
            var objProp = Document.BuiltInDocumentProperties as DocumentProperties;
            var objSpecTitle = objProp[WdBuiltInProperty.wdPropertyTitle];
            // The name goes to the built-in Title property and the number to Keywords; anything
            // reading the section back must use the same pairing.
            var objSpecKeywords = objProp[WdBuiltInProperty.wdPropertyKeywords];

            objSpecTitle.Value = strName;
            objSpecKeywords.Value = strNumber;
        }
    }
}
