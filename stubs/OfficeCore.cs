// Stand-in for Microsoft Office's shared library (Microsoft.Office.Core): the built-in document
// properties of a Word document (Title, Keywords, page count) and the ribbon control sizes.
using Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1
    }

    public class DocumentProperties
    {
        private readonly Document _document;

        internal DocumentProperties(Document document) => _document = document;

        public DocumentProperty this[object index] => new DocumentProperty(_document, (WdBuiltInProperty)index);
    }

    public class DocumentProperty
    {
        private readonly Document _document;
        private readonly WdBuiltInProperty _property;

        internal DocumentProperty(Document document, WdBuiltInProperty property)
        {
            _document = document;
            _property = property;
        }

        public object Value
        {
            // In this stub, any property other than Title or Keywords reads as the page count,
            // unlike Office, which returns the named property's own value.
            get => _property == WdBuiltInProperty.wdPropertyTitle ? _document.Title
                : _property == WdBuiltInProperty.wdPropertyKeywords ? (object)_document.Keywords
                : _document.Pages;
            set
            {
                if (_property == WdBuiltInProperty.wdPropertyTitle)
                {
                    _document.Title = value?.ToString() ?? string.Empty;
                }
                else if (_property == WdBuiltInProperty.wdPropertyKeywords)
                {
                    _document.Keywords = value?.ToString() ?? string.Empty;
                }

                _document.Saved = false;
            }
        }
    }
}
