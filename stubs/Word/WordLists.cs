// Stand-in for Word's list galleries and list templates (Microsoft.Office.Interop.Word): outline
// numbering with nine levels, each linked to a heading style, applied to a document's paragraphs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class ListGalleries
    {
        private readonly Dictionary<WdListGalleryType, ListGallery> _galleries = new Dictionary<WdListGalleryType, ListGallery>();

        public ListGallery this[WdListGalleryType type] => _galleries.TryGetValue(type, out ListGallery gallery) ? gallery : _galleries[type] = new ListGallery();
    }

    public class ListGallery
    {
        /// <summary>Word's galleries hold seven templates each.</summary>
        public ListTemplates ListTemplates { get; } = new ListTemplates(Enumerable.Range(0, 7).Select(i => new ListTemplate()));
    }

    public class ListTemplates : IEnumerable
    {
        private readonly List<ListTemplate> _templates;

        internal ListTemplates(IEnumerable<ListTemplate> templates) => _templates = templates.ToList();

        public IEnumerator GetEnumerator() => _templates.GetEnumerator();
    }

    public class ListTemplate
    {
        public string Name { get; set; } = string.Empty;

        public ListLevels ListLevels { get; } = new ListLevels();

        internal ListTemplate Copy()
        {
            var copy = new ListTemplate { Name = Name };
            for (int i = 1; i <= 9; i++)
            {
                ListLevel from = ListLevels[i], to = copy.ListLevels[i];
                to.Alignment = from.Alignment;
                to.Font = from.Font;
                to.LinkedStyle = from.LinkedStyle;
                to.NumberFormat = from.NumberFormat;
                to.NumberPosition = from.NumberPosition;
                to.NumberStyle = from.NumberStyle;
                to.ResetOnHigher = from.ResetOnHigher;
                to.StartAt = from.StartAt;
                to.TabPosition = from.TabPosition;
                to.TextPosition = from.TextPosition;
                to.TrailingCharacter = from.TrailingCharacter;
            }

            return copy;
        }
    }

    public class ListLevels : IEnumerable
    {
        private readonly List<ListLevel> _levels = Enumerable.Range(1, 9).Select(i => new ListLevel { NumberFormat = $"%{i}." }).ToList();

        public ListLevel this[int index] => _levels[index - 1];

        public IEnumerator GetEnumerator() => _levels.GetEnumerator();
    }

    public class ListLevel
    {
        public WdListLevelAlignment Alignment { get; set; }

        public Font Font { get; set; } = new Font();

        public string LinkedStyle { get; set; } = string.Empty;

        public string NumberFormat { get; set; }

        public float NumberPosition { get; set; }

        public WdListNumberStyle NumberStyle { get; set; }

        public int ResetOnHigher { get; set; }

        public int StartAt { get; set; } = 1;

        public float TabPosition { get; set; }

        public float TextPosition { get; set; }

        public WdTrailingCharacter TrailingCharacter { get; set; }
    }

    public class ListFormat
    {
        private readonly Range _range;

        internal ListFormat(Range range) => _range = range;

        /// <summary>The document's outline list, where the paragraph's style is linked to one of its levels.</summary>
        public ListTemplate ListTemplate
        {
            get
            {
                ListTemplate applied = _range.Document.AppliedList;
                string style = _range.ParaFormats().First().Style.NameLocal;
                return applied != null && applied.ListLevels.Cast<ListLevel>().Any(l => l.LinkedStyle == style) ? applied : null;
            }
        }

        /// <summary>Numbers the paragraphs of the document whose styles the template's levels link to.</summary>
        public void ApplyListTemplate(ListTemplate listTemplate, ref object continuePreviousList, ref object applyTo, ref object defaultListBehavior)
        {
            // The range and the three optional arguments are not read: the copy is stored for the
            // whole document, while Word numbers only the paragraphs that applyTo picks from the
            // range.
            _range.Document.AppliedList = listTemplate.Copy();
        }
    }
}
