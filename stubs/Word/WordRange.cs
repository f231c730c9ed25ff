// Stand-in for Word's Range (Microsoft.Office.Interop.Word.Range): a stretch of one story,
// from Start to End, that stays in place when the text around it changes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        internal Range(Story story, int start, int end)
        {
            Story = story;
            SetRange(start, end);
            story.Track(this);
        }

        internal Story Story { get; private set; }

        public int Start { get; set; }

        public int End { get; set; }

        public Document Document => Story.Document;

        internal void SetRange(int start, int end)
        {
            Start = Math.Max(0, Math.Min(start, Story.Length));
            End = Math.Max(Start, Math.Min(end, Story.Length));
        }

        internal void MoveTo(Story story, int start, int end)
        {
            Story = story;
            story.Track(this);
            SetRange(start, end);
        }

        internal void Shift(int position, int count)
        {
            if (Start >= position)
            {
                Start += count;
            }

            if (End >= position)
            {
                End += count;
            }
        }

        internal void Cut(int start, int end)
        {
            int Map(int p) => p >= end ? p - (end - start) : p > start ? start : p;
            Start = Map(Start);
            End = Map(End);
        }

        /// <summary>The text; hidden text only where the window shows hidden text.</summary>
        public string Text
        {
            get => Document.ShowsHiddenText ? Story.Text.Substring(Start, End - Start) : Story.VisibleText(Start, End);
            set => Replace(value ?? string.Empty, Story.FontBefore(Start));
        }

        /// <summary>Puts text in place of the range, which then holds the new text.</summary>
        internal void Replace(string text, Dictionary<string, object> font, Field field = null)
        {
            int start = Start;
            Story.Remove(Start, End);
            Story.Insert(start, text, font, field);
            SetRange(start, start + text.Length);
        }

        public Font Font => new Font(ReadFont, WriteFont, () => ForEachCell(c => c.Font.Clear()));

        internal virtual object ReadFont(string name)
        {
            int end = Start == End ? Math.Min(Start + 1, Story.Length) : End;
            object[] values = Enumerable.Range(Start, end - Start).Select(i => Story.FontValue(i, name)).Distinct().ToArray();
            return values.Length == 1 ? values[0] : name == "Name" ? (object)string.Empty : Font.Undefined;
        }

        internal virtual void WriteFont(string name, object value) => ForEachCell(c => c.Font[name] = value);

        private void ForEachCell(Action<Cell> action)
        {
            for (int i = Start; i < End; i++)
            {
                action(Story.Cells[i]);
            }
        }

        internal IEnumerable<ParaFormat> ParaFormats()
        {
            int i = Start;
            do
            {
                int end = Story.ParagraphEnd(i);
                yield return Story.Cells[end].Para;
                i = end + 1;
            }
            while (i < End);
        }

        public Paragraphs Paragraphs => new Paragraphs(this);

        public ParagraphFormat ParagraphFormat => new ParagraphFormat(this);

        public Borders Borders => new Borders(this);

        public ListFormat ListFormat => new ListFormat(this);

        public Fields Fields => new Fields(Story.Document, this);

        public void Select() => Document.Application.Selection.MoveTo(Story, Start, End);

        public void InsertAfter(string text)
        {
            int at = End == Story.Length ? End - 1 : End;
            int start = Math.Min(Start, at);
            Story.Insert(at, text, Story.FontBefore(at));
            SetRange(start, at + text.Length);
        }

        public object Delete(ref object unit, ref object count)
        {
            if (Start == End)
            {
                // The unit argument is ignored, so a collapsed range always loses count
                // characters, whereas Word deletes by the given unit, such as words.
                int n = count is int c && c > 0 ? c : 1;
                SetRange(Start, Start + n);
            }

            int length = End - Start;
            Story.Remove(Start, End);
            SetRange(Start, Start);
            return length;
        }

        public void set_Style(ref object style)
        {
            Style found = Document.Styles.Find(style);
            foreach (ParaFormat format in ParaFormats())
            {
                format.Apply(found);
            }
        }
    }
}
