/*
 * Backs a WPF settings page that controls fonts, text case and page margins, reading from and
 * writing to UserSettings.CurrentSettings. The constructor loads the margins (in points) and the
 * case choices from settings. It then fills the label properties in English or French, depending
 * on MainLanguageEnglish, and builds a FlowDocument preview of four sample paragraphs. A case
 * change or an accepted font dialog writes the new value into settings first and only then
 * rebuilds the preview, because the rebuild reads nothing but settings. The margin button opens
 * Word's document layout dialog, whose text values are parsed, converted to points, saved and
 * reformatted as inch and millimetre strings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Ixmevik.Enumerations;
using Ixmevik.Settings;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;
using Font = Microsoft.Office.Interop.Word.Font;
using Brushes = System.Windows.Media.Brushes;
using FontFamily = System.Windows.Media.FontFamily;
using FontStyle = System.Drawing.FontStyle;
using Paragraph = System.Windows.Documents.Paragraph;
// ReSharper disable NonLocalizedString
namespace Ixmevik.ViewModels
// ReSharper restore NonLocalizedString
{
    using SerializableFont = Ixmevik.Formatting.SerializableFont;

    /// <summary>
    /// Keeps no pending copy of font or case choices: every accepted change goes straight into
    /// UserSettings.CurrentSettings. The only local state is the preview document, the margin
    /// fields and the display strings.
    /// </summary>
    internal class FontPageFormattingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The view binds to this preview through Document. The same instance lives as long as the
        /// view model, and only its Blocks are replaced, so Document never needs a change
        /// notification.
        /// </summary>
        private readonly FlowDocument _flowDocument = new FlowDocument();
        /// <summary>
        /// Margins in points (1/72 inch). They are loaded from settings in the constructor and
        /// overwritten by UpdateMargins, and the *Value display strings are always formatted from
        /// these six fields.
        /// </summary>
        private double _dblTopMargin = 0;
        private double _dblBottomMargin = 0;
        private double _dblRightMargin = 0;
        private double _dblLeftMargin = 0;
        private double _dblHeader = 0;
        private double _dblFooter = 0;

        /// <summary>
        /// Backing fields for the localized labels set by DisplayEnglish or DisplayFrench. Each one
        /// is exposed by a property further down that raises PropertyChanged when set.
        /// </summary>
        private string _strTitle;
        private string _strFontsAndStyles;
        private string _strFontsAndStylesDescription;
        private string _strDefault;
        private string _strParts;
        private string _strArticles;
        private string _strNotes;
        private string _strCaseSensitivityParts;
        private string _strCaseSensitivityArticles;
        private string _strProperCase;
        private string _strUpperCase;
        private string _strCancel;
        private string _strTextMargins;
        private string _strTopMargin;
        private string _strBottomMargin;
        private string _strLeftMargin;
        private string _strRightMargin;
        private string _strHeadersFooters;
        private string _strHeader;
        private string _strFooter;
        private string _strModify;
        /// <summary>
        /// Backing fields for the formatted margin texts, such as "1.00 inches (25.40 mm)", built
        /// from the point fields above.
        /// </summary>
        private string _strTopMarginValue;
        private string _strBottomMarginValue;
        private string _strLeftMarginValue;
        private string _strRightMarginValue;
        private string _strHeaderValue;
        private string _strFooterValue;
        private string _strVerifyMargins;

        /// <summary>
        /// Read-only access to the preview document. Its content changes in place whenever
        /// UpdateFlowDocumentEnglish or UpdateFlowDocumentFrench runs.
        /// </summary>
        public FlowDocument Document
        {
            get { return _flowDocument; }
        }

        /// <summary>
        /// Local copy of the parts case choice. The constructor normalizes it so that it starts as
        /// either UpperCase or ProperCase.
        /// </summary>
        private TextCaseType _textCaseTypeParts;

        public TextCaseType SelectedPartCaseType
        {
            get { return _textCaseTypeParts; }
            set
            {
                _textCaseTypeParts = value;
                RaisePropertyChanged("SelectedPartCaseType");
                // Any value other than UpperCase, LowerCase included, is saved as ProperCase, so
                // only two values reach settings from this setter.
                UserSettings.CurrentSettings.TextCaseTypeParts = _textCaseTypeParts == TextCaseType.UpperCase ? TextCaseType.UpperCase : TextCaseType.ProperCase;
                // The rebuild must follow the settings write, because RetrieveEnglishPartsText and
                // RetrieveFrenchPartsText read the case from settings, not from this field.
                if (UserSettings.CurrentSettings.MainLanguageEnglish)
                {
                    UpdateFlowDocumentEnglish();
                    return;
                }
                UpdateFlowDocumentFrench();
            }
        }

        /// <summary>
        /// Local copy of the articles case choice, handled like the parts choice above.
        /// </summary>
        private TextCaseType _textCaseTypeArticles;
        public TextCaseType SelectedArticleCaseType
        {
            get { return _textCaseTypeArticles; }
            set
            {
                _textCaseTypeArticles = value;
                RaisePropertyChanged("SelectedArticleCaseType");

                // Same two-value normalization as for parts. The preview rebuild below depends on
                // this write having happened first.
                UserSettings.CurrentSettings.TextCaseTypeArticles = _textCaseTypeArticles == TextCaseType.UpperCase ? TextCaseType.UpperCase : TextCaseType.ProperCase;
                if (UserSettings.CurrentSettings.MainLanguageEnglish)
                {
                    UpdateFlowDocumentEnglish();
                    return;
                }
                UpdateFlowDocumentFrench();
            }
        }


        /// <summary>Initializes a new instance of the <see cref="FontPageFormattingViewModel"/> class.</summary>
        public FontPageFormattingViewModel()
        {
            // Settings store margins in points. Copying them into fields lets the display strings
            // here and UpdateMargins later share one source.
            _dblTopMargin = UserSettings.CurrentSettings.FormattingTextMarginTop;
            _dblBottomMargin = UserSettings.CurrentSettings.FormattingTextMarginBottom;
            _dblLeftMargin = UserSettings.CurrentSettings.FormattingTextMarginLeft;
            _dblRightMargin = UserSettings.CurrentSettings.FormattingTextMarginRight;
            _dblHeader = UserSettings.CurrentSettings.FormattingHeaderMargin;
            _dblFooter = UserSettings.CurrentSettings.FormattingFooterMargin;
            // Points become inches by dividing by 72, and inches become millimetres by multiplying
            // by 25.4. For example, 72 pt gives "1.00 inches (25.40 mm)" and 54 pt gives "0.75
            // inches (19.05 mm)". The {0:F} format uses the current culture's default number of
            // decimals.
            TopMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblTopMargin / 72, (_dblTopMargin / 72) * 25.4).Trim();
            BottomMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblBottomMargin / 72, (_dblBottomMargin / 72) * 25.4).Trim();
            LeftMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblLeftMargin / 72, (_dblLeftMargin / 72) * 25.4).Trim();
            RightMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblRightMargin / 72, (_dblRightMargin / 72) * 25.4).Trim();
            HeaderValue = string.Format("{0:F} inches ({1:F} mm)", _dblHeader / 72, (_dblHeader / 72) * 25.4).Trim();
            FooterValue = string.Format("{0:F} inches ({1:F} mm)", _dblFooter / 72, (_dblFooter / 72) * 25.4).Trim();

            // These fields are set directly rather than through the properties, so construction
            // neither raises PropertyChanged, nor rewrites settings, nor rebuilds the preview an
            // extra time per selection.
            _textCaseTypeArticles = UserSettings.CurrentSettings.TextCaseTypeArticles == TextCaseType.UpperCase ? TextCaseType.UpperCase : TextCaseType.ProperCase;
            _textCaseTypeParts = UserSettings.CurrentSettings.TextCaseTypeParts == TextCaseType.UpperCase ? TextCaseType.UpperCase : TextCaseType.ProperCase;
            // Labels are filled before the preview is built. Each branch returns, so only one
            // language's labels and preview are produced.
            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                DisplayEnglish();
                UpdateFlowDocumentEnglish();
                return;
            }

            DisplayFrench();
            UpdateFlowDocumentFrench();
        }

        /// <summary>
        /// Clearing first means every call leaves exactly four paragraphs, in the order notes,
        /// parts, articles, default. Each paragraph holds a single Run styled from the matching
        /// settings font by RetrieveRun.
        /// </summary>
        private void UpdateFlowDocumentEnglish()
        {
            _flowDocument.Blocks.Clear();
            // The border and foreground are set on the paragraph. The Run sets no Foreground of
            // its own, so it inherits the colour and the notes sample stands apart from the
            // others.
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingNotes, "Spec Notes"))
            {
                BorderBrush = Brushes.DodgerBlue,
                BorderThickness = new Thickness(1),
                Foreground = Brushes.DodgerBlue
            });
            // The heading text depends on the parts case setting, which callers must have written
            // to settings before calling this method.
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingParts, RetrieveEnglishPartsText())));
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingArticles, RetrieveEnglishArticlesText())));
            // The leading spaces indent the default sample text inside the preview.
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingDefault, "    Default (Normal Paragraph Text)")));
        }

        /// <summary>
        /// Mirrors UpdateFlowDocumentEnglish paragraph for paragraph. It differs only in the French
        /// sample strings and the Aqua colour of the notes paragraph, so structural changes belong
        /// in both methods.
        /// </summary>
        private void UpdateFlowDocumentFrench()
        {
            _flowDocument.Blocks.Clear();
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingNotes, "Spec Notes"))
            {
                BorderBrush = Brushes.Aqua,
                BorderThickness = new Thickness(1),
                Foreground = Brushes.Aqua
            });
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingParts, RetrieveFrenchPartsText())));
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingArticles, RetrieveFrenchArticlesText())));
            _flowDocument.Blocks.Add(new Paragraph(RetrieveRun(UserSettings.CurrentSettings.FormattingDefault, "    Paragraphe par défaut (normal)")));
        }

        /// <summary>
        /// UpperCase and LowerCase each map to a fixed string. Every other value falls back to the
        /// proper-case sample.
        /// </summary>
        private string RetrieveEnglishArticlesText()
        {
            if (UserSettings.CurrentSettings.TextCaseTypeArticles == TextCaseType.UpperCase)
            {
                return "1.1 SECTION INCLUDES";
            }

            if (UserSettings.CurrentSettings.TextCaseTypeArticles == TextCaseType.LowerCase)
            {
                return "1.1 section includes";
            }
            return "1.1 Section Includes";
        }

        /// <summary>
        /// French counterpart of RetrieveEnglishArticlesText, with the same three-way choice on the
        /// articles case setting.
        /// </summary>
        private string RetrieveFrenchArticlesText()
        {
            if (UserSettings.CurrentSettings.TextCaseTypeArticles == TextCaseType.UpperCase)
            {
                return "1.1 LA SECTION COMPREND";
            }

            if (UserSettings.CurrentSettings.TextCaseTypeArticles == TextCaseType.LowerCase)
            {
                return "1.1 la section comprend";
            }
            return "1.1 La section comprend";
        }

        /// <summary>
        /// Chooses the French parts heading from the parts case setting. Any value other than
        /// UpperCase or LowerCase gives the proper-case form.
        /// </summary>
        private string RetrieveFrenchPartsText()
        {
            if (UserSettings.CurrentSettings.TextCaseTypeParts == TextCaseType.UpperCase)
            {
                return "PARTIE 1 - GENERAL";
            }

            if (UserSettings.CurrentSettings.TextCaseTypeParts == TextCaseType.LowerCase)
            {
                return "partie 1 – général";
            }

            return "Partie 1 – Général";
        }

        /// <summary>
        /// Chooses the English parts heading from the parts case setting. Any value other than
        /// UpperCase or LowerCase gives the proper-case form.
        /// </summary>
        private string RetrieveEnglishPartsText()
        {
            if (UserSettings.CurrentSettings.TextCaseTypeParts == TextCaseType.UpperCase)
            {
                return "PART 1 - GENERAL";
            }

            if (UserSettings.CurrentSettings.TextCaseTypeParts == TextCaseType.LowerCase)
            {
                return "part 1 - general";
            }

            return "Part 1 - General";
        }

        /// <summary>
        /// Only an accepted dialog writes the font back and refreshes the preview. On Cancel, both
        /// settings and preview stay as they were.
        /// </summary>
        public void ShowDefaultFontDialog()
        {
            var font = UserSettings.CurrentSettings.FormattingDefault.Font;
            if (ShowFontDialog(ref font))
            {
                UserSettings.CurrentSettings.FormattingDefault.Font = font;
                if (UserSettings.CurrentSettings.MainLanguageEnglish)
                {
                    UpdateFlowDocumentEnglish();
                    return;
                }

                UpdateFlowDocumentFrench();
            }
        }

        /// <summary>
        /// Same flow as ShowDefaultFontDialog, applied to the parts font.
        /// </summary>
        public void ShowPartsFontDialog()
        {
            var font = UserSettings.CurrentSettings.FormattingParts.Font;
            if (ShowFontDialog(ref font))
            {
                UserSettings.CurrentSettings.FormattingParts.Font = font;
                if (UserSettings.CurrentSettings.MainLanguageEnglish)
                {
                    UpdateFlowDocumentEnglish();
                    return;
                }

                UpdateFlowDocumentFrench();
            }
        }

        /// <summary>
        /// Same flow as ShowDefaultFontDialog, applied to the articles font.
        /// </summary>
        public void ShowArticlesFontDialog()
        {
            var font = UserSettings.CurrentSettings.FormattingArticles.Font;
            if (ShowFontDialog(ref font))
            {
                UserSettings.CurrentSettings.FormattingArticles.Font = font;
                if (UserSettings.CurrentSettings.MainLanguageEnglish)
                {
                    UpdateFlowDocumentEnglish();
                    return;
                }

                UpdateFlowDocumentFrench();
            }
        }

        /// <summary>
        /// Same flow as ShowDefaultFontDialog, applied to the spec notes font. The preview's notes
        /// paragraph keeps its border and colour either way.
        /// </summary>
        public void ShowSpecNotesFontDialog()
        {
            var font = UserSettings.CurrentSettings.FormattingNotes.Font;
            if (ShowFontDialog(ref font))
            {
                UserSettings.CurrentSettings.FormattingNotes.Font = font;
                if (UserSettings.CurrentSettings.MainLanguageEnglish)
                {
                    UpdateFlowDocumentEnglish();
                    return;
                }

                UpdateFlowDocumentFrench();
            }
        }

        /// <summary>Retrieves the run.</summary>
        /// <param name="font">The font.</param>
        /// <param name="strText">The text.</param>
        /// <returns>Run.</returns>
        private Run RetrieveRun(SerializableFont font, string strText)
        {
            // A null font is replaced by a fresh SerializableFont, so the preview still builds a
            // Run using that type's default property values.
            if (font == null) font = new SerializableFont();
            // The font size is multiplied by 96/72 because WPF sizes are device-independent pixels
            // at 96 per inch, while the font stores points at 72 per inch. For example, 12 pt
            // becomes 16.
            var run = new Run(strText)
            {
                FontFamily = new FontFamily(font.Name),
                FontSize = (font.FontSize * (96.0 / 72.0)),
                FontStyle = font.Italic == -1 ? FontStyles.Italic : FontStyles.Normal,
                FontWeight = font.Bold == -1 ? FontWeights.Bold : FontWeights.Normal,
            };
            // Underline and strikethrough are checked separately, so a font with both set gets
            // both decorations on the same Run.
            if (font.Underline == -1)
                run.TextDecorations.Add(TextDecorations.Underline);
            if (font.StrikeThrough == -1)
                run.TextDecorations.Add(TextDecorations.Strikethrough);

            return run;
        }

        /// <summary>
        /// Every assignment goes through a property setter, so each label raises PropertyChanged.
        /// DisplayFrench sets the same properties, so a new label has to be added to both methods.
        /// </summary>
        private void DisplayEnglish()
        {
            Title = "Font & Page Formatting";
            FontsAndStylesText = "Fonts and Styles";
            FontAndStylesDescription =
                "Click the associated button to change fonts.  NOTE:  These changes will modify the associated style in the document;  any text which is not changed should be reset.";
            DefaultText = "Default";
            PartsText = "Parts";
            ArticlesText = "Articles";
            NotesText = "Notes";
            CaseSensitivityPartsText = "Case Sensitivity - Parts";
            CaseSensitivityArticlesText = "Case Sensitivity - Articles";
            ProperCaseText = "Proper Case";
            UpperCaseText = "UPPER CASE";
            CancelText = "Cancel";
            VerifyMargins = "Verify the following margins;  click \"Modify\" button to change them.";
            TextMarginsText = "Text Margins";
            TopMarginText = "Top Margin";
            BottomMarginText = "Bottom Margin";
            LeftMarginText = "Left Margin";
            RightMarginText = "Right Margin";
            HeaderFooterText = "Headers/Footers (distance from edge)";
            HeaderText = "Header";
            FooterText = "Footer";
            ModifyText = "Modify";
        }

        private void DisplayFrench()
        {
            Title = "Format de police et de page - Zalvedor";
            FontsAndStylesText = "Polices et styles";
            FontAndStylesDescription =
                "Cliquer pour modifier la police.  NOTE\u00A0: ces changements vont modifier les styles associés dans le document; tout texte non modifié devrait être réinitialisé.";
            DefaultText = "Par défaut";
            PartsText = "Parties";
            ArticlesText = "Articles";
            NotesText = "Notes";
            CaseSensitivityPartsText = "Sensibilité à la casse – parties";
            CaseSensitivityArticlesText = "Sensibilité à la casse – articles";
            ProperCaseText = "1re lettre Majuscule";
            UpperCaseText = "MAJUSCULE";
            CancelText = "Annuler";
            VerifyMargins = "Vérification des marges suivantes; cliquer sur \"modifier\" pour les changer.";
            TextMarginsText = "Marge du Texte";
            TopMarginText = "Haut";
            BottomMarginText = "Bas";
            LeftMarginText = "Gauche";
            RightMarginText = "Droite";
            // A non-breaking space again keeps the colon attached to the preceding word.
            HeaderFooterText = "En-tête/pied de page\u00A0: (distance à partir du bord)";
            HeaderText = "En-tête";
            FooterText = "Pied de page";
            ModifyText = "Modifier";
        }

        /// <summary>Shows the margin dialog.</summary>
        public void ShowMarginDialog()
        {
            // Word's built-in document layout dialog, taken from the application that hosts
            // Globals.SpecDocument. Show displays it modally and returns a code for the button
            // pressed.
            var dlg = Globals.SpecDocument.Application.Dialogs[WdWordDialog.wdDialogFileDocumentLayout];
            // A result of 0 (Cancel) returns early and leaves the fields, settings and display
            // strings unchanged.
            if (dlg.Show() == 0) return;
            UpdateMargins(dlg);
        }

        /// <summary>Updates the margins.  We have to do this because page setup margins in word are not the same as SpecDocument.PageSetup.  For some reason the Page Setup window shows as "Page Margins" even though it is not.</summary>
        /// <param name="dlg">The DLG.</param>
        private void UpdateMargins(Dialog dlg)
        {
            // The dialog's settings are not typed members of Dialog, so CallByName reads them
            // late-bound by name. Each value comes back as text in Word's current measurement
            // unit, with a unit suffix.
            string topMargin = Interaction.CallByName(dlg, "TopMargin", CallType.Get).ToString();
            string bottomMargin = Interaction.CallByName(dlg, "BottomMargin", CallType.Get).ToString();
            string rightMargin = Interaction.CallByName(dlg, "RightMargin", CallType.Get).ToString();
            string leftMargin = Interaction.CallByName(dlg, "LeftMargin", CallType.Get).ToString();
            string headerMargin = Interaction.CallByName(dlg, "HeaderDistance", CallType.Get).ToString();
            string footerMargin = Interaction.CallByName(dlg, "FooterDistance", CallType.Get).ToString();
            // The unit read here decides how the suffix is stripped. The switch below reads it
            // again to choose the conversion to points.
            var measurement = Globals.SpecDocument.Application.Options.MeasurementUnit;
            if (measurement == WdMeasurementUnits.wdInches)
            {
                // In inches, Word marks the unit with a trailing quote, so removing it turns 1.25"
                // into 1.25.
                topMargin = topMargin.Replace("\"", "");
                bottomMargin = bottomMargin.Replace("\"", "");
                rightMargin = rightMargin.Replace("\"", "");
                leftMargin = leftMargin.Replace("\"", "");
                headerMargin = headerMargin.Replace("\"", "");
                footerMargin = footerMargin.Replace("\"", "");
            }
            else
            {
                // For the other units, the number is the text before the first space, so "2.54 cm"
                // becomes "2.54".
                topMargin = topMargin.Substring(0, topMargin.IndexOf(" ", StringComparison.Ordinal));
                bottomMargin = bottomMargin.Substring(0, bottomMargin.IndexOf(" ", StringComparison.Ordinal));
                rightMargin = rightMargin.Substring(0, rightMargin.IndexOf(" ", StringComparison.Ordinal));
                leftMargin = leftMargin.Substring(0, leftMargin.IndexOf(" ", StringComparison.Ordinal));
                headerMargin = headerMargin.Substring(0, headerMargin.IndexOf(" ", StringComparison.Ordinal));
                footerMargin = footerMargin.Substring(0, footerMargin.IndexOf(" ", StringComparison.Ordinal));
            }
            // TryParse uses the current culture. When parsing fails, it writes 0 into the field,
            // so that margin ends up as 0 points.
            Double.TryParse(topMargin, out _dblTopMargin);
            Double.TryParse(bottomMargin, out _dblBottomMargin);
            Double.TryParse(rightMargin, out _dblRightMargin);
            Double.TryParse(leftMargin, out _dblLeftMargin);
            Double.TryParse(headerMargin, out _dblHeader);
            Double.TryParse(footerMargin, out _dblFooter);

            // Setup will display whatever is set in the options page, convert these to points.
            switch (Globals.SpecDocument.Application.Options.MeasurementUnit)
            {
                // Word's own conversion functions take Single, so each double is narrowed before
                // conversion. For example, 2.54 cm converts to about 72 points.
                case WdMeasurementUnits.wdCentimeters:
                    _dblTopMargin = Globals.SpecDocument.Application.CentimetersToPoints((Single)_dblTopMargin);
                    _dblBottomMargin = Globals.SpecDocument.Application.CentimetersToPoints((Single)_dblBottomMargin);
                    _dblLeftMargin = Globals.SpecDocument.Application.CentimetersToPoints((Single)_dblLeftMargin);
                    _dblRightMargin = Globals.SpecDocument.Application.CentimetersToPoints((Single)_dblRightMargin);
                    _dblHeader = Globals.SpecDocument.Application.CentimetersToPoints((Single)_dblHeader);
                    _dblFooter = Globals.SpecDocument.Application.CentimetersToPoints((Single)_dblFooter);
                    break;
                // For inches, 1.25 converts to 90 points.
                case WdMeasurementUnits.wdInches:
                    _dblTopMargin = Globals.SpecDocument.Application.InchesToPoints((Single)_dblTopMargin);
                    _dblBottomMargin = Globals.SpecDocument.Application.InchesToPoints((Single)_dblBottomMargin);
                    _dblLeftMargin = Globals.SpecDocument.Application.InchesToPoints((Single)_dblLeftMargin);
                    _dblRightMargin = Globals.SpecDocument.Application.InchesToPoints((Single)_dblRightMargin);
                    _dblHeader = Globals.SpecDocument.Application.InchesToPoints((Single)_dblHeader);
                    _dblFooter = Globals.SpecDocument.Application.InchesToPoints((Single)_dblFooter);
                    break;
                // For millimetres, 25.4 mm converts to about 72 points.
                case WdMeasurementUnits.wdMillimeters:
                    _dblTopMargin = Globals.SpecDocument.Application.MillimetersToPoints((Single)_dblTopMargin);
                    _dblBottomMargin = Globals.SpecDocument.Application.MillimetersToPoints((Single)_dblBottomMargin);
                    _dblLeftMargin = Globals.SpecDocument.Application.MillimetersToPoints((Single)_dblLeftMargin);
                    _dblRightMargin = Globals.SpecDocument.Application.MillimetersToPoints((Single)_dblRightMargin);
                    _dblHeader = Globals.SpecDocument.Application.MillimetersToPoints((Single)_dblHeader);
                    _dblFooter = Globals.SpecDocument.Application.MillimetersToPoints((Single)_dblFooter);
                    break;
                // One pica is 12 points, so 6 picas converts to 72. A unit not listed in this
                // switch, such as points, leaves the parsed numbers as they are.
                case WdMeasurementUnits.wdPicas:
                    _dblTopMargin = Globals.SpecDocument.Application.PicasToPoints((Single)_dblTopMargin);
                    _dblBottomMargin = Globals.SpecDocument.Application.PicasToPoints((Single)_dblBottomMargin);
                    _dblLeftMargin = Globals.SpecDocument.Application.PicasToPoints((Single)_dblLeftMargin);
                    _dblRightMargin = Globals.SpecDocument.Application.PicasToPoints((Single)_dblRightMargin);
                    _dblHeader = Globals.SpecDocument.Application.PicasToPoints((Single)_dblHeader);
                    _dblFooter = Globals.SpecDocument.Application.PicasToPoints((Single)_dblFooter);
                    break;
            }
            // Settings receive the values in points, the same unit the constructor reads back on
            // the next load.
            UserSettings.CurrentSettings.FormattingTextMarginTop = _dblTopMargin;
            UserSettings.CurrentSettings.FormattingTextMarginBottom = _dblBottomMargin;
            UserSettings.CurrentSettings.FormattingTextMarginLeft = _dblLeftMargin;
            UserSettings.CurrentSettings.FormattingTextMarginRight = _dblRightMargin;
            UserSettings.CurrentSettings.FormattingHeaderMargin = _dblHeader;
            UserSettings.CurrentSettings.FormattingFooterMargin = _dblFooter;
            // Same formatting as in the constructor. These setters raise PropertyChanged, so the
            // view shows the new margins at once.
            TopMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblTopMargin / 72, (_dblTopMargin / 72) * 25.4).Trim();
            BottomMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblBottomMargin / 72, (_dblBottomMargin / 72) * 25.4).Trim();
            LeftMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblLeftMargin / 72, (_dblLeftMargin / 72) * 25.4).Trim();
            RightMarginValue = string.Format("{0:F} inches ({1:F} mm)", _dblRightMargin / 72, (_dblRightMargin / 72) * 25.4).Trim();
            HeaderValue = string.Format("{0:F} inches ({1:F} mm)", _dblHeader / 72, (_dblHeader / 72) * 25.4).Trim();
            FooterValue = string.Format("{0:F} inches ({1:F} mm)", _dblFooter / 72, (_dblFooter / 72) * 25.4).Trim();
        }

        /// <summary>
        /// Raised by every property setter below and by the two case selection setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string str)
        {
            // With no subscribers, this does nothing. Setters raise it even when the new value
            // equals the old one.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(str));
        }

        /// <summary>Shows the font dialog box.</summary>
        /// <param name="font">The font.</param>
        /// <returns>Result of the dialog.</returns>
        private bool ShowFontDialog(ref Font font)
        {
            // The dialog is seeded with the current font's name, size and style (built by
            // RetrieveFontStyle). Both objects are disposed when the method returns.
            using var drawingFont = new System.Drawing.Font(font.Name, font.Size, RetrieveFontStyle(font));
            using var dlg = new System.Windows.Forms.FontDialog { Font = drawingFont };
            // Only Cancel counts as refusal. Any other result is taken as acceptance and written
            // back.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }
            // Values are written back in Word's convention, -1 for true and 0 for false. Underline
            // uses -1 cast to WdUnderline, and "off" maps to wdUnderlineNone.
            font.Size = dlg.Font.Size;
            font.Name = dlg.Font.Name;
            font.Bold = dlg.Font.Bold ? -1 : 0;
            font.Italic = dlg.Font.Italic ? -1 : 0;
            font.Underline = dlg.Font.Underline ? (WdUnderline)(-1) : WdUnderline.wdUnderlineNone;
            font.StrikeThrough = dlg.Font.Strikeout ? -1 : 0;
            return true;
        }

        private FontStyle RetrieveFontStyle(Font font)
        {
            // Any nonzero flag counts as set, and the flags are OR-ed together. For example, Bold
            // = -1 and Underline not none gives Bold | Underline.
            var fontStyle = FontStyle.Regular;
            if (font.Bold != 0)
                fontStyle |= FontStyle.Bold;
            if (font.Italic != 0)
                fontStyle |= FontStyle.Italic;
            if (font.Underline != WdUnderline.wdUnderlineNone)
                fontStyle |= FontStyle.Underline;
            if (font.StrikeThrough != 0)
                fontStyle |= FontStyle.Strikeout;

            return fontStyle;
        }

        /// <summary>
        /// All label properties from here on follow one pattern: store the value, then raise
        /// PropertyChanged with the property's own name. The string passed must match the property
        /// name exactly, or bindings will not refresh.
        /// </summary>
        public string Title
        {
            get { return _strTitle; }
            set
            {
                _strTitle = value;
                RaisePropertyChanged("Title");
            }
        }

        public string FontsAndStylesText
        {
            get { return _strFontsAndStyles; }
            set
            {
                _strFontsAndStyles = value;
                RaisePropertyChanged("FontsAndStylesText");
            }
        }

        public string FontAndStylesDescription
        {
            get { return _strFontsAndStylesDescription; }
            set
            {
                _strFontsAndStylesDescription = value;
                RaisePropertyChanged("FontAndStylesDescription");
            }
        }

        public string DefaultText
        {
            get { return _strDefault; }
            set
            {
                _strDefault = value;
                RaisePropertyChanged("DefaultText");
            }
        }

        public string PartsText
        {
            get { return _strParts; }
            set
            {
                _strParts = value;
                RaisePropertyChanged("PartsText");
            }
        }

        public string ArticlesText
        {
            get { return _strArticles; }
            set
            {
                _strArticles = value;
                RaisePropertyChanged("ArticlesText");
            }
        }

        public string NotesText
        {
            get { return _strNotes; }
            set
            {
                _strNotes = value;
                RaisePropertyChanged("NotesText");
            }
        }

        /// <summary>
        /// Label above the parts case choice, which binds to SelectedPartCaseType.
        /// </summary>
        public string CaseSensitivityPartsText
        {
            get { return _strCaseSensitivityParts; }
            set
            {
                _strCaseSensitivityParts = value;
                RaisePropertyChanged("CaseSensitivityPartsText");
            }
        }

        /// <summary>
        /// Label above the articles case choice, which binds to SelectedArticleCaseType.
        /// </summary>
        public string CaseSensitivityArticlesText
        {
            get { return _strCaseSensitivityArticles; }
            set
            {
                _strCaseSensitivityArticles = value;
                RaisePropertyChanged("CaseSensitivityArticlesText");
            }
        }

        public string ProperCaseText
        {
            get { return _strProperCase; }
            set
            {
                _strProperCase = value;
                RaisePropertyChanged("ProperCaseText");
            }
        }

        public string UpperCaseText
        {
            get { return _strUpperCase; }
            set
            {
                _strUpperCase = value;
                RaisePropertyChanged("UpperCaseText");
            }
        }

        public string CancelText
        {
            get { return _strCancel; }
            set
            {
                _strCancel = value;
                RaisePropertyChanged("CancelText");
            }
        }

        public string TextMarginsText
        {
            get { return _strTextMargins; }
            set
            {
                _strTextMargins = value;
                RaisePropertyChanged("TextMarginsText");
            }
        }

        public string TopMarginText
        {
            get { return _strTopMargin; }
            set
            {
                _strTopMargin = value;
                RaisePropertyChanged("TopMarginText");
            }
        }

        public string BottomMarginText
        {
            get { return _strBottomMargin; }
            set
            {
                _strBottomMargin = value;
                RaisePropertyChanged("BottomMarginText");
            }
        }

        public string LeftMarginText
        {
            get { return _strLeftMargin; }
            set
            {
                _strLeftMargin = value;
                RaisePropertyChanged("LeftMarginText");
            }
        }

        public string RightMarginText
        {
            get { return _strRightMargin; }
            set
            {
                _strRightMargin = value;
                RaisePropertyChanged("RightMarginText");
            }
        }

        public string HeaderFooterText
        {
            get { return _strHeadersFooters; }
            set
            {
                _strHeadersFooters = value;
                RaisePropertyChanged("HeaderFooterText");
            }
        }

        public string HeaderText
        {
            get { return _strHeader; }
            set
            {
                _strHeader = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        public string FooterText
        {
            get { return _strFooter; }
            set
            {
                _strFooter = value;
                RaisePropertyChanged("FooterText");
            }
        }

        public string ModifyText
        {
            get { return _strModify; }
            set
            {
                _strModify = value;
                RaisePropertyChanged("ModifyText");
            }
        }

        /// <summary>
        /// Instruction text shown above the margin values, set in both languages.
        /// </summary>
        public string VerifyMargins
        {
            get { return _strVerifyMargins; }
            set
            {
                _strVerifyMargins = value;
                RaisePropertyChanged("VerifyMargins");
            }
        }

        /// <summary>
        /// Formatted by the constructor and by UpdateMargins from _dblTopMargin. The text is always
        /// in inches and millimetres, whatever unit Word uses.
        /// </summary>
        public string TopMarginValue
        {
            get { return _strTopMarginValue; }
            set
            {
                _strTopMarginValue = value;
                RaisePropertyChanged("TopMarginValue");
            }
        }

        /// <summary>
        /// Formatted from _dblBottomMargin in the same "inches (mm)" pattern as TopMarginValue.
        /// </summary>
        public string BottomMarginValue
        {
            get { return _strBottomMarginValue; }
            set
            {
                _strBottomMarginValue = value;
                RaisePropertyChanged("BottomMarginValue");
            }
        }

        public string LeftMarginValue
        {
            get { return _strLeftMarginValue; }
            set
            {
                _strLeftMarginValue = value;
                RaisePropertyChanged("LeftMarginValue");
            }
        }

        public string RightMarginValue
        {
            get { return _strRightMarginValue; }
            set
            {
                _strRightMarginValue = value;
                RaisePropertyChanged("RightMarginValue");
            }
        }

        /// <summary>
        /// The header distance from the page edge, formatted from _dblHeader.
        /// </summary>
        public string HeaderValue
        {
            get { return _strHeaderValue; }
            set
            {
                _strHeaderValue = value;
                RaisePropertyChanged("HeaderValue");
            }
        }

        /// <summary>
        /// The footer distance from the page edge, formatted from _dblFooter. Like the other value
        /// strings, it changes only through the constructor and UpdateMargins.
        /// </summary>
        public string FooterValue
        {
            get { return _strFooterValue; }
            set
            {
                _strFooterValue = value;
                RaisePropertyChanged("FooterValue");
            }
        }


    }
}
