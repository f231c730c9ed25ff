/*
 * Builds an NMS-style page header in Word, laid out as left, center and right columns separated by
 * tabs. The caller first fills the column texts with UpdateLeftSideHeader, UpdateCenterHeader and
 * UpdateRightSideHeader, then calls CreateHeader. CreateHeader writes up to eight lines into the
 * current page header at the live Word selection. For duplex printing on a document of more than
 * one page, it writes a mirrored copy into the next header, with the left and right columns
 * swapped. Every write goes through CurrentSelection, so each step continues where the previous
 * one left the insertion point.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixmevik.Headers
{
    /// <summary>
    /// Creates a header using the NMS format and outputs it a word document
    /// </summary>
	internal sealed class NmsHeader
    {
        /// <summary>
        /// Read from the application on every access, so it always reflects where the previous
        /// typing or collapse left the insertion point.
        /// </summary>
        private Selection CurrentSelection
        {
            get { return _specDocument.Application.Selection; }
        }

        /// <summary>
        /// Fixed at zero; nothing in this class reads it.
        /// </summary>
        public float BottomLineFontHeight
        {
            get
            {
                return 0f;
            }
        }

        /// <summary>
        /// Read-only views of the left column texts set by UpdateLeftSideHeader, top line first.
        /// </summary>
        public string LineOneLeft
        {
            get { return _strLineOneLeft; }
        }
        public string LineTwoLeft
        {
            get { return _strLineTwoLeft; }
        }
        public string LineThreeLeft
        {
            get { return _strLineThreeLeft; }
        }
        public string LineFourLeft
        {
            get { return _strLineFourLeft; }
        }
        public string LineFiveLeft
        {
            get { return _strLineFiveLeft; }
        }
        public string LineSixLeft
        {
            get { return _strLineSixLeft; }
        }
        public string LineSevenLeft
        {
            get { return _strLineSevenLeft; }
        }
        public string LineEightLeft
        {
            get { return _strLineEightLeft; }
        }

        public string LineOneCenter
        {
            get { return _strLineOneCenter; }
        }
        public string LineTwoCenter
        {
            get { return _strLineTwoCenter; }
        }

        public string LineOneRight
        {
            get { return _strLineOneRight; }
        }
        public string LineTwoRight
        {
            get { return _strLineTwoRight; }
        }
        public string LineThreeRight
        {
            get { return _strLineThreeRight; }
        }

        /// <summary>
        /// Source project line (1 to 4) of each left header line, passed to RetrieveFontLeftSide to
        /// pick that line's font; -1 until UpdateLeftSideHeader assigns it.
        /// </summary>
        public int ProjectFontNumberLineOne { get { return _nProjectFontNumberLineOne; } }
        public int ProjectFontNumberLineTwo { get { return _nProjectFontNumberLineTwo; } }
        public int ProjectFontNumberLineThree { get { return _nProjectFontNumberLineThree; } }
        public int ProjectFontNumberLineFour { get { return _nProjectFontNumberLineFour; } }
        public int ProjectFontNumberLineFive { get { return _nProjectFontNumberLineFive; } }
        public int ProjectFontNumberLineSix { get { return _nProjectFontNumberLineSix; } }
        public int ProjectFontNumberLineSeven { get { return _nProjectFontNumberLineSeven; } }
        public int ProjectFontNumberLineEight { get { return _nProjectFontNumberLineEight; } }

        #region Data
        /// <summary>
        /// Gives access to the Word application whose active window, selection and document are
        /// written to.
        /// </summary>
        private readonly SpecDocument _specDocument;
        /// <summary>
        /// Copied from the HeaderFooter at the start of CreateHeader and passed on to every page
        /// number field.
        /// </summary>
        private bool _bShowPages;

        /// <summary>
        /// Length handed to Common.SplitString when breaking section names and project lines across
        /// two header lines.
        /// </summary>
        private readonly int _nSplitCount;
        /// <summary>
        /// -1 means no line has been assigned yet.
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
        /// Font selectors for the right column, passed to RetrieveFontRightSide.
        /// </summary>
        private int _nFontNumberRightLineOne = -1;
        private int _nFontNumberRightLineTwo = -1;
        private int _nFontNumberRightLineThree = -1;
        private int _nFontNumberRightLineFour = -1;
        private int _nFontNumberRightLineFive = -1;
        private int _nFontNumberRightLineSix = -1;

        /// <summary>
        /// Column texts start empty, and the writers skip empty text, so unset cells produce no
        /// output.
        /// </summary>
        private string _strLineOneLeft = string.Empty;
        private string _strLineOneCenter = string.Empty;
        private string _strLineOneRight = string.Empty;
        private string _strLineTwoLeft = string.Empty;
        private string _strLineTwoCenter = string.Empty;
        private string _strLineTwoRight = string.Empty;
        private string _strLineThreeLeft = string.Empty;
        private string _strLineThreeRight = string.Empty;
        private string _strLineFourLeft = string.Empty;
        private string _strLineFiveLeft = string.Empty;
        private string _strLineSixLeft = string.Empty;
        private string _strLineSevenLeft = string.Empty;
        private string _strLineEightLeft = string.Empty;
        private string _strLineFourRight = string.Empty;
        private string _strLineFiveRight = string.Empty;
        private string _strLineSixRight = string.Empty;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for the NMS header
        /// </summary>
        public NmsHeader(SpecDocument specDocument, int nSplitCount)
        {
            // Only stores its inputs; nothing is written to Word until CreateHeader.
            _specDocument = specDocument;
            _nSplitCount = nSplitCount;
        }

        #endregion

        #region CreateHeader 
        public void CreateHeader(HeaderFooter headerFooter)
        {
            // Must be set before any column is written, because the page number fields read it.
            _bShowPages = headerFooter.ShowPages;
            CreateHeaderNmsFormatSimplex(headerFooter);

            //This is a workaround to fix the 'The selection could not be extended. There is not enough space on the screen to synchronize the horizontal scroll bar' error that
            //occured when a model header was being inserted into a document.
            _specDocument.Application.ActiveDocument.Repaginate();

            //This checks to see if is a duplex and if is a duplex, will create the same information on the reverse header
            var builtInProperties = _specDocument.Application.ActiveDocument.BuiltInDocumentProperties as DocumentProperties;
            // The page count is read after Repaginate, so it reflects the header just written; a
            // single-page document gets no reverse header even when duplex is requested.
            if (headerFooter.PrintDuplex && Convert.ToInt32(builtInProperties[WdBuiltInProperty.wdPropertyPages].Value) > 1)
                CreateHeaderNmsFormatDuplex(headerFooter);
        }

        /// <summary>
        /// Creates the NMS header.
        /// </summary>
        /// <param name="headerFooter">The header footer being inputed.</param>
        private void CreateHeaderNmsFormatSimplex(HeaderFooter headerFooter)
        {
            //Line 1
            _specDocument.Application.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
            // Applies the header paragraph style before any text is typed, so the tab stops that
            // separate the three columns come from that style.
            CurrentSelection.set_Style(ref Common.WdStyleHeader);
            CurrentSelection.Range.Select();
            CreateNmsHeaderLeft(_strLineOneLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineOne));
            // The return value says whether the right column still needs two tabs: true when the
            // center was empty, false when one tab already preceded the center text.
            bool bUseTwoTabs = CreateNmsHeaderCenter(_strLineOneCenter, headerFooter.SectionNameFont);
            // Example: left "Acme", center empty, right "Section 05" gives "Acme\t\tSection 05";
            // with a center text it gives "Acme\tName\tSection 05".
            CreateNmsHeaderRight(_strLineOneRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineOne), bUseTwoTabs);


            // The break is decided by this line's left and right texts only; a line holding only
            // center text would be typed onto the previous line.
            CreateNewLineInHeader(_strLineTwoLeft, _strLineTwoRight);
            CreateNmsHeaderLeft(_strLineTwoLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineTwo));
            bUseTwoTabs = CreateNmsHeaderCenter(_strLineTwoCenter, headerFooter.SectionNameFont);
            CreateNmsHeaderRight(_strLineTwoRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineTwo), bUseTwoTabs);

            CreateNewLineInHeader(_strLineThreeLeft, _strLineThreeRight);
            CreateNmsHeaderLeft(_strLineThreeLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineThree));
            // Lines three to six have no center column, so the right text always takes two tabs.
            CreateNmsHeaderRight(_strLineThreeRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineThree), true);

            CreateNewLineInHeader(_strLineFourLeft, _strLineFourRight);
            CreateNmsHeaderLeft(_strLineFourLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFour));
            CreateNmsHeaderRight(_strLineFourRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFour), true);

            CreateNewLineInHeader(_strLineFiveLeft, _strLineFiveRight);
            CreateNmsHeaderLeft(_strLineFiveLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFive));
            CreateNmsHeaderRight(_strLineFiveRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFive), true);

            CreateNewLineInHeader(_strLineSixLeft, _strLineSixRight);
            CreateNmsHeaderLeft(_strLineSixLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSix));
            CreateNmsHeaderRight(_strLineSixRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineSix), true);

            // Lines seven and eight carry only left text and appear only when that text exists.
            if (!String.IsNullOrEmpty(_strLineSevenLeft))
            {
                CurrentSelection.TypeParagraph();
                CreateNmsHeaderLeft(_strLineSevenLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSeven));
            }

            if (!String.IsNullOrEmpty(_strLineEightLeft))
            {
                CurrentSelection.TypeParagraph();
                CreateNmsHeaderLeft(_strLineEightLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineEight));
            }

            // Ends the last header line with a paragraph mark.
            CurrentSelection.TypeParagraph();
        }

        /// <summary>
        /// Adds a paragraph mark only when the coming line has left or right text, so empty lines
        /// collapse instead of leaving blank rows.
        /// </summary>
        private void CreateNewLineInHeader(string strLeft, string strRight)
        {
            if (String.IsNullOrEmpty(strLeft) && String.IsNullOrEmpty(strRight))
            {
                return;
            }
            CurrentSelection.TypeParagraph();
        }

        /// <summary>
        /// Creates the NMS header of duplex projects
        /// </summary>
        /// <param name="headerFooter">The header.</param>
        private void CreateHeaderNmsFormatDuplex(HeaderFooter headerFooter)
        {
            // Moves the view to the following header, the back-page one, and writes there.
            _specDocument.Application.ActiveWindow.ActivePane.View.NextHeaderFooter();
            CurrentSelection.set_Style(ref Common.WdStyleHeader);

            //Line 1
            CreateNmsHeaderLeft(_strLineOneRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineOne));
            bool bUseTwoTabs = CreateNmsHeaderCenter(_strLineOneCenter, headerFooter.SectionNameFont);

            // Left-column text and its font go to the right edge, still with one or two tabs
            // depending on whether a center text was written.
            CreateNmsHeaderRight(_strLineOneLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineOne), bUseTwoTabs);

            //Line 2
            CreateNewLineInHeader(_strLineTwoLeft, _strLineTwoRight);
            CreateNmsHeaderLeft(_strLineTwoRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineTwo));
            bUseTwoTabs = CreateNmsHeaderCenter(_strLineTwoCenter, headerFooter.SectionNameFont);

            CreateNmsHeaderRight(_strLineTwoLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineTwo), bUseTwoTabs);


            CreateNewLineInHeader(_strLineThreeLeft, _strLineThreeRight);
            CreateNmsHeaderLeft(_strLineThreeRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineThree));
            CreateNmsHeaderRight(_strLineThreeLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineThree), true);

            CreateNewLineInHeader(_strLineFourLeft, _strLineFourRight);
            CreateNmsHeaderLeft(_strLineFourRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFour));
            CreateNmsHeaderRight(_strLineFourLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFour), true);

            CreateNewLineInHeader(_strLineFiveLeft, _strLineFiveRight);
            CreateNmsHeaderLeft(_strLineFiveRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineFive));
            CreateNmsHeaderRight(_strLineFiveLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineFive), true);

            CreateNewLineInHeader(_strLineSixLeft, _strLineSixRight);
            CreateNmsHeaderLeft(_strLineSixRight, headerFooter.RetrieveFontRightSide(_nFontNumberRightLineSix));
            CreateNmsHeaderRight(_strLineSixLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSix), true);

            if (!String.IsNullOrEmpty(_strLineSevenLeft))
            {
                CurrentSelection.TypeParagraph();
                // On the back page the extra project lines sit at the right edge, so they always
                // take two tabs.
                CreateNmsHeaderRight(_strLineSevenLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineSeven), true);
            }

            if (!String.IsNullOrEmpty(_strLineEightLeft))
            {
                CurrentSelection.TypeParagraph();
                CreateNmsHeaderRight(_strLineEightLeft, headerFooter.RetrieveFontLeftSide(_nProjectFontNumberLineEight), true);
            }
            CurrentSelection.TypeParagraph();
        }

        #region Updates
        /// <summary>
        /// Splits the section name into two header center lines: SplitString with false fills line
        /// one and with true fills line two.
        /// </summary>
        public void UpdateCenterHeader(string strSectionName)
        {
            _strLineOneCenter = Common.SplitString(strSectionName, _nSplitCount, false);
            _strLineTwoCenter = Common.SplitString(strSectionName, _nSplitCount, true);

        }

        /// <summary>
        /// An empty section number keeps whatever line one right already held. With bUseSection,
        /// "05" becomes "Section 05".
        /// </summary>
        public void UpdateRightSideHeader(string strSectionNumber, string strDate, bool bUseSection)
        {
            if (!string.IsNullOrEmpty(strSectionNumber))
            {
                _strLineOneRight = bUseSection ? string.Format("Section {0}", strSectionNumber) : strSectionNumber;
            }

            //Using PAGE in the string will in the logic that it will treat this as a PAGE field and use the MS
            //field tag for correct documentation purposes
            _strLineTwoRight = "Page ";
            // The strDate argument is not used here; line three right comes from the user
            // settings.
            _strLineThreeRight = Ixmevik.Settings.UserSettings.CurrentSettings.HeaderProjectDate;
        }

        /// <summary>
        /// Turns four project strings into up to eight left header lines, keeping for each line the
        /// number (1 to 4) of the project string it came from. That number later picks the font.
        /// Each project string is split into a top and a bottom part, and only the non-empty parts
        /// are kept, in order.
        /// </summary>
        public void UpdateLeftSideHeader(string strProjectOne, string strProjectTwo, string strProjectThree, string strProjectFour)
        {
            int nCount = 0;
            List<string> strLineList = new List<string>();
            List<int> nLineList = new List<int>();

            //Always show third row (where logo is usually shown) only on the last row. Remove from and start at third row below
            if (Ixmevik.Settings.UserSettings.CurrentSettings.AlwaysShowThirdLineProjectOnLastLine)
                strProjectFour = String.Empty;

            //Strings that concat to make the project information header. Blank lines are removed and the lines are moved up, so extra lazy spaces are added to beginning of lines to keep front side and backside lined up
            //All text that exists will go at the beginning, but text will not carry to the last line
            //lines that are blanks and empty can be added at the end
            if (String.IsNullOrEmpty(strProjectOne) && !String.IsNullOrEmpty(strProjectTwo))
                strProjectOne = "\u00A0"; //Using non-breaking space becuase will not populate the Not WordToNMSList Found

            // The filler is a plain space here but a non-breaking space elsewhere; either way it
            // is non-empty, so IsNullOrEmpty no longer treats the slot as a gap.
            if (String.IsNullOrEmpty(strProjectTwo) && !String.IsNullOrEmpty(strProjectThree))
            {
                strProjectTwo = " ";

                if (String.IsNullOrEmpty(strProjectOne))
                    strProjectOne = "\u00A0";
            }
            // A fourth project string forces all earlier empty slots to be filled, so it stays in
            // fourth position.
            if (String.IsNullOrEmpty(strProjectThree) && !String.IsNullOrEmpty(strProjectFour))
            {
                strProjectThree = "\u00A0";
                if (String.IsNullOrEmpty(strProjectTwo))
                    strProjectTwo = "\u00A0";
                if (String.IsNullOrEmpty(strProjectOne))
                    strProjectOne = " ";
            }

            // With false and true, SplitString gives the two halves of each project string; both
            // halves keep the project number, so a long project one that splits yields numbers 1,
            // 1.
            string strProjectOneTop = Common.SplitString(strProjectOne, _nSplitCount, false);
            string strProjectOneBottom = Common.SplitString(strProjectOne, _nSplitCount, true);
            string strProjectTwoTop = Common.SplitString(strProjectTwo, _nSplitCount, false);
            string strProjectTwoBottom = Common.SplitString(strProjectTwo, _nSplitCount, true);
            string strProjectThreeTop = Common.SplitString(strProjectThree, _nSplitCount, false);
            string strProjectThreeBottom = Common.SplitString(strProjectThree, _nSplitCount, true);
            string strProjectFourTop = Common.SplitString(strProjectFour, _nSplitCount, false);
            string strProjectFourBottom = Common.SplitString(strProjectFour, _nSplitCount, true);

            //Checks to make sure strings have values then adds to populate string and number lists with line number
            if (!string.IsNullOrEmpty(strProjectOneTop))
            {
                strLineList.Add(strProjectOneTop);
                nLineList.Add(1);
            }

            if (!string.IsNullOrEmpty(strProjectOneBottom))
            {
                strLineList.Add(strProjectOneBottom);
                nLineList.Add(1);
            }
            if (!string.IsNullOrEmpty(strProjectTwoTop))
            {
                strLineList.Add(strProjectTwoTop);
                nLineList.Add(2);
            }

            if (!string.IsNullOrEmpty(strProjectTwoBottom))
            {
                strLineList.Add(strProjectTwoBottom);
                nLineList.Add(2);
            }
            if (!string.IsNullOrEmpty(strProjectThreeTop))
            {
                strLineList.Add(strProjectThreeTop);
                nLineList.Add(3);
            }
            if (!string.IsNullOrEmpty(strProjectThreeBottom))
            {
                strLineList.Add(strProjectThreeBottom);
                nLineList.Add(3);
            }
            if (!string.IsNullOrEmpty(strProjectFourTop))
            {
                strLineList.Add(strProjectFourTop);
                nLineList.Add(4);
            }
            if (!string.IsNullOrEmpty(strProjectFourBottom))
            {
                strLineList.Add(strProjectFourBottom);
                nLineList.Add(4);
            }
            // With this setting, project four was cleared above. Each loop pass inserts a
            // non-breaking space just before the last entry, pushing that entry down one slot, and
            // appends nLineList.Count - 1 to the numbers. Example: a single entry becomes three
            // spaces followed by that entry in slot four.
            if (Ixmevik.Settings.UserSettings.CurrentSettings.AlwaysShowThirdLineProjectOnLastLine)
            {
                if (!string.IsNullOrEmpty(_strLineFourRight) || !string.IsNullOrEmpty(_strLineFiveRight) || (!string.IsNullOrEmpty(_strLineSixRight) && strLineList.Count > 0))
                {
                    while (strLineList.Count < 4)
                    {
                        //Everytime the third line left project number is the only item in the list of left side header lines,
                        //a space needs to be added to the end to put line in fourth spot and numberList needs to be increased by on for the new item
                        nLineList.Add(nLineList.Count - 1);
                        strLineList.Insert(strLineList.Count - 1, "\u00A0");
                    }
                }
            }

            // Position in the list decides the header line. At most eight entries can exist (four
            // projects by two halves), matching the eight cases. Lines beyond the list length keep
            // their previous text and font number.
            foreach (string item in strLineList)
            {
                switch (nCount)
                {
                    case 0:
                        _strLineOneLeft = item;
                        _nProjectFontNumberLineOne = nLineList[nCount];
                        break;
                    case 1:
                        _strLineTwoLeft = item;
                        _nProjectFontNumberLineTwo = nLineList[nCount];
                        break;
                    case 2:
                        _strLineThreeLeft = item;
                        _nProjectFontNumberLineThree = nLineList[nCount];
                        break;
                    case 3:
                        _strLineFourLeft = item;
                        _nProjectFontNumberLineFour = nLineList[nCount];
                        break;
                    case 4:
                        _strLineFiveLeft = item;
                        _nProjectFontNumberLineFive = nLineList[nCount];
                        break;
                    case 5:
                        _strLineSixLeft = item;
                        _nProjectFontNumberLineSix = nLineList[nCount];
                        break;
                    case 6:
                        _strLineSevenLeft = item;
                        _nProjectFontNumberLineSeven = nLineList[nCount];
                        break;
                    case 7:
                        _strLineEightLeft = item;
                        _nProjectFontNumberLineEight = nLineList[nCount];
                        break;
                }
                ++nCount;
            }
        }

        #endregion
        #region HeaderBuilding

        /// <summary>
        /// Writes one left-column cell. Empty text writes nothing. Text starting with "PAGE " in
        /// any case becomes a page number field instead of literal text.
        /// </summary>
        private void CreateNmsHeaderLeft(string str, Font font)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            if (str.ToUpper().StartsWith("PAGE "))
            {
                Common.CreatePageNumberField(CurrentSelection, font, _bShowPages);
                return;
            }

            CurrentSelection.TypeText(str);
            // Expanding to the whole paragraph applies the font to everything on the line so far.
            // This is the first text on the line in both layouts.
            CurrentSelection.Expand(ref Common.WdParagraph);
            CurrentSelection.Font = font;

            // Word sizes are rounded half away from zero, e.g. 10.5 becomes 11 and 9.4 becomes 9.
            CurrentSelection.Font.Size = (float)Math.Round(font.Size, MidpointRounding.AwayFromZero);

            // Collapsing to the end and resetting the font stops the next column from inheriting
            // this font.
            CurrentSelection.Collapse(ref Common.WdCollapseEnd);
            CurrentSelection.Font.Reset();
        }

        /// <summary>
        /// Create the NMS header's center column 
        /// </summary>
        /// <param name="str">the text that will be created</param>
        /// <param name="font">the font of new text</param>
        private bool CreateNmsHeaderCenter(string str, Font font)
        {
            // Empty center text adds no tab and returns true, so the right column makes up the
            // missing tab itself.
            if (string.IsNullOrEmpty(str))
            {
                return true;
            }

            CurrentSelection.TypeText("\t");
            // InsertAfter leaves the new text selected, so the font and size below apply to the
            // center text only.
            CurrentSelection.InsertAfter(str);
            CurrentSelection.Font = font;

            CurrentSelection.Font.Size = (float)Math.Round(font.Size, MidpointRounding.AwayFromZero);

            CurrentSelection.Collapse(ref Common.WdCollapseEnd);
            CurrentSelection.Font.Reset();
            return false;
        }

        /// <summary>
        /// Writes one right-column cell after one or two tabs. Empty text writes nothing, not even
        /// tabs. A "PAGE " prefix turns the cell into a page number field, the same way as in the
        /// left column.
        /// </summary>
        private void CreateNmsHeaderRight(string str, Font font, bool bInsertTwoTabs)
        {
            if (String.IsNullOrEmpty(str))
            {
                return;
            }

            if (bInsertTwoTabs)
            {
                CurrentSelection.TypeText("\t");
                CurrentSelection.TypeText("\t");
            }
            else
            {
                CurrentSelection.TypeText("\t");
            }

            if (str.ToUpper().StartsWith("PAGE "))
            {
                Common.CreatePageNumberField(CurrentSelection, font, _bShowPages);
                return;
            }

            // Inserted text stays selected, so the font below applies only to it before the
            // selection is collapsed and reset.
            CurrentSelection.InsertAfter(str);

            CurrentSelection.Font = font;

            CurrentSelection.Font.Size = (float)Math.Round(font.Size, MidpointRounding.AwayFromZero);

            CurrentSelection.Collapse(ref Common.WdCollapseEnd);
            CurrentSelection.Font.Reset();
        }
        #endregion
        #endregion
    }
}
