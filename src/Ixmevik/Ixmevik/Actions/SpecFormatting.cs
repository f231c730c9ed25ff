using Microsoft.Office.Interop.Word;

namespace Ixmevik.Formatting
{
    internal sealed class SpecFormatting
    {
        #region Constructors

        public SpecFormatting(SpecDocument specDocument)
        {
            _specDocument = specDocument;
        }

        #endregion

        #region Properties

        private Document Document
        {
            get { return _specDocument.Application.ActiveDocument; }
        }

        #endregion

        #region Private Fields

        private readonly SpecDocument _specDocument;
        
        #endregion
    }
}
