// Stand-in for Word's text model (Microsoft.Office.Interop.Word): a story is the text of the
// main document or of one header or footer, each character with its own formatting and each
// paragraph mark ('\r') with its paragraph's formatting. Ranges keep their place across edits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>One character of a story.</summary>
    internal sealed class Cell
    {
        public char C;
        public Dictionary<string, object> Font = new Dictionary<string, object>();
        public ParaFormat Para;
        public Field Field;
        public string Link;
    }

    /// <summary>The formatting of a paragraph, kept by its paragraph mark.</summary>
    internal sealed class ParaFormat
    {
        public Style Style;
        public float LeftIndent;
        public WdParagraphAlignment Alignment;
        public bool BorderTop;
        public List<TabStop> Tabs = new List<TabStop>();

        /// <summary>Applying a paragraph style takes away the paragraph's own formatting, as in Word.</summary>
        public void Apply(Style style)
        {
            Style = style;
            LeftIndent = 0f;
            Alignment = style.Alignment;
            Tabs.Clear();
        }

        public ParaFormat Copy() => new ParaFormat
        {
            Style = Style, LeftIndent = LeftIndent, Alignment = Alignment, BorderTop = BorderTop,
            Tabs = Tabs.Select(t => new TabStop(t.Position, t.Alignment, t.Leader)).ToList()
        };
    }

    internal sealed class Story
    {
        private readonly List<WeakReference> _ranges = new List<WeakReference>();

        public Story(Document document)
        {
            Document = document;
            Cells.Add(new Cell { C = '\r', Para = new ParaFormat { Style = document.Styles.Find("Normal") } });
        }

        public Document Document { get; }

        public List<Cell> Cells { get; } = new List<Cell>();

        public int Length => Cells.Count;

        public string Text => new string(Cells.Select(c => c.C).ToArray());

        public void Track(Range range)
        {
            if (!_ranges.Any(w => w.Target == range))
            {
                _ranges.Add(new WeakReference(range));
            }
        }

        private IEnumerable<Range> Live()
        {
            _ranges.RemoveAll(w => !(w.Target is Range range) || range.Story != this);
            return _ranges.Select(w => w.Target as Range).Where(r => r != null).ToList();
        }

        /// <summary>The index of the paragraph mark that ends the paragraph holding position.</summary>
        public int ParagraphEnd(int position)
        {
            int i = Math.Max(0, Math.Min(position, Length - 1));
            while (Cells[i].C != '\r')
            {
                i++;
            }

            return i;
        }

        public int ParagraphStart(int position)
        {
            int i = Math.Max(0, Math.Min(position, Length - 1));
            while (i > 0 && Cells[i - 1].C != '\r')
            {
                i--;
            }

            return i;
        }

        /// <summary>Inserts text at a position; the new characters take the given formatting.</summary>
        public void Insert(int position, string text, Dictionary<string, object> font, Field field = null)
        {
            var cells = new List<Cell>();
            foreach (char c in text)
            {
                var cell = new Cell { C = c, Font = new Dictionary<string, object>(font ?? new Dictionary<string, object>()), Field = field };
                if (c == '\r')
                {
                    // The new mark ends the first half of the split paragraph, with the same formatting.
                    cell.Para = Cells[ParagraphEnd(position)].Para.Copy();
                }

                cells.Add(cell);
            }

            Cells.InsertRange(position, cells);
            foreach (Range range in Live())
            {
                range.Shift(position, text.Length);
            }
        }

        /// <summary>Removes the characters from start to end; the story's last paragraph mark stays.</summary>
        public void Remove(int start, int end)
        {
            end = Math.Min(end, Length);
            if (end == Length && !(start > 0 && start < end && Cells[start - 1].C == '\r'))
            {
                // The last paragraph mark stays, unless the whole last paragraph goes and the one before becomes the last.
                end--;
            }

            if (end <= start)
            {
                return;
            }

            Cells.RemoveRange(start, end - start);
            foreach (Range range in Live())
            {
                range.Cut(start, end);
            }
        }

        public Dictionary<string, object> FontBefore(int position)
        {
            int paragraphStart = ParagraphStart(position);
            return position > paragraphStart ? new Dictionary<string, object>(Cells[position - 1].Font) : new Dictionary<string, object>();
        }

        /// <summary>A character's formatting as Word shows it: its own, else its paragraph style's.</summary>
        public object FontValue(int index, string name)
        {
            Cell cell = Cells[index];
            if (cell.Font.TryGetValue(name, out object value))
            {
                return value;
            }

            return Cells[ParagraphEnd(index)].Para.Style.FontValue(name);
        }

        public bool IsHidden(int index) => Convert.ToInt32(FontValue(index, "Hidden")) != 0;

        public string VisibleText(int start, int end)
        {
            var text = new StringBuilder();
            for (int i = start; i < end; i++)
            {
                if (!IsHidden(i))
                {
                    text.Append(Cells[i].C);
                }
            }

            return text.ToString();
        }
    }
}
