// Stand-in for Word's Document, its styles, sections, headers and footers and page setup
// (Microsoft.Office.Interop.Word). A document is read from and written to a .docx file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        internal Document(Application application, string fullName)
        {
            Application = application;
            FullName = fullName;
            Styles = new Styles();
            Main = new Story(this);
            // A document here always has just this one section; in Word there is one Section for
            // each section of the document.
            Sections = new Sections(new Section(this));
        }

        public Application Application { get; }

        public string FullName { get; }

        public string Name => System.IO.Path.GetFileName(FullName);

        public Styles Styles { get; }

        public Sections Sections { get; }

        internal Story Main { get; }

        internal string Title { get; set; } = string.Empty;

        internal string Keywords { get; set; } = string.Empty;

        internal ListTemplate AppliedList { get; set; }

        internal bool ShowsHiddenText => Application.ActiveWindow.View.ShowHiddenText;

        public bool Saved { get; set; } = true;

        public object BuiltInDocumentProperties => new DocumentProperties(this);

        public Paragraphs Paragraphs => Content.Paragraphs;

        public Range Content => new Range(Main, 0, Main.Length);

        public Fields Fields => new Fields(this, Content);

        public Hyperlinks Hyperlinks => new Hyperlinks(this);

        public Range Range(ref object start, ref object end) =>
            new Range(Main, start is int s ? s : 0, end is int e ? e : Main.Length);

        /// <summary>The pages the text fills: 50 lines a page, 90 characters a line.</summary>
        internal int Pages
        {
            get
            {
                int lines = Main.Text.Split('\r').Take(Main.Text.Split('\r').Length - 1).Sum(p => Math.Max(1, (p.Length + 89) / 90));
                return Math.Max(1, (lines + 49) / 50);
            }
        }

        /// <summary>
        /// This does nothing here; Word recalculates page breaks, while Pages here is worked out
        /// afresh from the text on each read.
        /// </summary>
        public void Repaginate()
        {
        }

        /// <summary>Word's spelling check is its own dialog: the stand-in has no dictionary and returns.</summary>
        public void CheckSpelling(ref object customDictionary, ref object ignoreUppercase, ref object alwaysSuggest,
            ref object customDictionary2, ref object customDictionary3, ref object customDictionary4, ref object customDictionary5,
            ref object customDictionary6, ref object customDictionary7, ref object customDictionary8, ref object customDictionary9,
            ref object customDictionary10)
        {
        }

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            // Only wdSaveChanges writes the file. With wdPromptToSaveChanges or no argument, Word
            // asks the user about unsaved changes, but this stub closes without saving.
            if (saveChanges is WdSaveOptions save && save == WdSaveOptions.wdSaveChanges)
            {
                Docx.Save(this, FullName);
            }

            Application.Documents.Remove(this);
        }
    }

    public class Styles : IEnumerable
    {
        /// <summary>
        /// Only these twelve built-in styles exist here; Word's Normal template has many more
        /// built-in styles, such as Title.
        /// </summary>
        private static readonly string[] BuiltIn =
        {
            "Normal", "Heading 1", "Heading 2", "Heading 3", "Heading 4", "Heading 5", "Heading 6", "Heading 7", "Heading 8",
            "Heading 9", "Header", "Footer"
        };

        private readonly List<Style> _styles = new List<Style>();

        internal Styles()
        {
            foreach (string name in BuiltIn)
            {
                Style style = Add(name);
                style.Base = name == "Normal" ? null : _styles[0];
            }

            foreach (Style style in _styles.Skip(10))
            {
                // Word's Header and Footer styles: a centre tab at 3.25" and a right tab at 6.5".
                style.Tabs.Add(new TabStop(234f, WdTabAlignment.wdAlignTabCenter, WdTabLeader.wdTabLeaderSpaces));
                style.Tabs.Add(new TabStop(468f, WdTabAlignment.wdAlignTabRight, WdTabLeader.wdTabLeaderSpaces));
            }
        }

        public Style this[object index] => Find(index);

        internal Style Add(string name)
        {
            var style = new Style(this, name) { Base = _styles.FirstOrDefault() };
            _styles.Add(style);
            return style;
        }

        /// <summary>A style by name, by Word's built-in style number, or the style itself.</summary>
        internal Style Find(object style)
        {
            switch (style)
            {
                case Style found:
                    return found;
                case WdBuiltinStyle builtIn:
                    int n = -(int)builtIn;
                    return Find(n <= 10 ? BuiltIn[n - 1] : n == 32 ? "Header" : "Footer");
                default:
                    // Word raises a COMException for a style name it lacks; this stub throws an
                    // ArgumentException.
                    return _styles.FirstOrDefault(s => s.NameLocal == style as string)
                           ?? throw new ArgumentException($"The style {style} does not exist.");
            }
        }

        public IEnumerator GetEnumerator() => _styles.ToList().GetEnumerator();
    }

    public class Style
    {
        private readonly Styles _styles;

        internal Style(Styles styles, string name)
        {
            _styles = styles;
            NameLocal = name;
        }

        public string NameLocal { get; }

        internal Style Base { get; set; }

        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        internal List<TabStop> Tabs { get; } = new List<TabStop>();

        internal WdParagraphAlignment Alignment { get; set; }

        internal WdOutlineLevel OutlineLevel =>
            NameLocal.StartsWith("Heading ") && int.TryParse(NameLocal.Substring(8), out int level) ? (WdOutlineLevel)level : WdOutlineLevel.wdOutlineLevelBodyText;

        internal object FontValue(string name) =>
            Values.TryGetValue(name, out object value) ? value : Base != null ? Base.FontValue(name) : Font.Defaults[name];

        public Font Font
        {
            get => new Font(FontValue, (name, value) => Values[name] = value, Values.Clear);
            set
            {
                foreach (KeyValuePair<string, object> pair in value.Values().ToList())
                {
                    Values[pair.Key] = pair.Value;
                }
            }
        }

        public ParagraphFormat ParagraphFormat => new ParagraphFormat(this);

        public object get_BaseStyle() => Base?.NameLocal ?? string.Empty;

        public void set_BaseStyle(ref object style) => Base = _styles.Find(style);
    }

    public class Sections : IEnumerable
    {
        private readonly List<Section> _sections;

        internal Sections(params Section[] sections) => _sections = sections.ToList();

        public int Count => _sections.Count;

        public Section First => _sections[0];

        public Section this[int index] => _sections[index - 1];

        public IEnumerator GetEnumerator() => _sections.GetEnumerator();
    }

    public class Section
    {
        internal Section(Document document)
        {
            Headers = new HeadersFooters(document);
            Footers = new HeadersFooters(document);
        }

        public HeadersFooters Headers { get; }

        public HeadersFooters Footers { get; }

        public PageSetup PageSetup { get; } = new PageSetup();
    }

    public class HeadersFooters : IEnumerable
    {
        private readonly List<HeaderFooter> _items;

        internal HeadersFooters(Document document) =>
            _items = Enum.GetValues(typeof(WdHeaderFooterIndex)).Cast<WdHeaderFooterIndex>().Select(i => new HeaderFooter(document, i)).ToList();

        public int Count => _items.Count;

        public HeaderFooter this[WdHeaderFooterIndex index] => _items.First(h => h.Index == index);

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class HeaderFooter
    {
        internal HeaderFooter(Document document, WdHeaderFooterIndex index)
        {
            Index = index;
            Story = new Story(document);
        }

        public WdHeaderFooterIndex Index { get; }

        internal Story Story { get; }

        public Range Range => new Range(Story, 0, Story.Length);
    }

    /// <summary>Page setup, in points; Word's defaults for a Letter page with one-inch margins.</summary>
    public class PageSetup
    {
        public int OddAndEvenPagesHeaderFooter { get; set; }

        public int DifferentFirstPageHeaderFooter { get; set; }

        public float PageWidth { get; set; } = 612f;

        public float TopMargin { get; set; } = 72f;

        public float BottomMargin { get; set; } = 72f;

        public float LeftMargin { get; set; } = 72f;

        public float RightMargin { get; set; } = 72f;

        public float HeaderDistance { get; set; } = 36f;

        public float FooterDistance { get; set; } = 36f;
    }

    public class Hyperlink
    {
        internal Hyperlink(string address, Range range)
        {
            Address = address;
            Range = range;
        }

        public string Address { get; }

        public Range Range { get; }
    }

    public class Hyperlinks : IEnumerable
    {
        private readonly Document _document;

        internal Hyperlinks(Document document) => _document = document;

        private List<Hyperlink> Items()
        {
            var items = new List<Hyperlink>();
            List<Cell> cells = _document.Main.Cells;
            for (int i = 0; i < cells.Count; i++)
            {
                if (cells[i].Link != null && (i == 0 || cells[i - 1].Link != cells[i].Link))
                {
                    int end = i;
                    while (end < cells.Count && cells[end].Link == cells[i].Link)
                    {
                        end++;
                    }

                    items.Add(new Hyperlink(cells[i].Link, new Range(_document.Main, i, end)));
                }
            }

            return items;
        }

        public int Count => Items().Count;

        public Hyperlink this[int index] => Items()[index - 1];

        public IEnumerator GetEnumerator() => Items().GetEnumerator();

        /// <summary>Makes the anchor's text a link to the address, showing the text given.</summary>
        public Hyperlink Add(object anchor, ref object address, ref object subAddress, ref object screenTip, ref object textToDisplay, ref object target)
        {
            // subAddress, screenTip and target are ignored, so, unlike Word, the link keeps no
            // bookmark, tip or target frame; only the address is stored on each character of the
            // anchor.
            var range = (Range)anchor;
            if (textToDisplay is string text)
            {
                range.Text = text;
            }

            for (int i = range.Start; i < range.End; i++)
            {
                range.Story.Cells[i].Link = (string)address;
            }

            return new Hyperlink((string)address, range);
        }
    }
}
