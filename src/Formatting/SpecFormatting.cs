/*
 * Applies the page and font formatting chosen in the user settings to the active Word document.
 * Update sets the margins of every section and assigns the stored fonts to the Normal, Heading 1
 * and Heading 2 styles, and to the spec note styles when they exist. It then retypes each
 * level-one and level-two outline heading in the chosen case through ChangeCase.
 */
using Ixmevik.Enumerations;
using Ixmevik.Settings;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;

namespace Ixmevik.Formatting
{
    internal sealed class SpecFormatting
    {
        #region Constructors

        public SpecFormatting(SpecDocument specDocument)
        {
            _specDocument = specDocument;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved on each use from the application's active document, so changes go to whichever
        /// document is active at that moment.
        /// </summary>
        private Document Document
        {
            get { return _specDocument.Application.ActiveDocument; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Apply the page margins, the fonts of the default text, parts, articles and spec notes,
        /// and the case of the part and article headings chosen in the font and page formatting dialog.
        /// </summary>
        public void Update()
        {
            Common.LogDebugMessage("Setting the margins");
            foreach (Section section in Document.Sections)
            {
                // Word measures these in points, so the settings values are taken as points and
                // narrowed to float.
                section.PageSetup.TopMargin = (float)UserSettings.CurrentSettings.FormattingTextMarginTop;
                section.PageSetup.BottomMargin = (float)UserSettings.CurrentSettings.FormattingTextMarginBottom;
                section.PageSetup.LeftMargin = (float)UserSettings.CurrentSettings.FormattingTextMarginLeft;
                section.PageSetup.RightMargin = (float)UserSettings.CurrentSettings.FormattingTextMarginRight;
                section.PageSetup.HeaderDistance = (float)UserSettings.CurrentSettings.FormattingHeaderMargin;
                section.PageSetup.FooterDistance = (float)UserSettings.CurrentSettings.FormattingFooterMargin;
            }

            Common.LogDebugMessage("Setting the fonts");
            Document.Styles[Common.WdStyleNormal].Font = UserSettings.CurrentSettings.FormattingDefault.Font;
            Document.Styles[Common.WdStyleHeading1].Font = UserSettings.CurrentSettings.FormattingParts.Font;
            Document.Styles[Common.WdStyleHeading2].Font = UserSettings.CurrentSettings.FormattingArticles.Font;
            foreach (string strSpecNoteStyle in new[] { "SpecNote", "SpecNoteEnv" })
            {
                // Only spec note styles present in the document get the notes font; a missing one
                // is skipped.
                if (Common.StyleExists(Document.Styles, strSpecNoteStyle))
                {
                    Common.RetrieveStyle(Document.Styles, strSpecNoteStyle).Font = UserSettings.CurrentSettings.FormattingNotes.Font;
                }
            }

            Common.LogDebugMessage("Setting the case of parts and articles");
            foreach (Paragraph p in Document.Paragraphs)
            {
                // Outline level 1 paragraphs are treated as parts and level 2 as articles;
                // paragraphs at any other level keep their text.
                if (p.OutlineLevel == WdOutlineLevel.wdOutlineLevel1)
                {
                    ChangeCase(p, UserSettings.CurrentSettings.TextCaseTypeParts);
                }
                else if (p.OutlineLevel == WdOutlineLevel.wdOutlineLevel2)
                {
                    ChangeCase(p, UserSettings.CurrentSettings.TextCaseTypeArticles);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Retype a heading's text in the given case.
        /// </summary>
        private void ChangeCase(Paragraph p, TextCaseType caseType)
        {
            // Example: "steel framing\r" loses its paragraph mark, then becomes "STEEL FRAMING",
            // "steel framing" or, for any other case type, "Steel Framing" through Visual Basic's
            // proper-case conversion.
            string strText = p.Range.Text.Replace("\r", string.Empty);
            switch (caseType)
            {
                case TextCaseType.UpperCase:
                    strText = strText.ToUpper();
                    break;
                case TextCaseType.LowerCase:
                    strText = strText.ToLower();
                    break;
                default:
                    strText = Strings.StrConv(strText, VbStrConv.ProperCase);
                    break;
            }

            // The paragraph's range is selected and the converted string typed over it, so the
            // text is replaced rather than reformatted, and the Word selection ends at that
            // paragraph.
            p.Range.Select();
            _specDocument.Application.Selection.TypeText(strText);
        }

        #endregion

        #region Private Fields

        private readonly SpecDocument _specDocument;
        
        #endregion
    }
}
