// Stand-in for Word's paragraphs, paragraph formatting, tab stops, borders, lists and fields
// (Microsoft.Office.Interop.Word), each reading and writing the story it belongs to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Paragraphs : IEnumerable
    {
        private readonly Range _range;

        internal Paragraphs(Range range) => _range = range;

        private List<Paragraph> Items()
        {
            var items = new List<Paragraph>();
            Story story = _range.Story;
            int i = _range.Start;
            do
            {
                int end = story.ParagraphEnd(i);
                items.Add(new Paragraph(story, story.Cells[end]));
                i = end + 1;
            }
            while (i < _range.End);
            return items;
        }

        public int Count => Items().Count;

        public Paragraph this[int index] => Items()[index - 1];

        public IEnumerator GetEnumerator() => Items().Where(p => p.Exists).GetEnumerator();

        /// <summary>Adds an empty paragraph after the range; the selection stays where it is.</summary>
        public Paragraph Add(ref object range)
        {
            // The range argument is ignored here, and the new mark goes at the end of this
            // collection's range, whereas Word places the paragraph by that argument.
            Story story = _range.Story;
            int at = _range.End == story.Length ? story.Length - 1 : _range.End;
            Selection selection = story.Document.Application.Selection;
            int start = selection.Start, end = selection.End;
            story.Insert(at, "\r", story.FontBefore(at));
            if (selection.Story == story)
            {
                selection.SetRange(start, end);
            }

            return new Paragraph(story, story.Cells[at]);
        }
    }

    public class Paragraph
    {
        private readonly Story _story;
        private readonly Cell _mark;

        internal Paragraph(Story story, Cell mark)
        {
            _story = story;
            _mark = mark;
        }

        internal bool Exists => _story.Cells.Contains(_mark);

        public Range Range
        {
            get
            {
                int end = _story.Cells.IndexOf(_mark) + 1;
                return new Range(_story, _story.ParagraphStart(end - 1), end);
            }
        }

        public float LeftIndent { get => _mark.Para.LeftIndent; set => _mark.Para.LeftIndent = value; }

        public WdParagraphAlignment Alignment { get => _mark.Para.Alignment; set => _mark.Para.Alignment = value; }

        public WdOutlineLevel OutlineLevel => _mark.Para.Style.OutlineLevel;

        public object get_Style() => _mark.Para.Style;

        public void set_Style(object style) => _mark.Para.Apply(_story.Document.Styles.Find(style));
    }

    public class ParagraphFormat
    {
        private readonly Range _range;
        private readonly Style _style;

        internal ParagraphFormat(Range range) => _range = range;

        internal ParagraphFormat(Style style) => _style = style;

        /// <summary>
        /// Through a range, this stub gives the tab stops of the first paragraph alone, so changes
        /// reach no other paragraph, whereas Word applies them to every paragraph in the range.
        /// </summary>
        public TabStops TabStops => new TabStops(_style != null ? _style.Tabs : _range.ParaFormats().First().Tabs);

        public WdParagraphAlignment Alignment
        {
            get => _style != null ? _style.Alignment : _range.ParaFormats().First().Alignment;
            set
            {
                if (_style != null)
                {
                    _style.Alignment = value;
                    return;
                }

                foreach (ParaFormat format in _range.ParaFormats())
                {
                    format.Alignment = value;
                }
            }
        }
    }

    public class TabStop
    {
        internal TabStop(float position, WdTabAlignment alignment, WdTabLeader leader)
        {
            Position = position;
            Alignment = alignment;
            Leader = leader;
        }

        public float Position { get; }

        public WdTabAlignment Alignment { get; }

        public WdTabLeader Leader { get; }
    }

    public class TabStops
    {
        private readonly List<TabStop> _tabs;

        internal TabStops(List<TabStop> tabs) => _tabs = tabs;

        public int Count => _tabs.Count;

        public TabStop this[int index] => _tabs[index - 1];

        public void ClearAll() => _tabs.Clear();

        public TabStop Add(float position, ref object alignment, ref object leader)
        {
            _tabs.RemoveAll(t => Math.Abs(t.Position - position) < 0.01);
            var tab = new TabStop(position, alignment is WdTabAlignment a ? a : WdTabAlignment.wdAlignTabLeft, leader is WdTabLeader l ? l : WdTabLeader.wdTabLeaderSpaces);
            _tabs.Add(tab);
            _tabs.Sort((x, y) => x.Position.CompareTo(y.Position));
            return tab;
        }
    }

    public class Borders
    {
        private readonly Range _range;

        internal Borders(Range range) => _range = range;

        public Border this[WdBorderType type] => new Border(_range, type);
    }

    public class Border
    {
        private readonly Range _range;

        /// <summary>
        /// The border type is ignored, so any border of a range reads and writes the top border of
        /// its paragraphs, whereas Word keeps each side apart.
        /// </summary>
        internal Border(Range range, WdBorderType type) => _range = range;

        public bool Visible
        {
            get => _range.ParaFormats().All(p => p.BorderTop);
            set
            {
                foreach (ParaFormat format in _range.ParaFormats())
                {
                    format.BorderTop = value;
                }
            }
        }
    }

    public class Field
    {
        internal Field(WdFieldType type, string code, Document document)
        {
            Type = type;
            Code = code;
            Document = document;
        }

        public WdFieldType Type { get; }

        internal string Code { get; }

        internal Document Document { get; }

        /// <summary>What the field shows: page number, page count, file name or today's date.</summary>
        internal string Result()
        {
            switch (Type)
            {
                case WdFieldType.wdFieldPage:
                    // The page field always shows 1 in this stub, whereas Word shows the number of
                    // the page the field is on.
                    return "1";
                case WdFieldType.wdFieldNumPages:
                    return Document.Pages.ToString();
                case WdFieldType.wdFieldFileName:
                    return Code.Contains("\\p") ? Document.FullName : Document.Name;
                default:
                    return DateTime.Now.ToShortDateString();
            }
        }
    }

    public class Fields : IEnumerable
    {
        private readonly Document _document;
        private readonly Range _range;

        internal Fields(Document document, Range range)
        {
            _document = document;
            _range = range;
        }

        private List<Field> Items() =>
            Enumerable.Range(_range.Start, _range.End - _range.Start).Select(i => _range.Story.Cells[i].Field).Where(f => f != null).Distinct().ToList();

        public Field this[int index] => Items()[index - 1];

        public IEnumerator GetEnumerator() => Items().GetEnumerator();

        /// <summary>Puts a field in place of the range; the range then holds the field's result.</summary>
        public Field Add(Range range, ref object type, ref object text, ref object preserveFormatting)
        {
            // preserveFormatting is ignored here, whereas in Word it keeps formatting applied to
            // the field across updates.
            var field = new Field(type is WdFieldType t ? t : WdFieldType.wdFieldEmpty, text as string ?? string.Empty, _document);
            range.Replace(field.Result(), range.Story.FontBefore(range.Start), field);
            return field;
        }
    }
}
