/*
 * Holds the text and settings for a section's page header or footer: section name and number, up
 * to four project lines, footer texts, display flags, text case choices and the Word fonts for
 * each part. Callers set fonts and strings through the properties, then call one of the Create
 * methods, which build a CscHeader, NmsHeader or CsiFooter with the same split count and pass in
 * the stored texts. The Csc and Nms builders first rewrite the stored project lines and section
 * name to the case chosen in the current user settings, so that change persists in this object.
 * The Retrieve methods map a row number to the font for that row.
 */
using System;
using Ixmevik.Enumerations;
using Ixmevik.Settings;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;

namespace Ixmevik.Headers
{
    internal sealed class HeaderFooter
    {
        #region Properties

        /// <summary>
        /// Project lines one to four start empty, so the case methods can convert them even if no
        /// line was ever set.
        /// </summary>
        string _strHeaderLineOne = string.Empty;
        string _strHeaderLineTwo = string.Empty;
        string _strHeaderLineThree = string.Empty;
        string _strHeaderLineFour = string.Empty;
        string _strFooterLeft = string.Empty;
        string _strFooterCenter = string.Empty;
        string _strFooterRight = string.Empty;

        private bool _bUseSection;
        private bool _bPrintDuplex;
        private bool _bCscFormat;
        private bool _bNmsFormat;
        private bool _bCsiFormat;
        private bool _bShowPages;
        private bool _bShowHeaderLines;
        private bool _bShowFooter;
        private bool _bShowFooterSeparator;
        private bool _bShowPageNumberOnLastLine;


        /// <summary>
        /// _sectionNameCase affects only what the SectionName property returns; the Create methods
        /// read the name field directly, where the user-settings case from SetCase applies instead.
        /// </summary>
        private TextCaseType _projectInfoCase;
        private TextCaseType _sectionNameCase;

        /// <summary>
        /// Fixed at construction and given to every header or footer this object creates.
        /// </summary>
        private readonly int _nSplitCount;

        private string _strSectionName;
        private string _strSectionNumber;
        private string _strHeaderDate;

        /// <summary>
        /// Word fonts, null until assigned; CsiFooter assigns the ProjectOne, SectionName and
        /// SectionNumber fonts straight to the selection.
        /// </summary>
        private Font _fontProjectOne;
        private Font _fontProjectTwo;
        private Font _fontProjectThree;
        private Font _fontProjectFour;
        private Font _fontSectionNumber;
        private Font _fontSectionName;
        private Font _fontPageNumber;
        private Font _fontFooterText;


        #endregion

        #region Constructor

        public HeaderFooter( string strSectionName, string strSectionNumber, int nSplitCount, bool bPrintDuplex, bool bUseSection )
        {
            
            _strSectionName = strSectionName;
            // The raw number is trimmed before parsing, so a null argument throws here; every
            // header receives the parsed form.
            _strSectionNumber = Common.ParseSectionNumber( strSectionNumber.Trim() );
            _bPrintDuplex = bPrintDuplex;
            _nSplitCount = nSplitCount;
            _bUseSection = bUseSection;

        }

        #endregion

        #region Fonts

        public Font ProjectOneFont
        {
            get { return _fontProjectOne; }
            set { _fontProjectOne = value; }
        }

        public Font ProjectTwoFont
        {
            get { return _fontProjectTwo; }
            set { _fontProjectTwo = value; }
        }

        public Font ProjectThreeFont
        {
            get { return _fontProjectThree; }
            set { _fontProjectThree = value; }
        }

        public Font ProjectFourFont
        {
            get { return _fontProjectFour; }
            set { _fontProjectFour = value; }
        }

        public Font SectionNumberFont
        {
            get { return _fontSectionNumber; }
            set { _fontSectionNumber = value; }
        }

        public Font SectionNameFont
        {
            get { return _fontSectionName; }
            set { _fontSectionName = value; }
        }

        public Font PageNumberFont
        {
            get { return _fontPageNumber; }
            set { _fontPageNumber = value; }
        }

        public Font FooterTextFont
        {
            get { return _fontFooterText; }
            set { _fontFooterText = value; }
        }

        #endregion

        #region Getters / Setters

        /// <summary>
        /// CsiFooter.CreateFooter reads this to decide whether to write the mirrored second footer.
        /// </summary>
        public bool PrintDuplex
        {
            get { return _bPrintDuplex; }
            set { _bPrintDuplex = value; }
        }

        /// <summary>
        /// The three format flags are independent booleans; nothing in this class keeps only one of
        /// them set.
        /// </summary>
        public bool IsCscFormat
        {
            get { return _bCscFormat; }
            set { _bCscFormat = value; }
        }

        public bool IsNmsFormat
        {
            get { return _bNmsFormat; }
            set { _bNmsFormat = value; }
        }

        public bool IsCsiFormat
        {
            get { return _bCsiFormat; }
            set { _bCsiFormat = value; }
        }

        public bool UseSection
        {
            get { return _bUseSection; }
            set { _bUseSection = value; }
        }

        public bool ShowPages
        {
            get { return _bShowPages; }
            set { _bShowPages = value; }
        }

        public bool ShowHeaderLines
        {
            get { return _bShowHeaderLines; }
            set { _bShowHeaderLines = value; }
        }

        public bool ShowFooter
        {
            get { return _bShowFooter; }
            set { _bShowFooter = value; }
        }

        public bool ShowFooterSeparator
        {
            get { return _bShowFooterSeparator; }
            set { _bShowFooterSeparator = value; }
        }

        public bool ShowPageNumberOnLastLine
        {
            get { return _bShowPageNumberOnLastLine; }
            set { _bShowPageNumberOnLastLine = value; }
        }

        /// <summary>
        /// Read-only because the field is fixed in the constructor.
        /// </summary>
        public int SplitCount
        {
            get { return _nSplitCount; }
        }

        public string FooterLeft
        {
            get { return _strFooterLeft; }
            set { _strFooterLeft = value; }
        }

        public string FooterCenter
        {
            get { return _strFooterCenter; }
            set { _strFooterCenter = value; }
        }

        public string FooterRight
        {
            get { return _strFooterRight; }
            set { _strFooterRight = value; }
        }

        public string HeaderLineOne
        {
            get { return _strHeaderLineOne; }
            set { _strHeaderLineOne = value; }
        }

        public string HeaderLineTwo
        {
            get { return _strHeaderLineTwo; }
            set { _strHeaderLineTwo = value; }
        }

        public string HeaderLineThree
        {
            get { return _strHeaderLineThree; }
            set { _strHeaderLineThree = value; }
        }

        public string HeaderLineFour
        {
            get { return _strHeaderLineFour; }
            set { _strHeaderLineFour = value; }
        }

        /// <summary>
        /// Passed only to the NMS header's right side.
        /// </summary>
        public string HeaderDate
        {
            get { return _strHeaderDate; }
            set { _strHeaderDate = value; }
        }

        public TextCaseType ProjectInfoCase
        {
            get { return _projectInfoCase; }
            set { _projectInfoCase = value; }
        }

        public TextCaseType SectionNameCase
        {
            get { return _sectionNameCase; }
            set { _sectionNameCase = value; }
        }

        /// <summary>
        /// Applies _sectionNameCase at read time without changing the stored name; "site concrete"
        /// with ProperCase reads as "Site Concrete", and any other case value returns the name
        /// unchanged.
        /// </summary>
        public string SectionName
        {
            get
            {
                switch ( _sectionNameCase )
                {
                    case TextCaseType.ProperCase:
                        return Strings.StrConv(_strSectionName, VbStrConv.ProperCase );
                    case TextCaseType.UpperCase:
                        // ToUpper and ToLower use the current culture.
                        return _strSectionName.ToUpper();
                    case TextCaseType.LowerCase:
                        return _strSectionName.ToLower();
                    default:
                        return _strSectionName;
                        
                }
            }
            set
            {
                _strSectionName = value;
            }
        }

        public string SectionNumber
        {
            get { return _strSectionNumber; }
            set { _strSectionNumber = value; }
        }
        #endregion

        #region Methods

        #region Setting Case

        /// <summary>
        /// Converts the stored lines in place, so the change stays for every later read and header
        /// built from this object.
        /// </summary>
        public void SetProjectFontsToUpperCase()
        {
            _strHeaderLineOne = _strHeaderLineOne.ToUpper();
            _strHeaderLineTwo = _strHeaderLineTwo.ToUpper();
            _strHeaderLineThree = _strHeaderLineThree.ToUpper();
            _strHeaderLineFour = _strHeaderLineFour.ToUpper();

        }

        public void SetProjectFontsToProperCase()
        {
            _strHeaderLineOne = Strings.StrConv( _strHeaderLineOne, VbStrConv.ProperCase );
            _strHeaderLineTwo = Strings.StrConv( _strHeaderLineTwo, VbStrConv.ProperCase );
            _strHeaderLineThree = Strings.StrConv( _strHeaderLineThree, VbStrConv.ProperCase );
            _strHeaderLineFour = Strings.StrConv( _strHeaderLineFour, VbStrConv.ProperCase );
        }

        public void SetProjectFontsToLowerCase()
        {
            _strHeaderLineOne = Strings.StrConv( _strHeaderLineOne, VbStrConv.Lowercase );
            _strHeaderLineTwo = Strings.StrConv( _strHeaderLineTwo, VbStrConv.Lowercase );
            _strHeaderLineThree = Strings.StrConv( _strHeaderLineThree, VbStrConv.Lowercase );
            _strHeaderLineFour = Strings.StrConv( _strHeaderLineFour, VbStrConv.Lowercase );
        }

        /// <summary>
        /// Rewrites the stored name, unlike the SectionName getter, which converts only the
        /// returned copy.
        /// </summary>
        public void SetSectionFontToUpperCase()
        {
            _strSectionName = _strSectionName.ToUpper();
        }

        public void SetSectionFontToLowerCase()
        {
            _strSectionName = _strSectionName.ToLower();
        }

        public void SetSectionFontToProperCase()
        {
            _strSectionName = Strings.StrConv( _strSectionName, VbStrConv.ProperCase );
        }
        #endregion

        #region Creation

        /// <summary>
        /// The header gets the project lines and section name in the user-settings case; the
        /// section number is never case-converted.
        /// </summary>
        public CscHeader CreateCscHeader( SpecDocument specDocument )
        {
            var csc = new CscHeader( specDocument, _nSplitCount );

            // Must precede the Update calls: strings are immutable, so reassigning the fields
            // afterwards would not change text already handed to the header.
            SetCase();

            csc.UpdateRightSideHeader( _strSectionName, _strSectionNumber, _bUseSection, ShowPageNumberOnLastLine );
            csc.UpdateLeftSideHeader( _strHeaderLineOne, _strHeaderLineTwo, _strHeaderLineThree, _strHeaderLineFour );
            csc.UpdateRightSideHeader( _strSectionName, _strSectionNumber, _bUseSection, ShowPageNumberOnLastLine );
            return csc;
        }

        /// <summary>
        /// Parts case governs the four project lines and Articles case the section name; a setting
        /// other than the three listed leaves that text as stored.
        /// </summary>
        private void SetCase()
        {
            if ( UserSettings.CurrentSettings.PartsTextCaseType == TextCaseType.ProperCase )
            {
                SetProjectFontsToProperCase();
            }
            else if ( UserSettings.CurrentSettings.PartsTextCaseType == TextCaseType.LowerCase )
            {
                SetProjectFontsToLowerCase();
            }
            else if ( UserSettings.CurrentSettings.PartsTextCaseType == TextCaseType.UpperCase )
            {
                SetProjectFontsToUpperCase();
            }


            if ( UserSettings.CurrentSettings.ArticlesTextCaseType == TextCaseType.ProperCase )
            {
                SetSectionFontToProperCase();
            }
            else if ( UserSettings.CurrentSettings.ArticlesTextCaseType == TextCaseType.LowerCase )
            {
                SetSectionFontToLowerCase();
            }
            else if ( UserSettings.CurrentSettings.ArticlesTextCaseType == TextCaseType.UpperCase )
            {
                SetSectionFontToUpperCase();
            }
        }

        public NmsHeader CreateNmsHeader( SpecDocument specDocument )
        {
            var nms = new NmsHeader( specDocument, _nSplitCount );
            SetCase();

            // The NMS layout takes the section name for the center and the section number and date
            // for the right side.
            nms.UpdateCenterHeader( _strSectionName );
            nms.UpdateLeftSideHeader( _strHeaderLineOne, _strHeaderLineTwo, _strHeaderLineThree, _strHeaderLineFour );
            nms.UpdateRightSideHeader( _strSectionNumber,_strHeaderDate, _bUseSection );

            return nms;
        }

        /// <summary>
        /// No SetCase call here, so the CSI footer receives the project and section text in their
        /// stored case, and of the project lines only line one is passed.
        /// </summary>
        public CsiFooter CreateCsiFooter( SpecDocument specDocument )
        {
            var csi = new CsiFooter( specDocument, _nSplitCount );

            csi.UpdateLeftSideHeader( _strHeaderLineOne );
            csi.UpdateRightSideHeader( _strSectionName );
            return csi;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps a left-side row 1 to 4 to its project font; any other number, including 0, falls
        /// back to the row-one font.
        /// </summary>
        public Font RetrieveFontLeftSide( int n )
        {
            switch ( n )
            {
                case 1:
                    return _fontProjectOne;
                case 2:
                    return _fontProjectTwo;
                case 3:
                    return _fontProjectThree;
                case 4:
                    return _fontProjectFour;
                default:
                    return _fontProjectOne;

            }
        }

        /// <summary>
        /// Row 1 gives the section number font, row 2 the section name font, and every other number
        /// the page number font.
        /// </summary>
        public Font RetrieveFontRightSide( int n )
        {
            switch ( n )
            {
                case 1:
                    return _fontSectionNumber;
                case 2:
                    return _fontSectionName;
                default:
                    return _fontPageNumber;
            }
        }

        /// <summary>
        /// NMS variant: row 2 gives the page number font, and any number outside 1 and 2 returns
        /// null, which callers must handle.
        /// </summary>
        public Font RetrieveFontRightSideNms( int n )
        {
            switch ( n )
            {
                case 1:
                    return _fontSectionNumber;
                case 2:
                    return _fontPageNumber;
                default:
                    return null;
            }
        }
        #endregion

        #endregion
    }
}
