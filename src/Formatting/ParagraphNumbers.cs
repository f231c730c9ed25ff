using Ixmevik.Settings;
using Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    /// <summary>
    /// Switches the number format of the heading three and four list levels, then renumbers the
    /// document.
    /// </summary>
    internal sealed class ParagraphNumbers
    {
        private readonly SpecDocument _specDocument;
        private Document Document => _specDocument.Application.ActiveDocument;

        public ParagraphNumbers(SpecDocument specDocument)
        {
            _specDocument = specDocument;
        }

        /// <summary>
        /// Number paragraphs and subparagraphs in the CSC form: .1 and .1
        /// </summary>
        public void ChangeToCsc()
        {
            Renumber(".%1", ".%1");
        }

        /// <summary>
        /// Number paragraphs and subparagraphs in the CSI form: A. and 1.
        /// </summary>
        public void ChangeToCsi()
        {
            Renumber("%A.", "%1.");
        }

        private void Renumber(string strParagraphFormat, string strSubparagraphFormat)
        {
            Common.LogDebugMessage("Changing the paragraph numbers");
            // The formats are written to the current user settings, so they stay in force after
            // this call, and they must be set before SectionStyle renumbers.
            UserSettings.CurrentSettings.HeaderThreeListFormat = strParagraphFormat;
            UserSettings.CurrentSettings.HeaderFourListFormat = strSubparagraphFormat;
            new SectionStyle(_specDocument).Renumber();
        }
    }
}
