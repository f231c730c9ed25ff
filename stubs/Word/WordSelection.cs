// Stand-in for Word's Selection and Find (Microsoft.Office.Interop.Word): the insertion point
// or highlighted text of the active story, which moves, types and finds as Word's does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public class Selection : Range
    {
        /// <summary>The formatting that the next typed text takes, once set at an insertion point.</summary>
        private Dictionary<string, object> _pending;

        internal Selection(Story story)
            : base(story, 0, 0)
        {
            Find = new Find(this);
        }

        public Find Find { get; }

        public Range Range => new Range(Story, Start, End);

        public new Font Font
        {
            get => base.Font;
            set
            {
                foreach (KeyValuePair<string, object> pair in value.Values().ToList())
                {
                    WriteFont(pair.Key, pair.Value);
                }
            }
        }

        internal override object ReadFont(string name)
        {
            if (Start == End && _pending != null && _pending.TryGetValue(name, out object value))
            {
                return value;
            }

            return base.ReadFont(name);
        }

        internal override void WriteFont(string name, object value)
        {
            if (Start == End)
            {
                (_pending = _pending ?? Story.FontBefore(Start))[name] = value;
            }
            else
            {
                base.WriteFont(name, value);
            }
        }

        internal new void MoveTo(Story story, int start, int end)
        {
            _pending = null;
            base.MoveTo(story, start, end);
            if (Start == Story.Length)
            {
                SetRange(Story.Length - 1, Story.Length - 1);
            }
        }

        /// <summary>
        /// Both keys ignore the unit and always go to the start or end of the story, whereas in
        /// Word the unit picks line or story, with line the default.
        /// </summary>
        public void HomeKey(ref object unit, ref object extend) => Move(0, extend);

        public void EndKey(ref object unit, ref object extend) => Move(Story.Length - 1, extend);

        private void Move(int position, object extend)
        {
            if (extend is WdMovementType type && type == WdMovementType.wdExtend)
            {
                SetRange(Math.Min(Start, position), Math.Max(End, position));
            }
            else
            {
                MoveTo(Story, position, position);
            }
        }

        public void Expand(ref object unit)
        {
            // Any unit but wdStory expands to whole paragraphs in this stub, whereas Word expands
            // by the unit given, such as a word or sentence.
            if ((WdUnits)unit == WdUnits.wdStory)
            {
                SetRange(0, Story.Length);
            }
            else
            {
                SetRange(Story.ParagraphStart(Start), Story.ParagraphEnd(Math.Max(Start, End - 1)) + 1);
            }
        }

        public void Collapse(ref object direction)
        {
            int at = (WdCollapseDirection)direction == WdCollapseDirection.wdCollapseStart ? Start : End;
            MoveTo(Story, at, at);
        }

        public void MoveLeft(ref object unit, ref object count, ref object extend)
        {
            int position = Start;
            for (int n = 0; n < Convert.ToInt32(count); n++)
            {
                // Units other than wdWord move one character each, whereas Word also moves by
                // units such as sentences or cells.
                position = (WdUnits)unit == WdUnits.wdWord ? WordLeft(position) : Math.Max(0, position - 1);
            }

            if (extend is WdMovementType type && type == WdMovementType.wdExtend)
            {
                SetRange(position, End);
            }
            else
            {
                MoveTo(Story, position, position);
            }
        }

        private int WordLeft(int position)
        {
            bool IsWord(int i) => char.IsLetterOrDigit(Story.Cells[i].C) || Story.Cells[i].Field != null;
            while (position > 0 && Story.Cells[position - 1].C == ' ')
            {
                position--;
            }

            if (position > 0 && IsWord(position - 1))
            {
                while (position > 0 && IsWord(position - 1))
                {
                    position--;
                }
            }
            else if (position > 0)
            {
                position--;
            }

            return position;
        }

        /// <summary>Types text in place of the selection; a selected paragraph keeps its mark.</summary>
        public void TypeText(string text)
        {
            Dictionary<string, object> font = _pending ?? (Start < End ? new Dictionary<string, object>(Story.Cells[Start].Font) : Story.FontBefore(Start));
            int end = End;
            if (end > Start && Story.Cells[end - 1].C == '\r')
            {
                end--;
            }

            Story.Remove(Start, end);
            SetRange(Start, Start);
            Story.Insert(Start, text, font);
        }

        public void TypeParagraph() => TypeText("\r");

        /// <summary>Sorts the selected paragraphs by their text.</summary>
        public void Sort(ref object excludeHeader, ref object fieldNumber, ref object sortFieldType, ref object sortOrder,
            ref object fieldNumber2, ref object sortFieldType2, ref object sortOrder2, ref object fieldNumber3, ref object sortFieldType3,
            ref object sortOrder3, ref object sortColumn, ref object separator, ref object caseSensitive, ref object bidiSort,
            ref object ignoreThe, ref object ignoreKashida, ref object ignoreDiacritics, ref object ignoreHe, ref object languageId,
            ref object subFieldNumber, ref object subFieldNumber2, ref object subFieldNumber3)
        {
            int start = Story.ParagraphStart(Start), end = Story.ParagraphEnd(Math.Max(Start, End - 1)) + 1;
            var paragraphs = new List<List<Cell>>();
            for (int i = start; i < end; i = Story.ParagraphEnd(i) + 1)
            {
                paragraphs.Add(Story.Cells.GetRange(i, Story.ParagraphEnd(i) + 1 - i));
            }

            // Of the sort options, only caseSensitive and sortOrder are read, and the whole
            // paragraph text is compared ordinally, whereas Word sorts by the given field and sort
            // type, such as numeric or date, and honours the header and separator options.
            StringComparer comparer = true.Equals(caseSensitive) ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
            IEnumerable<List<Cell>> sorted = paragraphs.OrderBy(p => new string(p.Select(c => c.C).ToArray()), comparer);
            if (sortOrder is WdSortOrder order && order == WdSortOrder.wdSortOrderDescending)
            {
                sorted = sorted.Reverse();
            }

            List<Cell> cells = sorted.SelectMany(p => p).ToList();
            Story.Cells.RemoveRange(start, end - start);
            Story.Cells.InsertRange(start, cells);
            SetRange(start, end);
        }
    }

    public class Find
    {
        private readonly Selection _selection;
        private object _style;

        internal Find(Selection selection)
        {
            _selection = selection;
            Replacement = new Replacement();
        }

        public bool Found { get; private set; }

        public Replacement Replacement { get; }

        public void ClearFormatting() => _style = null;

        public void set_Style(ref object style) => _style = style;

        public bool Execute(ref object findText, ref object matchCase, ref object matchWholeWord, ref object matchWildcards,
            ref object matchSoundsLike, ref object matchAllWordForms, ref object forward, ref object wrap, ref object format,
            ref object replaceWith, ref object replace, ref object matchKashida, ref object matchDiacritics,
            ref object matchAlefHamza, ref object matchControl)
        {
            // matchSoundsLike, matchAllWordForms, matchKashida, matchDiacritics, matchAlefHamza
            // and matchControl are ignored here, whereas Word uses them to widen or narrow what
            // matches.
            Story story = _selection.Story;
            Style style = true.Equals(format) && _style != null ? story.Document.Styles.Find(_style) : null;
            bool wildcards = true.Equals(matchWildcards);
            string text = findText as string ?? string.Empty;
            string pattern = wildcards ? WildcardPattern(text) : LiteralPattern(text);
            if (true.Equals(matchWholeWord))
            {
                pattern = $@"\b{pattern}\b";
            }

            var regex = new Regex(pattern, true.Equals(matchCase) ? RegexOptions.None : RegexOptions.IgnoreCase);
            string replacement = replaceWith as string;
            List<(int Start, int End, Match Match)> matches = Matches(story, regex, text.Length == 0, style);

            if (replace is WdReplace kind && kind == WdReplace.wdReplaceAll)
            {
                foreach ((int start, int end, Match match) in Enumerable.Reverse(matches))
                {
                    var range = new Range(story, start, end);
                    range.Replace(Expand(replacement ?? string.Empty, match, wildcards), new Dictionary<string, object>(story.Cells[start].Font));
                }

                Found = matches.Count > 0;
                return Found;
            }

            bool ahead = !false.Equals(forward);
            var candidates = ahead
                ? matches.Where(m => m.Start >= _selection.End && m.End > m.Start).Concat(matches)
                : matches.Where(m => m.End <= _selection.Start).Reverse().Concat(Enumerable.Reverse(matches));
            if (!(wrap is WdFindWrap w && w == WdFindWrap.wdFindContinue))
            {
                candidates = ahead ? matches.Where(m => m.Start >= _selection.End) : matches.Where(m => m.End <= _selection.Start).Reverse();
            }

            Found = candidates.Any();
            if (Found)
            {
                var (start, end, match) = candidates.First();
                _selection.MoveTo(story, start, end);
                if (replace is WdReplace one && one == WdReplace.wdReplaceOne)
                {
                    _selection.Range.Replace(Expand(replacement ?? string.Empty, match, wildcards), new Dictionary<string, object>(story.Cells[start].Font));
                }
            }

            return Found;
        }

        private static List<(int, int, Match)> Matches(Story story, Regex regex, bool styleOnly, Style style)
        {
            var found = new List<(int, int, Match)>();
            bool hiddenShown = story.Document.ShowsHiddenText;
            if (styleOnly)
            {
                // With no text, each paragraph in the style is a match.
                for (int start = 0; start < story.Length; start = story.ParagraphEnd(start) + 1)
                {
                    int end = story.ParagraphEnd(start) + 1;
                    if (style != null && story.Cells[end - 1].Para.Style == style && (hiddenShown || !story.IsHidden(start)))
                    {
                        found.Add((start, end, null));
                    }
                }

                return found;
            }

            foreach (Match match in regex.Matches(story.Text))
            {
                IEnumerable<int> cells = Enumerable.Range(match.Index, Math.Max(1, match.Length));
                if ((style == null || cells.All(i => story.Cells[story.ParagraphEnd(i)].Para.Style == style))
                    && (hiddenShown || !cells.Any(story.IsHidden)))
                {
                    found.Add((match.Index, match.Index + match.Length, match));
                }
            }

            return found;
        }

        private static string Special(string text) => text.Replace("^p", "\r").Replace("^t", "\t").Replace("^s", "\u00A0");

        private static string LiteralPattern(string text)
        {
            var pattern = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '^' && i + 1 < text.Length)
                {
                    char code = text[++i];
                    pattern.Append(code == '#' ? @"\d" : code == '$' ? @"\p{L}" : code == '?' ? "." : Regex.Escape(Special("^" + code)));
                }
                else
                {
                    pattern.Append(Regex.Escape(text[i].ToString()));
                }
            }

            return pattern.ToString();
        }

        /// <summary>Word's wildcard syntax as a regular expression.</summary>
        private static string WildcardPattern(string text)
        {
            var pattern = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '\\':
                        pattern.Append(Regex.Escape(text[++i].ToString()));
                        break;
                    case '?':
                        pattern.Append('.');
                        break;
                    case '*':
                        pattern.Append(".*?");
                        break;
                    case '@':
                        pattern.Append('+');
                        break;
                    case '<':
                        pattern.Append(@"\b(?=\w)");
                        break;
                    case '>':
                        pattern.Append(@"\b(?<=\w)");
                        break;
                    case '[':
                        int close = text.IndexOf(']', i + 2);
                        string set = text.Substring(i + 1, close - i - 1);
                        pattern.Append('[').Append(set.StartsWith("!") ? "^" + set.Substring(1) : set).Append(']');
                        i = close;
                        break;
                    case '{':
                        int brace = text.IndexOf('}', i);
                        pattern.Append(text.Substring(i, brace - i + 1));
                        i = brace;
                        break;
                    case '(':
                    case ')':
                        pattern.Append(c);
                        break;
                    case '^':
                        pattern.Append(Regex.Escape(Special(text.Substring(i, 2))));
                        i++;
                        break;
                    default:
                        pattern.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }

            return pattern.ToString();
        }

        private static string Expand(string replacement, Match match, bool wildcards)
        {
            replacement = Special(replacement);
            if (match == null)
            {
                return replacement;
            }

            replacement = replacement.Replace("^&", match.Value);
            return wildcards ? Regex.Replace(replacement, @"\\(\d)", m => match.Groups[int.Parse(m.Groups[1].Value)].Value) : replacement;
        }
    }

    public class Replacement
    {
        /// <summary>
        /// This does nothing, since the replacement here keeps no formatting, whereas in Word it
        /// clears any formatting set for the replacement text.
        /// </summary>
        public void ClearFormatting()
        {
        }
    }
}
