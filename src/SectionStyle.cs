/*
 * Converts the plain-text numbering of a specification open in Word into heading styles and a
 * linked outline numbering list. Update probes the paragraphs after the first part header and
 * picks one of three passes: long dotted numbers, short single-dot numbers, or, failing both, an
 * indent-driven pass keyed on GENERAL, PRODUCTS and EXECUTION paragraphs. Each pass walks
 * Document.Paragraphs in order, sets Heading 1 for parts, Heading 2 for articles and Heading 3–8
 * from a depth it tracks, and the two number-based passes also retype each changed paragraph
 * without its typed number. Every pass then calls Renumber, which rebuilds the first outline
 * gallery template from user settings and links its nine levels to Heading 1–9, and then
 * ApplyStylesToParagraphs, which reapplies each paragraph's style so that numbering shows. The
 * only state shared between methods is the SpecDocument reference; all other state lives in each
 * pass's local variables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;

namespace Ixmevik
{
    internal partial class SectionStyle
    {
        /// <summary>
        /// Supplies the Word Application for every call in this class; set once by the constructor.
        /// </summary>
        private readonly SpecDocument _specDocument;

        // this loop doesn't check for a header level deeper than 9, OutlineLevelBodyText is reserved
        // for certain kinds of text elements and is the highest level allowed in a DSM
        private const int OutlineLevelBodyText = 10;

        /// <summary>
        /// Reads ActiveDocument on each access rather than caching it, so each pass and each
        /// Paragraphs enumeration works on whichever document is active at that moment.
        /// </summary>
        private Document Document { get { return _specDocument.Application.ActiveDocument; } }

        /// <summary>
        /// Only stores the reference; no Word call happens until Update or Renumber runs.
        /// </summary>
        public SectionStyle(SpecDocument specDocument)
        {
            _specDocument = specDocument;
        }

        /// <summary>
        /// The long-number probe runs first, then the short-number probe. Both stop at the same
        /// second numbered paragraph of the first part and return opposite answers there, so if one
        /// is reached exactly one probe is true. Both return false when a second part header comes
        /// first, when no part header exists, or when fewer than two paragraphs carry a '.' within
        /// their number token. That is the case that falls through to the indent-based pass.
        /// </summary>
        public void Update(bool bApplyHeadings)
        {
            // if there are no marks at all
            if (DocumentHasNoFormattingAndUsesLongListNumbers())
            {
                // Return here so that a document converted by number is not processed a second
                // time by the indent pass.
                UpdateDocumentThatUsesLongListNumbers();
                return;
            }

            if (DocumentHasNoFormattingAndUsesShortListNumbers())
            {
                UpdateDocumentThatUsesShortListNumbers();
                return;
            }

            // Reached for example when the first part has only one numbered paragraph, or when no
            // paragraph starts with the translated part word, so depth has to come from indents
            // instead.
            UpdateDocumentThatHasFormatting();
        }

        /// <summary>
        /// Infers structure only from LeftIndent and OutlineLevel and never retypes text. Parts are
        /// GENERAL/PRODUCTS/EXECUTION paragraphs at one shared indent. Articles sit at the first
        /// article's indent. Deeper items move one depth step per indent change compared with the
        /// previous styled paragraph.
        /// </summary>
        private void UpdateDocumentThatHasFormatting()
        {
            bool bBeforeFirstPart = true;           // whether the first part is still to be found. refer to all blocks before the first part as headers
            bool bNewPart = false;                  // whether or not a new part has been found
            bool bNewList = false;                  // whether or not a new list has been found
            int nDepth = 0;                         // current indent/depth
            // -1 means "not seen yet". The first qualifying paragraph's LeftIndent, in points,
            // becomes the reference, and later paragraphs are compared to it with ==, so only an
            // exactly equal indent matches.
            float fFirstLevelIndentSize = -1;       // size of part header indents
            float fSecondLevelIndentSize = -1;      // size of article header indents
            float fPreviousIndentValue = 0;         // previous left indent value
                                                    // tricky part : The desired output needs to account for other kinds of headers in the DSM as well. Namely 'GENERAL',
                                                    // 'EXECUTION' and 'PRODUCTS' . See the doc @ /Documentation/Style for section/section-style-advanced.doc

            foreach (Paragraph p in Document.Paragraphs)
            {
                // Word paragraph text ends with "\r", so an empty paragraph's text is exactly
                // "\r".
                if (TextIsNewline(p.Range.Text))
                    continue;

                // if the text begins with general, execution or products
                if (p.Range.Text.StartsWith("general", StringComparison.CurrentCultureIgnoreCase)
                    || p.Range.Text.StartsWith("products", StringComparison.CurrentCultureIgnoreCase)
                    || p.Range.Text.StartsWith("execution", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A GENERAL/PRODUCTS/EXECUTION paragraph counts as a part only at the indent
                    // of the first one found. For example, if "GENERAL" sits at 0pt, a later
                    // "Products shall..." at 36pt falls through and is handled like any other
                    // paragraph below.
                    if (fFirstLevelIndentSize == -1 || fFirstLevelIndentSize == p.LeftIndent)
                    {
                        if (fFirstLevelIndentSize == -1)
                            fFirstLevelIndentSize = p.LeftIndent;

                        // Heading 1 marks the part; bNewPart makes the next qualifying paragraph
                        // an article regardless of its indent.
                        p.set_Style(Common.WdStyleHeading1);
                        bBeforeFirstPart = false;
                        bNewPart = true;
                        continue;
                    }
                }

                // Everything before the first part stays unstyled, as do paragraphs whose
                // OutlineLevel value is not positive.
                if (bBeforeFirstPart || p.OutlineLevel <= 0)
                    continue;

                // A paragraph becomes an article (Heading 2) if it is the first after a part, if
                // no article indent is known yet, or if its indent equals the first article's
                // indent. Depth resets to 0, and bNewList guarantees the next deeper paragraph
                // gets depth 1.
                if (bNewPart
                    || fSecondLevelIndentSize == -1
                    || p.LeftIndent == fSecondLevelIndentSize)
                {
                    bNewList = true;
                    // Stored so that the first nested paragraph's indent is compared against the
                    // article's indent.
                    fPreviousIndentValue = p.LeftIndent;
                    if (fSecondLevelIndentSize == -1)
                        fSecondLevelIndentSize = p.LeftIndent;
                    bNewPart = false;
                    p.set_Style(Common.WdStyleHeading2);
                    nDepth = 0;
                    continue;
                }

                // if the text starts with a star, it's formatted and so we should skip it
                if (p.Range.Text.StartsWith("*"))
                    continue;

                // recalculate the depth of the header
                if (bNewList)
                {
                    // The first nested paragraph after an article is always depth 1, whatever its
                    // indent.
                    bNewList = false;
                    ++nDepth;
                }
                else if (p.LeftIndent > fPreviousIndentValue)
                    ++nDepth;
                else if (p.LeftIndent < fPreviousIndentValue)
                    --nDepth;
                // Each paragraph is compared only with the one before it and moves at most one
                // step. With articles at 36pt, the sequence 54, 72, 72, 54 gives depths 1, 2, 2,
                // 1. A drop across two indent steps still lowers the depth by only one, and depths
                // outside 1–6 leave the style unchanged.
                fPreviousIndentValue = p.LeftIndent;

                // apply style
                ApplyHeadingStyle(p, nDepth);
            }

            // apply default numbering styles
            Renumber();

            // Apply Styles to paragraphs in the document after the section navigator is used to navigate to the document.
            ApplyStylesToParagraphs(false);
        }

        /// <summary>
        /// Handles documents whose numbered paragraphs carry one '.' per number, such as "1." or
        /// "A.". Depth comes from the number's pattern and indent. Each part, article and item is
        /// retyped without its typed number so that Renumber's list supplies numbering instead.
        /// </summary>
        private void UpdateDocumentThatUsesShortListNumbers()
        {
            // keeps track of the indent levels
            bool bBeforeFirstPart = true;                       // whether the first part header is still to be found
            bool bNewPart = false;                              // whether or not a part has just been found
            bool bNewList = false;                              // whether or not a list has just been found
            float fFirstHeaderIndent = 0;                       // left indent of 1st part header
            // Index 0 holds the current article's pattern and index n the first pattern met at
            // depth n, e.g. ["%1.", "%A.", "%1."]. A later paragraph's depth is recovered by
            // finding its pattern here. The list is cleared at every article.
            List<string> listFormat = new List<string>();        // list format
            int nCurrentDepth = 0;                              // current header depth

            foreach (Paragraph p in Document.Paragraphs)
            {
                // Assigned only in the branch that handles numbered paragraphs.
                string strListNumber;

                if (TextIsNewline(p.Range.Text))
                    continue;

                if (TextIsPartHeader(p.Range.Text))
                {
                    p.set_Style(Common.WdStyleHeading1);
                    string strPart = Common.RetrieveTranslatedString("Part");
                    // Removes as many leading characters as the translated part word has, then the
                    // "\r" and surrounding spaces. "PART 1 GENERAL\r" becomes "1 GENERAL".
                    string strPartText = p.Range.Text.Substring(strPart.Length).Replace("\r", "").Trim();
                    // Drops a single-character part number and its space, so "1 GENERAL" becomes
                    // "GENERAL". "10 GENERAL" is kept whole because its second character is '0',
                    // not a space.
                    if (strPartText.Length > 2 && strPartText[1] == ' ')
                        strPartText = strPartText.Substring(2);

                    // fix any improper dashes
                    if (strPartText.StartsWith("– "))
                        strPartText = strPartText.Substring(2);

                    // Selecting the paragraph range lets Selection.TypeText write the cleaned text
                    // over it. This also moves the user's selection through the document.
                    p.Range.Select();
                    _specDocument.Application.Selection.TypeText(strPartText);

                    // From here on bNewPart makes the next numbered paragraph the article header.
                    bBeforeFirstPart = false;
                    bNewPart = true;
                }
                else if (bBeforeFirstPart || (bNewPart && p.Range.Text.IndexOf('.') > OutlineLevelBodyText))
                {
                    // Skips text before any part, and a paragraph right after a part whose first
                    // '.' lies past character 10, i.e. body text rather than a number. bNewPart
                    // stays set, so the following numbered paragraph still becomes the article.
                    continue;
                }
                else
                {
                    // The token before the first space or tab, e.g. "A." from "A.\tProvide...".
                    // Text with neither character yields the whole text, including its "\r".
                    strListNumber = RetrieveListNumber(p.Range.Text);                     // retrieve list number
                    if (bNewPart)       // if its a new part, do the usual logic
                    {
                        // The first numbered paragraph of a part is its article. This resets
                        // depth, patterns and the reference indent that later paragraphs are
                        // measured against.
                        nCurrentDepth = 0;
                        bNewPart = false;
                        bNewList = true;
                        listFormat.Clear();
                        listFormat.Add(RetrieveListNumberFormat(strListNumber));
                        fFirstHeaderIndent = p.LeftIndent;
                        p.set_Style(Common.WdStyleHeading2);

                        string strText = p.Range.Text;
                        // Drops everything up to the first tab, or else the first space:
                        // "1.\tSUMMARY\r" and "1. SUMMARY\r" both become "SUMMARY". With neither,
                        // IndexOf gives -1 and Substring(0) keeps the whole text minus "\r".
                        int nTabIndex = strText.IndexOf('\t');
                        if (nTabIndex != -1)
                            strText = strText.Substring(nTabIndex + 1).Replace("\r", "");
                        else
                            strText = strText.Substring(strText.IndexOf(' ') + 1).Replace("\r", "");

                        // fix any improper dashes
                        if (strText.StartsWith("– "))
                            strText = strText.Substring(2);

                        p.Range.Select();
                        _specDocument.Application.Selection.TypeText(strText);
                        continue;
                    }

                    // The first item after an article goes to depth 1 and its pattern becomes
                    // listFormat[1], whatever its indent.
                    if (bNewList)       // first entry after the article header
                    {
                        ++nCurrentDepth;
                        bNewList = false;
                        listFormat.Add(RetrieveListNumberFormat(strListNumber));
                    }
                    else if (p.LeftIndent > fFirstHeaderIndent || (p.Range.Text.IndexOf('.') > OutlineLevelBodyText && p.LeftIndent == 0))   // if its more deeply nested, or its a body node
                    {
                        // One level deeper when indented past the reference indent, or when at
                        // indent 0 with its first '.' past character 10, i.e. body text.
                        ++nCurrentDepth;
                    }
                    else if (fFirstHeaderIndent != p.LeftIndent || !(p.LeftIndent > 0)) // otherwise find its list level
                    {
                        // check if it's actually in the proper level
                        string strNumberFormat = RetrieveListNumberFormat(strListNumber);
                        // Reached when the paragraph is not deeper and either its indent differs
                        // from the reference or is 0. A paragraph at the same positive indent
                        // skips this block and keeps the current depth.
                        bool bListLevelFound = false;
                        int n;
                        // The first matching index wins and becomes the depth. With ["%1.", "%A."]
                        // a paragraph "B." has pattern "%A." and lands at depth 1.
                        for (n = 0; n < listFormat.Count; ++n)
                            if (listFormat[n] == strNumberFormat)
                            {
                                nCurrentDepth = n;
                                bListLevelFound = true;
                                break;
                            }

                        // if we couldn't find it, then it is a unique list level
                        if (!bListLevelFound)
                        {
                            // A pattern not seen since the article is taken as one level deeper
                            // and recorded for later matches.
                            ++nCurrentDepth;
                            listFormat.Add(strNumberFormat);
                        }
                        else if (n == 0) // if its the first in level
                        {
                            // A match at index 0 means the paragraph has the article's own
                            // pattern, so it starts a new article. The reset is the same as for
                            // the first article of a part, but there is no dash clean-up here.
                            nCurrentDepth = 0;
                            bNewPart = false;
                            bNewList = true;
                            listFormat.Clear();
                            listFormat.Add(RetrieveListNumberFormat(strListNumber));
                            fFirstHeaderIndent = p.LeftIndent;
                            p.set_Style(Common.WdStyleHeading2);

                            string strText = p.Range.Text;
                            int nTabIndex = strText.IndexOf('\t');
                            if (nTabIndex != -1)
                                strText = strText.Substring(nTabIndex + 1).Replace("\r", "");
                            else
                                strText = strText.Substring(strText.IndexOf(' ') + 1).Replace("\r", "");

                            p.Range.Select();
                            _specDocument.Application.Selection.TypeText(strText);
                            continue;
                        }
                    }

                    // IndexOf returns -1 when there is no '.', which also passes this test, so
                    // only body-like paragraphs leave the reference indent unchanged. Body-like
                    // paragraphs are styled one level deeper and then dropped back by one. The
                    // next paragraph is therefore measured from the enclosing item's depth.
                    if (p.Range.Text.IndexOf('.') <= OutlineLevelBodyText)
                        fFirstHeaderIndent = p.LeftIndent;

                    // apply style
                    ApplyHeadingStyle(p, nCurrentDepth);

                    // if it's not a paragraph break, lower it one more(fix for body nodes)
                    if (p.Range.Text.IndexOf('.') > OutlineLevelBodyText && nCurrentDepth > 0)
                        --nCurrentDepth;

                    // chop off typewriter inserted text
                    string txtText = p.Range.Text;
                    // The text is read after the style has been set, and then cut at the first tab
                    // or space as for articles.
                    int nIndex = txtText.IndexOf('\t');
                    if (nIndex != -1)
                        txtText = txtText.Substring(nIndex + 1).Replace("\r", "");
                    else
                        txtText = txtText.Substring(txtText.IndexOf(' ') + 1).Replace("\r", "");

                    // fix any improper dashes
                    if (txtText.StartsWith("– "))
                        txtText = txtText.Substring(2);

                    // Retypes the cleaned item text over the whole paragraph via the selection.
                    p.Range.Select();
                    _specDocument.Application.Selection.TypeText(txtText);
                }
            }

            // apply default numbering styles
            Renumber();

            // Apply Styles to paragraphs in the document after the section navigator is used to navigate to the document.
            ApplyStylesToParagraphs(false);
        }

        /// <summary>
        /// Reduces a list-number token to a pattern. Dots are kept, and any run of digits,
        /// uppercase or lowercase letters becomes "%1", "%A" or "%a". All other characters are
        /// dropped. "1.01" gives "%1.%1", "A." gives "%A." and "iv." gives "%a.".
        /// </summary>
        private string RetrieveListNumberFormat(string strText)
        {
            StringBuilder strRet = new StringBuilder();
            foreach (char c in strText)
            {
                // Dots are kept verbatim so that patterns of different nesting differ: "1." gives
                // "%1." but "1.1." gives "%1.%1.".
                if (c == '.')
                {
                    strRet.Append(c);
                    continue;
                }

                if (c >= '0' && c <= '9')
                {
                    // A run collapses only when the builder already holds more than one character
                    // and ends with the same marker letter. For "1.01": '1' gives "%1", '.' gives
                    // "%1.", '0' gives "%1.%1" (the last char was '.'), and the final '1' is
                    // skipped.
                    if (strRet.Length > 1)
                    {
                        if (strRet[strRet.Length - 1] != '1')
                            strRet.Append("%1");
                    }
                    else
                        strRet.Append("%1");
                }
                else if (c >= 'A' && c <= 'Z')
                {
                    // Same collapse rule for uppercase runs: "AB." gives "%A" and then "%A.".
                    if (strRet.Length > 1)
                    {
                        if (strRet[strRet.Length - 1] != 'A')
                            strRet.Append("%A");
                    }
                    else
                        strRet.Append("%A");
                }
                else if (c >= 'a' && c <= 'z')
                {
                    // Same collapse rule for lowercase runs. Roman numerals such as "ii" or "iv"
                    // land here as "%a".
                    if (strRet.Length > 1)
                    {
                        if (strRet[strRet.Length - 1] != 'a')
                            strRet.Append("%a");
                    }
                    else
                        strRet.Append("%a");
                }
            }

            // Returns an empty string for an empty token or one with no digits, letters or dots.
            return strRet.ToString();
        }

        /// <summary>
        /// Handles documents whose numbers carry several dots, such as "1.1" and "1.1.2". Depth
        /// follows the number of dot-separated pieces compared with the article's count and the
        /// previous item's count. Parts, articles and items are retyped without their numbers.
        /// </summary>
        private void UpdateDocumentThatUsesLongListNumbers()
        {
            // keeps track of the indent levels
            bool bBeforeFirstPart = true;                       // whether the first part header is still to be found
            bool bNewPart = false;                              // whether or not a part has just been found
            int nCurrentDecimalCount = 0;                       // how many decimals are present in the current format
            int nCurrentDepth = 0;                              // current header depth

            // Paragraphs whose piece count equals this value are treated as further articles.
            int nOriginalDecimalCount = 0;                      // how many decimals are present in the first format

            foreach (Paragraph p in Document.Paragraphs)
            {
                // if it's a blank paragraph, just continue
                if (TextIsNewline(p.Range.Text))
                    continue;

                // if the paragraph starts with "PART ", then reset everything and skip it
                if (TextIsPartHeader(p.Range.Text))
                {
                    // Sets Heading 1 and retypes the part title. bNewPart becomes true and depth 0
                    // through the out parameters.
                    ApplyPartStyle(p, out bNewPart, out nCurrentDepth);
                    bBeforeFirstPart = false;
                    continue;
                }

                // skip everything before the first part
                if (bBeforeFirstPart)
                    continue;

                // if the paragraph starts with a single digit number, then handle it sensibly
                if (p.Range.Text.Length > 2 && p.Range.Text[1] == '.' && bNewPart)
                {
                    // The first paragraph after a part whose second character is '.' (a
                    // single-digit lead such as "1.1 SUMMARY") becomes the article and fixes the
                    // piece count.
                    ApplyArticleHeaderStyle(p, out nOriginalDecimalCount, out nCurrentDecimalCount, out bNewPart, out nCurrentDepth);
                    continue;
                }

                // precook needed information
                bool bBodyNode = p.Range.Text.IndexOf('.') >= OutlineLevelBodyText;
                // Counts pieces, i.e. dots plus one, in the number token: "1.1.2\tText" gives 3,
                // and "1.1.2." with a trailing dot gives 4. The body-node test above uses >= 10,
                // while the other methods use > 10.
                int nDecimalCount = (RetrieveListNumber(p.Range.Text).Split('.')).Length;

                // if it's an article header
                if (nOriginalDecimalCount == nDecimalCount)
                {
                    // An equal piece count means another article. Depth and counts are reset from
                    // this paragraph.
                    ApplyArticleHeaderStyle(p, out nOriginalDecimalCount, out nCurrentDecimalCount, out bNewPart, out nCurrentDepth);
                    continue;
                }

                if (bBodyNode)
                    ++nCurrentDepth;
                else if (nDecimalCount > nCurrentDecimalCount)
                    ++nCurrentDepth;
                else if (nDecimalCount < nCurrentDecimalCount)
                    --nCurrentDepth;
                else if (nDecimalCount != nCurrentDecimalCount)
                    ++nCurrentDepth;

                // Body nodes do not change the count that the next numbered item is compared with.
                if (bBodyNode == false)
                    nCurrentDecimalCount = nDecimalCount;

                // apply default styles
                ApplyHeadingStyle(p, nCurrentDepth);

                // chop off typewriter inserted text
                string txtText = p.Range.Text;
                // Cuts up to the first tab, or else the first space: "1.1.2\tText\r" becomes
                // "Text".
                int nIndex = txtText.IndexOf('\t');
                if (nIndex != -1)
                    txtText = txtText.Substring(nIndex + 1).Replace("\r", "");
                else
                    txtText = txtText.Substring(txtText.IndexOf(' ') + 1).Replace("\r", "");

                // Retypes the item text over the whole paragraph through the selection.
                p.Range.Select();
                _specDocument.Application.Selection.TypeText(txtText);
            }

            // apply default numbering styles
            Renumber();

            // Apply Styles to paragraphs in the document after the section navigator is used to navigate to the document.
            ApplyStylesToParagraphs(false);
        }

        /// <summary>
        /// A Word paragraph with no text reads as just its paragraph mark "\r". The
        /// case-insensitive culture compare has no effect on that one character.
        /// </summary>
        private bool TextIsNewline(string str)
        {
            return str.Equals("\r", System.StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Matches by prefix, ignoring case, against the translated word for "Part", so "PART 2
        /// PRODUCTS" and "Part 2" both match.
        /// </summary>
        private bool TextIsPartHeader(string str)
        {
            return str.StartsWith(Common.RetrieveTranslatedString("Part"), System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same title cleaning as the part branch of the short-number pass, without the dash
        /// removal. The out parameters tell the caller a new part has begun and reset its depth to
        /// 0.
        /// </summary>
        private void ApplyPartStyle(Paragraph p, out bool bNewPart, out int nDepth)
        {
            p.set_Style(Common.WdStyleHeading1);
            string strPart = Common.RetrieveTranslatedString("Part");
            // "PART 1 GENERAL\r" loses the part word, "\r" and surrounding spaces, leaving "1
            // GENERAL". The next check then drops "1 ".
            string strPartText = p.Range.Text.Substring(strPart.Length).Replace("\r", "").Trim();
            if (strPartText.Length > 2 && strPartText[1] == ' ')
                strPartText = strPartText.Substring(2);

            p.Range.Select();
            _specDocument.Application.Selection.TypeText(strPartText);

            bNewPart = true;
            nDepth = 0;
        }

        /// <summary>
        /// Styles an article, takes its piece count as both the article reference and the current
        /// item count, and retypes the title without its number.
        /// </summary>
        private void ApplyArticleHeaderStyle(Paragraph p, out int nOriginalDecimalCount, out int nCurrentDecimalCount, out bool bNewPart, out int nDepth)
        {
            p.set_Style(Common.WdStyleHeading2);

            // chop off typewriter inserted text
            string strText = p.Range.Text;
            int nIndex = strText.IndexOf('\t');
            if (nIndex != -1)
                strText = strText.Substring(nIndex + 1).Replace("\r", "");
            else
                strText = strText.Substring(strText.IndexOf(' ') + 1).Replace("\r", "");

            // Must read p.Range.Text before TypeText below replaces the paragraph's text;
            // otherwise the count would come from the title, not the number. "1.1\tSUMMARY" gives
            // 2.
            nOriginalDecimalCount = nCurrentDecimalCount = RetrieveListNumber(p.Range.Text).Split('.').Length;
            bNewPart = false;
            nDepth = 0;

            p.Range.Select();
            _specDocument.Application.Selection.TypeText(strText);
        }

        /// <summary>
        /// True when the first character is an ASCII digit 0–9. strText must be non-empty, since
        /// indexing [0] on an empty string throws IndexOutOfRangeException.
        /// </summary>
        private bool ParagraphStartsWithNumber(string strText)
        {
            return (strText[0] == '0' || strText[0] == '1' || strText[0] == '2' || strText[0] == '3' ||
                            strText[0] == '4' || strText[0] == '5' || strText[0] == '6' || strText[0] == '7' ||
                            strText[0] == '8' || strText[0] == '9');
        }

        /// <summary>
        /// Scans up to the first space and returns false as soon as a second '.' appears. "1.2 Foo"
        /// gives true and "1.2.3 Foo" gives false. A string with no space and at most one dot also
        /// gives true.
        /// </summary>
        private bool ListLevelIsOnlyOneDeep(string strText)
        {
            bool bDecimalFound = false;
            foreach (char c in strText)
            {
                // it is if it's a space
                if (c == ' ')
                    return true;

                if (c == '.')
                {
                    // if it is a decimal
                    if (bDecimalFound)
                        return false;

                    bDecimalFound = true;
                }
            }

            // default to yes
            return true;
        }

        /// <summary>
        /// Uses the same walk as the two probes: skip blanks and text before the first part, stop
        /// with false at a second part header, and treat the first numbered paragraph as the
        /// article. The answer comes from the second numbered paragraph: true only if it is
        /// indented.
        /// </summary>
        private bool DocumentHasFormatting()
        {
            bool bBeforeFirstPart = true;                       // are we still before the first part?
            bool bFirstHeaderFound = false;                     // have we hit the first header yet?

            foreach (Paragraph p in Document.Paragraphs)
            {
                if (TextIsNewline(p.Range.Text))
                    continue;

                if (TextIsPartHeader(p.Range.Text))
                {
                    if (!bBeforeFirstPart)
                        return false;

                    bBeforeFirstPart = false;
                    
                    // done with this paragraph
                    continue;
                }

                if (bBeforeFirstPart)
                    continue;

                // A number token with no '.', or whose first '.' sits past character 10, is not
                // counted as a header.
                int nDecimalInNumber = RetrieveListNumber(p.Range.Text).IndexOf('.');
                if (nDecimalInNumber == -1 || nDecimalInNumber > OutlineLevelBodyText)
                    continue;

                // if the first header has not been found yet
                if (bFirstHeaderFound == false)
                {
                    // we've found the first one now
                    bFirstHeaderFound = true;
                }
                else // if it has, then see if the format is set up properly
                {
                    // if this paragraph has a left indent of 0, it's bad (since it should have decimals and therefore be indented)
                    return p.LeftIndent > 0;
                }
            }

            // hasn't been formatted
            return false;
        }

        /// <summary>
        /// True when the second numbered paragraph after the first part has more than one '.' in
        /// its number token, e.g. "1.1.1". False at a second part header or if no second numbered
        /// paragraph exists.
        /// </summary>
        private bool DocumentHasNoFormattingAndUsesLongListNumbers()
        {
            bool bBeforeFirstPart = true;                       // are we still before the first part?
            bool bFirstHeaderFound = false;                     // have we hit the first *header* yet?

            foreach (Paragraph p in Document.Paragraphs)
            {
                if (TextIsNewline(p.Range.Text))
                    continue;

                if (TextIsPartHeader(p.Range.Text))
                {
                    // A second part header before two numbered paragraphs ends the probe with
                    // false.
                    if (!bBeforeFirstPart)
                        return false;

                    bBeforeFirstPart = false;
                    // done with this paragraph
                    continue;
                }

                if (bBeforeFirstPart)
                    continue;

                string strText = RetrieveListNumber(p.Range.Text);
                int nDecimalInNumber = strText.IndexOf('.');
                // Only tokens with a '.' within the first 11 characters count as numbered, so body
                // sentences that happen to contain a dot later are ignored.
                if (nDecimalInNumber == -1 || nDecimalInNumber > OutlineLevelBodyText)
                    continue;

                // if the first header has not been found yet
                if (bFirstHeaderFound == false)
                {
                    // first header found
                    bFirstHeaderFound = true;
                }
                else // if it has, then see if the format is set up properly
                {
                    // IndexOf differs from LastIndexOf only when the token holds at least two
                    // dots: "1.1.1" gives true, "A." gives false.
                    return !(strText.IndexOf('.') == strText.LastIndexOf('.'));
                }
            }

            // hasn't been formatted
            return false;
        }

        /// <summary>
        /// Mirror of the long-number probe with the same walk; the answer is negated at the second
        /// numbered paragraph.
        /// </summary>
        private bool DocumentHasNoFormattingAndUsesShortListNumbers()
        {
            bool bBeforeFirstPart = true;                       // are we still before the first part?
            bool bFirstHeaderFound = false;                     // have we hit the first *header* yet?

            foreach (Paragraph p in Document.Paragraphs)
            {
                if (TextIsNewline(p.Range.Text))
                    continue;

                if (TextIsPartHeader(p.Range.Text))
                {
                    if (!bBeforeFirstPart)
                        return false;

                    bBeforeFirstPart = false;
                    // done with this paragraph
                    continue;
                }

                if (bBeforeFirstPart)
                    continue;

                string strText = RetrieveListNumber(p.Range.Text);
                int nDecimalInNumber = strText.IndexOf('.');
                if (nDecimalInNumber == -1 || nDecimalInNumber > OutlineLevelBodyText)
                    continue;

                // if the first header has not been found yet
                if (bFirstHeaderFound == false)
                {
                    // first header found
                    bFirstHeaderFound = true;
                }
                else // if it has, then see if the format is set up properly
                {
                    // The token is known to contain a '.', so equality means exactly one: "A." or
                    // "1." gives true, "1.1.1" gives false.
                    return strText.IndexOf('.') == strText.LastIndexOf('.');
                }
            }

            // hasn't been formatted
            return false;
        }

        private void ApplyStyles()
        {
        }

        /// <summary>
        /// Apply each paragraph's style to it again, clearing the formatting typed over it.
        /// </summary>
        /// <param name="bHeadingsOnly">Whether only the paragraphs in heading styles are done.</param>
        private void ApplyStylesToParagraphs(bool bHeadingsOnly)
        {
            foreach (Paragraph p in Document.Paragraphs)
            {
                // Body-text paragraphs are skipped only when bHeadingsOnly is true. The passes in
                // this class pass false, so every paragraph is redone.
                if (bHeadingsOnly && p.OutlineLevel == WdOutlineLevel.wdOutlineLevelBodyText)
                    continue;

                // Direct character formatting is cleared first; reapplying the paragraph's own
                // style then restores the style's font. For headings linked by Renumber, that also
                // restores their list numbering.
                p.Range.Font.Reset();
                p.set_Style(p.get_Style());
            }
        }

        /// <summary>
        /// Depth 1–6 maps to Heading 3–8. Depth 0, negative values and depths above 6 leave the
        /// paragraph's style as it was, so an article keeps the Heading 2 set by the caller.
        /// </summary>
        private void ApplyHeadingStyle(Paragraph p, int nDepth)
        {
            switch (nDepth)
            {
                case 1: p.set_Style(Common.WdStyleHeading3); break;
                case 2: p.set_Style(Common.WdStyleHeading4); break;
                case 3: p.set_Style(Common.WdStyleHeading5); break;
                case 4: p.set_Style(Common.WdStyleHeading6); break;
                case 5: p.set_Style(Common.WdStyleHeading7); break;
                case 6: p.set_Style(Common.WdStyleHeading8); break;
            }
        }

        /// <summary>
        /// Returns the characters before the first space or tab. "1.01\tSUMMARY\r" gives "1.01". A
        /// leading space gives "", and text with neither gives the whole string including "\r".
        /// </summary>
        private string RetrieveListNumber(string str)
        {
            StringBuilder sbRet = new StringBuilder();
            foreach (char c in str)
            {
                if (c == ' ' || c == '\t')
                    break;

                sbRet.Append(c);
            }

            return sbRet.ToString();
        }

        /// <summary>
        /// Chooses the Word number style for the last level of a settings pattern. A trailing '.'
        /// is removed and only the part after the last remaining '.' is examined. "%1.%a." becomes
        /// "%a", which means lowercase letters.
        /// </summary>
        private WdListNumberStyle RetrieveListNumberStyle(string strFormat)
        {
            // detect a lingering trailing period
            if (strFormat.EndsWith("."))
                strFormat = strFormat.Substring(0, strFormat.Length - 1);
            
            // chop off everything up until the last decimal
            int nDecimalIndex = strFormat.LastIndexOf('.');
            // With no '.' left, the whole pattern is examined: "%A" stays "%A".
            if (nDecimalIndex != -1)
                strFormat = strFormat.Substring(nDecimalIndex + 1);

            // determine number style based on first character
            if (strFormat.StartsWith("%0"))
                return WdListNumberStyle.wdListNumberStyleLegalLZ;
            // Digits 1–9 after '%' mean Arabic numerals, and "%0" (checked first) means
            // leading-zero legal style.
            if (strFormat.StartsWith("%1") || strFormat.StartsWith("%2") || strFormat.StartsWith("%3") || strFormat.StartsWith("%4") || strFormat.StartsWith("%5") || strFormat.StartsWith("%6") || strFormat.StartsWith("%7") || strFormat.StartsWith("%8") || strFormat.StartsWith("%9"))
                return WdListNumberStyle.wdListNumberStyleArabic;
            // Letters a–h and A–H are tested before the roman checks, so "%i" and "%v" fall
            // through to the lowercase roman case below.
            if (strFormat.EndsWith("%a") || strFormat.EndsWith("%b") || strFormat.EndsWith("%c") || strFormat.EndsWith("%d") || strFormat.EndsWith("%e") || strFormat.EndsWith("%f") || strFormat.EndsWith("%g") || strFormat.EndsWith("%h"))
                return WdListNumberStyle.wdListNumberStyleLowercaseLetter;
            if (strFormat.EndsWith("%A") || strFormat.EndsWith("%B") || strFormat.EndsWith("%C") || strFormat.EndsWith("%D") || strFormat.EndsWith("%E") || strFormat.EndsWith("%F") || strFormat.EndsWith("%G") || strFormat.EndsWith("%H"))
                return WdListNumberStyle.wdListNumberStyleUppercaseLetter;
            if (strFormat.StartsWith("%i") || strFormat.StartsWith("%v"))
                return WdListNumberStyle.wdListNumberStyleLowercaseRoman;
            // Any pattern matching none of the checks, including an empty one, falls back to
            // Arabic numerals.
            if (strFormat.StartsWith("%I") || strFormat.StartsWith("%V"))
                return WdListNumberStyle.wdListNumberStyleUppercaseRoman;
            
            // backup case
            return WdListNumberStyle.wdListNumberStyleArabic;
        }

        /// <summary>
        /// Turns a settings pattern into a Word NumberFormat whose placeholders refer to list
        /// levels. Consecutive level numbers end at nLevel, and the character after each '%' is
        /// replaced, since the letter or digit style is set separately through NumberStyle.
        /// </summary>
        private string RetrieveNumberFormatString(string strFormat, int nLevel)
        {
            StringBuilder sbFormat = new StringBuilder();

            bool bNextCharIsNumber = false;
            // Split('%').Length - 1 is the placeholder count, so numbering starts nLevel minus
            // (count - 1) and ends at nLevel. "%1.%A.%a." at level 3 splits into 4 pieces, starts
            // at 1 and yields "%1.%2.%3.". "%A." at level 2 yields "%2.".
            int nStartValue = nLevel - (strFormat.Split('%').Length - 2);
            foreach (char c in strFormat)
            {
                if (c == '%')
                {
                    sbFormat.Append(c);
                    bNextCharIsNumber = true;
                }
                else if (bNextCharIsNumber)
                {
                    // A '0' after '%' is dropped and the flag stays set, so the next character is
                    // replaced instead: "%01." at level 1 becomes "%1.".
                    if (c != '0')
                    {
                        sbFormat.Append(nStartValue++);
                        bNextCharIsNumber = false;
                    }
                }
                else
                    sbFormat.Append(c);
            }

            return sbFormat.ToString();
        }

        /// <summary>
        /// Builds the document's outline numbering. It finds the first Heading-1-level paragraph,
        /// requires all nine heading styles, rewrites the levels of the first outline gallery
        /// template from user settings, and applies that template at the selection. It returns
        /// early, without changing anything, if any heading style or the template is missing.
        /// </summary>
        public void Renumber()
        {
            Style h1 = null, h2 = null, h3 = null, h4 = null, h5 = null, h6 = null, h7 = null, h8 = null, h9 = null;

            // move the "selector" to the beginning of the document
            Common.HomeKey(_specDocument);
            // Resets the selection state before the search below moves it.
            Common.ClearFormatting(_specDocument);

            // The list template is applied at the selection, so the cursor is collapsed to the
            // start of the first outline-level-1 paragraph. If there is none, the selection stays
            // where the two calls above left it.
            foreach (Paragraph p in Document.Paragraphs)
            {
                if (p.OutlineLevel == WdOutlineLevel.wdOutlineLevel1)
                {
                    p.Range.Select();
                    _specDocument.Application.Selection.Collapse(ref Common.WdCollapseStart);
                    break;
                }
            }

            // Styles are matched by exact local name, so all nine must be named "Heading 1"
            // through "Heading 9" in this document for Renumber to continue.
            foreach (Style s in Document.Styles)
            {
                if (s.NameLocal == "Heading 1")
                    h1 = s;
                else if (s.NameLocal == "Heading 2")
                    h2 = s;
                else if (s.NameLocal == "Heading 3")
                    h3 = s;
                else if (s.NameLocal == "Heading 4")
                    h4 = s;
                else if (s.NameLocal == "Heading 5")
                    h5 = s;
                else if (s.NameLocal == "Heading 6")
                    h6 = s;
                else if (s.NameLocal == "Heading 7")
                    h7 = s;
                else if (s.NameLocal == "Heading 8")
                    h8 = s;
                else if (s.NameLocal == "Heading 9")
                    h9 = s;
            }

            if (h1 == null || h2 == null || h3 == null || h4 == null || h5 == null || h6 == null || h7 == null || h8 == null || h9 == null)
                return;

            // Only the first template of the outline-numbered gallery is used, and it is edited in
            // place rather than copied.
            System.Collections.IEnumerator iter = _specDocument.Application.ListGalleries[WdListGalleryType.wdOutlineNumberGallery].ListTemplates.GetEnumerator();
            if (!iter.MoveNext())
                return;
            ListTemplate template = iter.Current as ListTemplate;

            if (template == null)
                return;

            // Levels are visited in order and numbered from 1. Word templates have nine levels,
            // and any level beyond 9 would hit no case. A level that is not a ListLevel stops the
            // method before the template is applied.
            System.Collections.IEnumerator lIter = template.ListLevels.GetEnumerator();
            int nLevel = 1;
            while (lIter.MoveNext())
            {
                ListLevel level = lIter.Current as ListLevel;

                if (level == null)
                    return;

                switch (nLevel++)
                {
                    case 1:
                        // wdListLevelAlignRight , wdListLevelAlignLeft, wdListLevelAlignCenter
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;

                        // font information
                        level.Font.Name = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingOneFontName;
                        // Level 1 takes its font, size and emphasis from the Heading One settings.
                        // The bool settings become Word's 1/0 flags.
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingOneSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingOneIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingOneIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingOneIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingOneIsStruckout ? 1 : 0;

                        // this has been identified as important for the numbering scheme to work properly, do not remove!
                        level.LinkedStyle = h1.NameLocal;

                        // The level-1 pattern is converted with nLevel 1, so its placeholder
                        // refers to level 1 only.
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderOneListFormat, 1);

                        // set numberposition
                        level.NumberPosition = 0.0f;

                        // number style = 0 is arabic, 1 is uppercase roman
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderOneListFormat);

                        // this will force the right reset for the numbering scheme
                        level.ResetOnHigher = 0;

                        // start the level off at 1
                        level.StartAt = 1;

                        // InchesToPoints converts inches to Word's points (72 per inch), so 1.0
                        // gives 72. Number and text positions here and below are in points.
                        level.TabPosition = _specDocument.Application.InchesToPoints(1.0f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(1.0f);

                        // follow with a tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    // Level 2 takes its font name from the Heading 2 style itself, while its size
                    // and emphasis come from the Heading Two settings.
                    case 2:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        level.Font.Name = h2.Font.Name;
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingTwoSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingTwoIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingTwoIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingTwoIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingTwoIsStruckout ? 1 : 0;

                        // this has been identified as important for the numbering scheme to work properly, do not remove!
                        level.LinkedStyle = h2.NameLocal;

                        // set numberstyle
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderTwoListFormat);
                        // The NumberStyle is set before the NumberFormat at this level, the
                        // reverse of the order used for level 1.
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderTwoListFormat, 2);

                        // set numberposition
                        level.NumberPosition = 0.0f;

                        // level on first header reset
                        level.ResetOnHigher = 1;

                        // start level off at 1
                        level.StartAt = 1;

                        // Levels 1 and 2 put the number at the margin and the text at 1 inch.
                        level.TabPosition = _specDocument.Application.InchesToPoints(1.0f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(1.0f);

                        // follow with a tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    case 3:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        level.Font.Name = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingThreeFontName;
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingThreeSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingThreeIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingThreeIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingThreeIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingThreeIsStruckout ? 1 : 0;
                        level.LinkedStyle = h3.NameLocal;
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderThreeListFormat, 3);
                        // From level 3 on, level n puts its number at (n - 2) × 0.5 inch and its
                        // text and tab at (n - 1) × 0.5 inch. Level 3 uses 0.5 and 1.0, and level
                        // 9 uses 3.5 and 4.0.
                        level.NumberPosition = Document.Application.InchesToPoints(0.5f);
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderThreeListFormat);
                        // Each level n restarts at 1 after level n - 1 appears: level 3 restarts
                        // under each new Heading 2 item, while level 1 uses 0 and never restarts.
                        level.ResetOnHigher = 2;
                        level.StartAt = 1;
                        level.TabPosition = _specDocument.Application.InchesToPoints(1.0f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(1.0f);
                        // follow with a space/tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    case 4:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        level.Font.Name = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFourFontName;
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFourSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFourIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFourIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFourIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFourIsStruckout ? 1 : 0;
                        level.LinkedStyle = h4.NameLocal;
                        // Heading Four settings feed level 4, linked to Heading 4, which
                        // ApplyHeadingStyle gives to depth 2.
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderFourListFormat, 4);
                        level.NumberPosition = Document.Application.InchesToPoints(1.0f);
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderFourListFormat);
                        level.ResetOnHigher = 3;
                        level.StartAt = 1;
                        level.TabPosition = _specDocument.Application.InchesToPoints(1.5f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(1.5f);
                        // follow with a space/tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    case 5:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        level.Font.Name = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFiveFontName;
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFiveSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFiveIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFiveIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFiveIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingFiveIsStruckout ? 1 : 0;
                        level.LinkedStyle = h5.NameLocal;
                        // Level 5 takes the Heading Five settings and is linked to Heading 5.
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderFiveListFormat, 5);
                        level.NumberPosition = Document.Application.InchesToPoints(1.5f);
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderFiveListFormat);
                        level.ResetOnHigher = 4;
                        level.StartAt = 1;
                        level.TabPosition = _specDocument.Application.InchesToPoints(2.0f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(2.0f);
                        // follow with a space/tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    case 6:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        level.Font.Name = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSixFontName;
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSixSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSixIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSixIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSixIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSixIsStruckout ? 1 : 0;
                        level.LinkedStyle = h6.NameLocal;
                        // Level 6 takes the Heading Six settings and is linked to Heading 6.
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderSixListFormat, 6);
                        level.NumberPosition = Document.Application.InchesToPoints(2.0f);
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderSixListFormat);
                        level.ResetOnHigher = 5;
                        level.StartAt = 1;
                        level.TabPosition = _specDocument.Application.InchesToPoints(2.5f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(2.5f);
                        // follow with a space/tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    case 7:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        level.Font.Name = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSevenFontName;
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSevenSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSevenIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSevenIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSevenIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingSevenIsStruckout ? 1 : 0;
                        level.LinkedStyle = h7.NameLocal;
                        // Level 7 takes the Heading Seven settings and is linked to Heading 7.
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderSevenListFormat, 7);
                        level.NumberPosition = Document.Application.InchesToPoints(2.5f);
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderSevenListFormat);
                        level.ResetOnHigher = 6;
                        level.StartAt = 1;
                        level.TabPosition = _specDocument.Application.InchesToPoints(3.0f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(3.0f);
                        // follow with a space/tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    case 8:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        level.Font.Name = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingEightFontName;
                        level.Font.Size = (float)Ixmevik.Settings.UserSettings.CurrentSettings.HeadingEightSize;
                        level.Font.Bold = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingEightIsBold ? 1 : 0;
                        level.Font.Italic = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingEightIsItalic ? 1 : 0;
                        level.Font.Underline = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingEightIsUnderlined ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                        level.Font.StrikeThrough = Ixmevik.Settings.UserSettings.CurrentSettings.HeadingEightIsStruckout ? 1 : 0;
                        level.LinkedStyle = h8.NameLocal;
                        // Level 8 takes the Heading Eight settings and is linked to Heading 8, the
                        // deepest style ApplyHeadingStyle uses.
                        level.NumberFormat = RetrieveNumberFormatString(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderEightListFormat, 8);
                        level.NumberPosition = Document.Application.InchesToPoints(3.0f);
                        level.NumberStyle = RetrieveListNumberStyle(Ixmevik.Settings.UserSettings.CurrentSettings.HeaderEightListFormat);
                        level.ResetOnHigher = 7;
                        level.StartAt = 1;
                        level.TabPosition = _specDocument.Application.InchesToPoints(3.5f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(3.5f);
                        // follow with a space/tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                    case 9:
                        level.Alignment = WdListLevelAlignment.wdListLevelAlignLeft;
                        // Level 9 has no settings of its own: its font name and size come from the
                        // Heading 9 style. Bold, italic, underline and strike-through are left as
                        // the template had them.
                        level.Font.Name = h9.Font.Name;
                        level.Font.Size = h9.Font.Size;
                        level.LinkedStyle = h9.NameLocal;
                        // A fixed format showing only level 9's own number followed by a dot.
                        level.NumberFormat = "%9.";
                        level.NumberPosition = Document.Application.InchesToPoints(3.5f);
                        level.NumberStyle = WdListNumberStyle.wdListNumberStyleArabic;
                        level.ResetOnHigher = 8;
                        level.StartAt = 1;
                        level.TabPosition = _specDocument.Application.InchesToPoints(4.0f);
                        level.TextPosition = _specDocument.Application.InchesToPoints(4.0f);
                        // follow with a space/tab character after the number
                        level.TrailingCharacter = WdTrailingCharacter.wdTrailingTab;
                        break;
                }
            }

            // Renames the edited gallery template before the next statement applies it to the
            // whole list at the collapsed selection. The arguments are passed by ref because the
            // interop signature requires it.
            template.Name = "DIGI";
            // apply the style
            _specDocument.Application.Selection.Range.ListFormat.ApplyListTemplate(template, ref Common.TrueObject, ref Common.WdListApplyToWholeList, ref Common.TypeMissing);

            // mark as unsaved
            Document.Saved = false;
        }
    }
}
