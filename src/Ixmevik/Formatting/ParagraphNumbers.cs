using Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    internal sealed class ParagraphNumbers
    {
        private readonly SpecDocument _specDocument;
        private Document Document => _specDocument.Application.ActiveDocument;

        public ParagraphNumbers(SpecDocument specDocument)
        {
            _specDocument = specDocument;
        }
    }
}
