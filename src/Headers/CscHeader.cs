/*
 * Builds a two-column Word page header from up to eight left-side project lines and up to six
 * right-side section lines, each paired with a font number. UpdateLeftSideHeader and
 * UpdateRightSideHeader split their input strings with Common.SplitString into top and bottom
 * parts. They pack the non-empty parts into consecutive line slots and keep the text and font
 * numbers in fields. The left call records _nLeftSideCount, which the right call reads for
 * padding, so the left side should be updated first. CreateHeader then types the lines through
 * Word's selection: a simplex layout in the current page header and, for duplex printing of more
 * than one page, a mirrored layout in the next header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixmevik.Settings;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
#pragma warning disable 1591

namespace Ixmevik.Headers
{
    /// <summary>
    /// One instance carries header state across calls: the Update methods fill the line and font
    /// fields, and CreateHeader later reads them to write the header.
    /// </summary>
    internal sealed class CscHeader
    {
        #region private fields
        private readonly SpecDocument _specDocument;
        /// <summary>
        /// Set from headerFooter.ShowPages at the start of CreateHeader and passed to every
        /// page-number field this class creates.
        /// </summary>
        private bool _bShowPages;
        /// <summary>
        /// Left font numbers start at -1 and stay -1 for any slot the last UpdateLeftSideHeader did
        /// not fill; they are passed unchanged to RetrieveFontLeftSide. Filled slots hold 1 to 4,
        /// the index of the project string the line came from.
        /// </summary>
        private int _nProjectFontNumberLineOne = -1;
        private int _nProjectFontNumberLineTwo = -1;
        private int _nProjectFontNumberLineThree = -1;
        private int _nProjectFontNumberLineFour = -1;
        private int _nProjectFontNumberLineFive = -1;
        private int _nProjectFontNumberLineSix = -1;
        private int _nProjectFontNumberLineSeven = -1;
        private int _nProjectFontNumberLineEight = -1;
        /// <summary>
        /// Right font numbers are 1 for section-number lines, 2 for section-name lines and 3 for
        /// page lines or padding, as set in UpdateRightSideHeader.
        /// </summary>
        private int _nFontNumberRightLineOne = -1;
        private int _nFontNumberRightLineTwo = -1;
        private int _nFontNumberRightLineThree = -1;
        private int _nFontNumberRightLineFour = -1;
        private int _nFontNumberRightLineFive = -1;
        private int _nFontNumberRightLineSix = -1;
        /// <summary>
        /// Empty text means a slot writes nothing, and a line whose left and right text are both
        /// empty gets no paragraph break.
        /// </summary>
        private string _strLineOneLeft = string.Empty;
        private string _strLineTwoLeft = string.Empty;
        private string _strLineThreeLeft = string.Empty;
        private string _strLineFourLeft = string.Empty;
        private string _strLineFiveLeft = string.Empty;
        private string _strLineSixLeft = string.Empty;
        private string _strLineSevenLeft = string.Empty;
        private string _strLineEightLeft = string.Empty;
        private string _strLineOneRight = string.Empty;
        private string _strLineTwoRight = string.Empty;
        private string _strLineThreeRight = string.Empty;
        private string _strLineFourRight = string.Empty;
        private string _strLineFiveRight = string.Empty;
        private string _strLineSixRight = string.Empty;
        /// <summary>
        /// Evaluated on every use, so each call sees wherever Word's insertion point has moved
        /// after the previous typing.
        /// </summary>
        private Selection CurrentSelection => _specDocument.Application.Selection;
        /// <summary>
        /// Passed to every Common.SplitString call to decide how each input string is divided into
        /// top and bottom parts.
        /// </summary>
        private readonly int _nSplitCount;
        /// <summary>
        /// Number of left lines from the last UpdateLeftSideHeader; it stays zero until that method
        /// runs.
        /// </summary>
        private int _nLeftSideCount;
        #endregion

        #region properties
        public string LineOneLeft => _strLineOneLeft;
        public string LineTwoLeft => _strLineTwoLeft;
        public string LineThreeLeft => _strLineThreeLeft;
        public string LineFourLeft => _strLineFourLeft;
        public string LineFiveLeft => _strLineFiveLeft;
        public string LineSixLeft => _strLineSixLeft;
        public string LineSevenLeft => _strLineSevenLeft;
        public string LineEightLeft => _strLineEightLeft;

        /// <summary>
        /// Only the first four right lines are exposed here, although six are stored and written.
        /// </summary>
        public string LineOneRight => _strLineOneRight;
        public string LineTwoRight => _strLineTwoRight;
        public string LineThreeRight => _strLineThreeRight;
        public string LineFourRight => _strLineFourRight;

        public int ProjectFontNumberLineOne => _nProjectFontNumberLineOne;
        public int ProjectFontNumberLineTwo => _nProjectFontNumberLineTwo;
        public int ProjectFontNumberLineThree => _nProjectFontNumberLineThree;
        public int ProjectFontNumberLineFour => _nProjectFontNumberLineFour;
        public int ProjectFontNumberLineFive => _nProjectFontNumberLineFive;
        public int ProjectFontNumberLineSix => _nProjectFontNumberLineSix;
        public int ProjectFontNumberLineSeven => _nProjectFontNumberLineSeven;
        public int ProjectFontNumberLineEight => _nProjectFontNumberLineEight;
        #endregion

        #region public methods

        public CscHeader(SpecDocument specDocument, int nSplitCount)
        {
            _nSplitCount = nSplitCount;
            _specDocument = specDocument;
        }

        /// <summary>
        /// The simplex header is written first. The document is then repaginated so the page-count
        /// property read next is current. Example: with PrintDuplex on and a one-page document,
        /// only the simplex header is written.
        /// </summary>
        public void CreateHeader(HeaderFooter headerFooter)
        {
            _bShowPages = headerFooter.ShowPages;
            CreateHeaderCscFormatSimplex(headerFooter);
            _specDocument.Application.ActiveDocument.Repaginate();
            var builtInProperties = _specDocument.Application.ActiveDocument.BuiltInDocumentProperties as Microsoft.Office.Core.DocumentProperties;
            if (headerFooter.PrintDuplex && (Convert.ToInt32(builtInProperties[WdBuiltInProperty.wdPropertyPages].Value) > 1))
            {
                CreateHeaderCscFormatDuplex(headerFooter);
            }
        }

        /// <summary>
        /// Writes a mirrored copy in the next header: on each line the right-side text is typed
        /// first with its right-side font, then the left-side text after a tab. Lines seven and
        /// eight have no right-side partner and go after a tab on their own paragraphs.
        /// </summary>
        private void CreateHeaderCscFormatDuplex(HeaderFooter headerFooter)
        {
            // Moves the view from the header written by the simplex pass to the next header before
            // any text is typed.
            _specDocument.Application.ActiveWindow.ActivePane.View.NextHeaderFooter();
            
            CurrentSelection.set_Style(ref Common.WdStyleHeader);

            // Arguments are swapped relative to the simplex method, which is what puts the section
            // text at the start of each line here.
            CreateCscHeaderLeft(_strLineOneRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineOne));
            CreateCscHeaderRight(_strLineOneLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineOne));
            CreateNewLineInHeader(_strLineTwoLeft, _strLineTwoRight);
            CreateCscHeaderLeft(_strLineTwoRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineTwo));
            CreateCscHeaderRight(_strLineTwoLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineTwo));
            CreateNewLineInHeader(_strLineThreeLeft, _strLineThreeRight);
            CreateCscHeaderLeft(_strLineThreeRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineThree));
            CreateCscHeaderRight(_strLineThreeLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineThree));
            CreateNewLineInHeader(_strLineFourLeft, _strLineFourRight);
            CreateCscHeaderLeft(_strLineFourRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFour));
            CreateCscHeaderRight(_strLineFourLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFour));
            CreateNewLineInHeader(_strLineFiveLeft, _strLineFiveRight);
            CreateCscHeaderLeft(_strLineFiveRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFive));
            CreateCscHeaderRight(_strLineFiveLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFive));
            CreateNewLineInHeader(_strLineSixLeft, _strLineSixRight);
            CreateCscHeaderLeft(_strLineSixRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineSix));
            CreateCscHeaderRight(_strLineSixLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSix));

            // Lines seven and eight exist only on the left side, so the paragraph break is typed
            // directly instead of through CreateNewLineInHeader.
            if (!string.IsNullOrEmpty(_strLineSevenLeft))
            {
                CurrentSelection.TypeParagraph();
                CreateCscHeaderRight(_strLineSevenLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSeven));
            }

            if (!string.IsNullOrEmpty(_strLineEightLeft))
            {
                CurrentSelection.TypeParagraph();
                CreateCscHeaderRight(_strLineEightLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineEight));
            }

            // A final paragraph mark ends the header after the last written line.
            CurrentSelection.TypeParagraph();
        }

        /// <summary>
        /// Types text at the insertion point with the given font. A value equal to "page " in any
        /// letter case becomes a page-number field instead. An empty value writes nothing, so the
        /// right-side call on the same line starts right at the paragraph start.
        /// </summary>
        private void CreateCscHeaderLeft(string str, Microsoft.Office.Interop.Word.Font font)
        {
            if(string.IsNullOrEmpty(str)) { return; }
            if(str.Equals("page ", StringComparison.OrdinalIgnoreCase))
            {
                Common.CreatePageNumberField(CurrentSelection, font, _bShowPages);
            }
            else
            {
                CurrentSelection.TypeText(str);
                // The selection grows to the whole current paragraph, so the font is applied to
                // everything on the line typed so far.
                CurrentSelection.Expand(ref Common.WdParagraph);
                CurrentSelection.Font = font;
                // Word font sizes are rounded to whole points, away from zero on a tie: 10.5
                // becomes 11 and 9.4 becomes 9.
                CurrentSelection.Font.Size = (float)Math.Round(font.Size, MidpointRounding.AwayFromZero);
                // Collapsing to the end and resetting the font keeps the next typed text from
                // inheriting this formatting.
                CurrentSelection.Collapse(ref Common.WdCollapseEnd);
                CurrentSelection.Font.Reset();
            }
        }

        /// <summary>
        /// Puts a tab before the text so it sits at the header style's tab stop after any left
        /// text. InsertAfter extends the selection over the inserted text, so only that text gets
        /// the font, unlike the whole-paragraph formatting on the left side.
        /// </summary>
        private void CreateCscHeaderRight(string str, Microsoft.Office.Interop.Word.Font font)
        {
            if (string.IsNullOrEmpty(str)) { return; }
            // The tab is typed before the page-number check, so a page field on the right side is
            // also placed at the tab stop.
            CurrentSelection.TypeText("\t");
            if (str.Equals("page ", StringComparison.OrdinalIgnoreCase))
            {
                Common.CreatePageNumberField(CurrentSelection, font, _bShowPages);
            }
            else
            {
                CurrentSelection.InsertAfter(str);
                CurrentSelection.Font = font;
                CurrentSelection.Font.Size = (float)Math.Round(font.Size, MidpointRounding.AwayFromZero);
                CurrentSelection.Collapse(ref Common.WdCollapseEnd);
                CurrentSelection.Font.Reset();
            }
        }

        /// <summary>
        /// Starts a new paragraph only when the coming line has text on at least one side. This
        /// keeps blank left and right slots from adding empty lines to the header.
        /// </summary>
        private void CreateNewLineInHeader(string strLeft, string strRight)
        {
            if (string.IsNullOrEmpty(strLeft) && string.IsNullOrEmpty(strRight)) { return; }
            CurrentSelection.TypeParagraph();
        }

        /// <summary>
        /// Writes the header in reading order: for lines one to six, the left text and then the
        /// right text, with a paragraph break before lines two to six when that line has content.
        /// Lines seven and eight follow on their own.
        /// </summary>
        private void CreateHeaderCscFormatSimplex(HeaderFooter headerFooter)
        {
            // Moves editing into the header of the current page; every later selection call types
            // there.
            _specDocument.Application.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
            CurrentSelection.Range.Select();
            // Custom tab stops are cleared so the tab typed by CreateCscHeaderRight lines up with
            // the header style's stops.
            CurrentSelection.ParagraphFormat.TabStops.ClearAll();
            CurrentSelection.set_Style(ref Common.WdStyleHeader);

            CreateCscHeaderLeft(_strLineOneLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineOne));
            CreateCscHeaderRight(_strLineOneRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineOne));
            CreateNewLineInHeader(_strLineTwoLeft, _strLineTwoRight);
            CreateCscHeaderLeft(_strLineTwoLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineTwo));
            CreateCscHeaderRight(_strLineTwoRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineTwo));
            CreateNewLineInHeader(_strLineThreeLeft, _strLineThreeRight);
            CreateCscHeaderLeft(_strLineThreeLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineThree));
            CreateCscHeaderRight(_strLineThreeRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineThree));
            CreateNewLineInHeader(_strLineFourLeft, _strLineFourRight);
            CreateCscHeaderLeft(_strLineFourLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFour));
            CreateCscHeaderRight(_strLineFourRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFour));
            CreateNewLineInHeader(_strLineFiveLeft, _strLineFiveRight);
            CreateCscHeaderLeft(_strLineFiveLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFive));
            CreateCscHeaderRight(_strLineFiveRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFive));
            CreateNewLineInHeader(_strLineSixLeft, _strLineSixRight);
            CreateCscHeaderLeft(_strLineSixLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSix));
            CreateCscHeaderRight(_strLineSixRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineSix));

            if (!string.IsNullOrEmpty(_strLineSevenLeft))
            {
                CurrentSelection.TypeParagraph();
                CreateCscHeaderLeft(_strLineSevenLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSeven));
            }

            if (!string.IsNullOrEmpty(_strLineEightLeft))
            {
                CurrentSelection.TypeParagraph();
                CreateCscHeaderLeft(_strLineEightLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineEight));
            }

            CurrentSelection.TypeParagraph();
        }

        /// <summary>
        /// When the left side has a fourth line but the right side does not, the third right line
        /// moves down to the fourth. A single space is left on the third line so it still counts as
        /// content. Example: right "Section 5", "Name", "Page " with four left lines ends as
        /// "Section 5", "Name", " ", "Page ".
        /// </summary>
        public void AdjustPageNumberLocation()
        {
            if (!string.IsNullOrEmpty(_strLineFourLeft) && string.IsNullOrEmpty(_strLineFourRight))
            {
                _strLineFourRight = _strLineThreeRight;
                _strLineThreeRight = " ";
            }
        }

        /// <summary>
        /// Builds the right-side lines in the order section number, section name and page, each
        /// split into top and bottom parts, and stores up to six of them with font numbers 1, 2 and
        /// 3.
        /// </summary>
        public void UpdateRightSideHeader(string strSectionName, string strSectionNumber, bool bUseSection, bool bShowPageNumberOnLastLine)
        {
            int nCounter = 0;
            var headerLineCollection = new List<string>();
            var fontNumberCollection = new List<int>();
            if (bUseSection)
            {
                // Example: bUseSection with "05 10 00" gives "Section 05 10 00" before splitting.
                strSectionNumber = $"Section {strSectionNumber}";
            }

            // The false call gives the top part and the true call the bottom part. Empty parts are
            // skipped below, so a value that yields no bottom part takes a single slot.
            var strSectionNumberTop = Common.SplitString(strSectionNumber, _nSplitCount, false);
            var strSectionNumberBottom = Common.SplitString(strSectionNumber, _nSplitCount, true);
            var strSectionNameTop = Common.SplitString(strSectionName, _nSplitCount, false);
            var strSectionNameBottom = Common.SplitString(strSectionName, _nSplitCount, true);
            var strPageTop = Common.SplitString("Page ", _nSplitCount, false);
            var strPageBottom = Common.SplitString("Page ", _nSplitCount, true);

            
            if (!string.IsNullOrEmpty(strSectionNumberTop))
            {
                headerLineCollection.Add(strSectionNumberTop);
                fontNumberCollection.Add(1);
            }
            if (!string.IsNullOrEmpty(strSectionNumberBottom))
            {
                headerLineCollection.Add(strSectionNumberBottom);
                fontNumberCollection.Add(1);
            }
            if (!string.IsNullOrEmpty(strSectionNameTop))
            {
                headerLineCollection.Add(strSectionNameTop);
                fontNumberCollection.Add(2);
            }
            if (!string.IsNullOrEmpty(strSectionNameBottom))
            {
                headerLineCollection.Add(strSectionNameBottom);
                fontNumberCollection.Add(2);
            }
            if (!string.IsNullOrEmpty(strPageTop))
            {
                headerLineCollection.Add(strPageTop);
                fontNumberCollection.Add(3);
            }
            if (!string.IsNullOrEmpty(strPageBottom))
            {
                headerLineCollection.Add(strPageBottom);
                fontNumberCollection.Add(3);
            }

            // Inserts blank lines before the last entry until the right side has as many lines as
            // the left. This moves the last entry, normally the page line, down level with the
            // last left line. Example: three entries and _nLeftSideCount 5 give number, name, " ",
            // " ", page, and the padding lines get font 3.
            if (UserSettings.CurrentSettings.ShowPageNumberOnLastLine)
            {
                while (headerLineCollection.Count < _nLeftSideCount)
                {
                    headerLineCollection.Insert(headerLineCollection.Count-1, " ");
                    fontNumberCollection.Insert(fontNumberCollection.Count - 1, 3);
                }
            }

            // Entries are copied into slots in list order, and only the first six are kept. Slots
            // beyond the list's length keep what they held before this call.
            foreach(var headerLine in headerLineCollection)
            {
                switch (nCounter)
                {
                    case 0:
                        _strLineOneRight = headerLine;
                        _nFontNumberRightLineOne = fontNumberCollection[nCounter];
                        break;
                    case 1:
                        _strLineTwoRight = headerLine;
                        _nFontNumberRightLineTwo = fontNumberCollection[nCounter];
                        break;
                    case 2:
                        _strLineThreeRight = headerLine;
                        _nFontNumberRightLineThree = fontNumberCollection[nCounter];
                        break;
                    case 3:
                        _strLineFourRight = headerLine;
                        _nFontNumberRightLineFour = fontNumberCollection[nCounter];
                        break;
                    case 4:
                        _strLineFiveRight = headerLine;
                        _nFontNumberRightLineFive = fontNumberCollection[nCounter];
                        break;
                    case 5:
                        _strLineSixRight = headerLine;
                        _nFontNumberRightLineSix = fontNumberCollection[nCounter];
                        break;
                }

                nCounter++;
            }
        }

        /// <summary>
        /// Builds the left-side lines from up to four project strings, each split into top and
        /// bottom parts, with font numbers 1 to 4 by source string. It stores up to eight lines and
        /// records how many there are.
        /// </summary>
        public void UpdateLeftSideHeader(string strProjectOne, string strProjectTwo, string strProjectThree, string strProjectFour)
        {
            int nCounter = 0;
            var headerLineCollection = new List<string>();
            var fontNumberCollection = new List<int>();

            // With this setting the fourth project string is dropped before any gap filling or
            // splitting.
            if (UserSettings.CurrentSettings.AlwaysShowThirdLineProjectOnLastLine)
            {
                strProjectFour = string.Empty;
            }

            if (string.IsNullOrEmpty(strProjectOne) && !string.IsNullOrEmpty(strProjectTwo))
            {
                strProjectOne = "\u00A0";
            }

            if (string.IsNullOrEmpty(strProjectTwo) && !string.IsNullOrEmpty(strProjectThree))
            {
                strProjectTwo = " ";
                if(string.IsNullOrEmpty(strProjectOne))
                    strProjectOne = "\u00A0";
            }

            // Filling for a present fourth string cascades upward: the third gets a non-breaking
            // space, and an empty second and first are filled too.
            if (string.IsNullOrEmpty(strProjectThree) && !string.IsNullOrEmpty(strProjectFour))
            {
                strProjectThree = "\u00A0";
                if(string.IsNullOrEmpty(strProjectTwo))
                    strProjectTwo = "\u00A0";
                if (string.IsNullOrEmpty(strProjectOne))
                    strProjectOne = " ";
            }

            var strProjectOneTop = Common.SplitString(strProjectOne, _nSplitCount, false);
            var strProjectOneBottom = Common.SplitString(strProjectOne, _nSplitCount, true);
            var strProjectTwoTop = Common.SplitString(strProjectTwo, _nSplitCount, false);
            var strProjectTwoBottom = Common.SplitString(strProjectTwo, _nSplitCount, true);
            var strProjectThreeTop = Common.SplitString(strProjectThree, _nSplitCount, false);
            var strProjectThreeBottom = Common.SplitString(strProjectThree, _nSplitCount, true);
            var strProjectFourTop = Common.SplitString(strProjectFour, _nSplitCount, false);
            var strProjectFourBottom = Common.SplitString(strProjectFour, _nSplitCount, true);

            if (!string.IsNullOrEmpty(strProjectOneTop))
            {
                headerLineCollection.Add(strProjectOneTop);
                fontNumberCollection.Add(1);
            }
            if (!string.IsNullOrEmpty(strProjectOneBottom))
            {
                headerLineCollection.Add(strProjectOneBottom);
                fontNumberCollection.Add(1);
            }
            if (!string.IsNullOrEmpty(strProjectTwoTop))
            {
                headerLineCollection.Add(strProjectTwoTop);
                fontNumberCollection.Add(2);
            }
            if (!string.IsNullOrEmpty(strProjectTwoBottom))
            {
                headerLineCollection.Add(strProjectTwoBottom);
                fontNumberCollection.Add(2);
            }
            if (!string.IsNullOrEmpty(strProjectThreeTop))
            {
                headerLineCollection.Add(strProjectThreeTop);
                fontNumberCollection.Add(3);
            }
            if (!string.IsNullOrEmpty(strProjectThreeBottom))
            {
                headerLineCollection.Add(strProjectThreeBottom);
                fontNumberCollection.Add(3);
            }
            if (!string.IsNullOrEmpty(strProjectFourTop))
            {
                headerLineCollection.Add(strProjectFourTop);
                fontNumberCollection.Add(4);
            }
            if (!string.IsNullOrEmpty(strProjectFourBottom))
            {
                headerLineCollection.Add(strProjectFourBottom);
                fontNumberCollection.Add(4);
            }

            // When the right side has text on line four, five or six and the left side has at
            // least one line, non-breaking spaces are inserted before the last entry until there
            // are four lines. Each copy takes the last entry's font. Example: A (font 1) and B
            // (font 3) become A, NBSP, NBSP, B with fonts 1, 3, 3, 3.
            if (UserSettings.CurrentSettings.AlwaysShowThirdLineProjectOnLastLine)
            {
                if((!string.IsNullOrEmpty(_strLineFourRight) ||
                    !string.IsNullOrEmpty(_strLineFiveRight)||
                    !string.IsNullOrEmpty(_strLineSixRight)) && (headerLineCollection.Count > 0))
                {
                    while (headerLineCollection.Count < 4)
                    {
                        fontNumberCollection.Insert(fontNumberCollection.Count - 1, fontNumberCollection[fontNumberCollection.Count - 1]);
                        headerLineCollection.Insert(headerLineCollection.Count - 1, "\u00A0");
                    }
                }
            }
            // Recorded after padding, so UpdateRightSideHeader pads against the final left line
            // count.
            _nLeftSideCount = headerLineCollection.Count;

            // Up to eight entries fill the left slots in order. Slots beyond the list's length
            // keep what they held before this call.
            foreach (var headerLine in headerLineCollection)
            {
                switch (nCounter)
                {
                    case 0:
                        _strLineOneLeft = headerLine;
                        _nProjectFontNumberLineOne = fontNumberCollection[nCounter];
                        break;
                    case 1:
                        _strLineTwoLeft = headerLine;
                        _nProjectFontNumberLineTwo = fontNumberCollection[nCounter];
                        break;
                    case 2:
                        _strLineThreeLeft = headerLine;
                        _nProjectFontNumberLineThree = fontNumberCollection[nCounter];
                        break;
                    case 3:
                        _strLineFourLeft = headerLine;
                        _nProjectFontNumberLineFour = fontNumberCollection[nCounter];
                        break;
                    case 4:
                        _strLineFiveLeft = headerLine;
                        _nProjectFontNumberLineFive = fontNumberCollection[nCounter];
                        break;
                    case 5:
                        _strLineSixLeft = headerLine;
                        _nProjectFontNumberLineSix = fontNumberCollection[nCounter];
                        break;
                    case 6:
                        _strLineSevenLeft = headerLine;
                        _nProjectFontNumberLineSeven = fontNumberCollection[nCounter];
                        break;
                    case 7:
                        _strLineEightLeft = headerLine;
                        _nProjectFontNumberLineEight = fontNumberCollection[nCounter];
                        break;
                }

                nCounter++;
            }
        }
    #endregion
    }
}
