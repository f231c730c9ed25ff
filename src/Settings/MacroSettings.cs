/*
 * Holds the macro options as one serializable record of independent auto-properties with no logic
 * of its own. It covers cleanup switches, header and footer text and fonts, page margins, which
 * macros the main run includes, spec note, table of contents and unit choices, and per-level
 * heading styles. The view models in this document read and write properties of the same names on
 * UserSettings.CurrentSettings, and each of their setters pushes a selection into it at once.
 * Every view model here reads MainLanguageEnglish to choose English or French labels.
 */
using Ixmevik.Enumerations;
using System;

namespace Ixmevik.Settings
{
    using SerializableFont = Ixmevik.Formatting.SerializableFont;

    /// <summary>
    /// Marked [Serializable] so an instance can be stored whole. Renaming, retyping or removing a
    /// property changes what is stored, so values saved under the old member may not load into the
    /// changed one.
    /// </summary>
    [Serializable]
    internal class MacroSettings
    {
        /// <summary>
        /// No property validates its value or links to another. The empty constructor sets nothing,
        /// so a new instance starts with every bool false, every number 0, every string null and
        /// every TextCaseType at the enum's zero value.
        /// </summary>
        public bool CleanupRemoveOrLines { set; get; }

        public bool CleanupRemoveSquareBrackets { get; set; }

        public bool CleanupDeleteUnderlineCharacters { get; set; }

        public bool CleanupRemoveSpecNotes { get; set; }

        public bool CleanupStartSpellCheck { get; set; }

        public bool ShowPageNumberOnLastLine { get; set; }

        public bool AlwaysShowThirdLineProjectOnLastLine { get; set; }

        public bool FilenameChangeToShortFileName { get; set; }

        public string FilenameChangeLastPath { get; set; }

        public SerializableFont FormattingDefault { get; set; }

        public SerializableFont FormattingParts { get; set; }

        public SerializableFont FormattingArticles { get; set; }

        public SerializableFont FormattingNotes { get; set; }

        /// <summary>
        /// PartsTextCaseType and ArticlesTextCaseType are stored apart from TextCaseTypeParts and
        /// TextCaseTypeArticles further down. A write to one of a pair leaves the other unchanged,
        /// so the code that reads a value must use the same name as the code that writes it.
        /// </summary>
        public TextCaseType PartsTextCaseType { get; set; }

        public TextCaseType ArticlesTextCaseType { get; set; }

        /// <summary>
        /// The margin values are plain doubles with no unit or range enforced here, and a fresh
        /// instance has all six at 0.
        /// </summary>
        public double FormattingTextMarginTop { get; set; }

        public double FormattingTextMarginLeft { get; set; }

        public double FormattingTextMarginRight { get; set; }

        public double FormattingTextMarginBottom { get; set; }

        public double FormattingHeaderMargin { get; set; }

        public double FormattingFooterMargin { get; set; }

        /// <summary>
        /// The header style switches below are independent bools, and nothing in this class keeps
        /// only one of them true.
        /// </summary>
        public bool HeaderCscStyle { get; set; }

        public bool HeaderNmsStyle { get; set; }

        public bool HeaderCsiStyle { get; set; }

        public bool HeaderFooterOnly { get; set; }

        public bool HeaderSimplex { get; set; }

        public bool HeaderUseSectionPrefix { get; set; }

        public bool HeaderAddHorizontalLines { get; set; }

        public bool HeaderAddPageXofY { get; set; }

        public string HeaderProjectTextLineOne { get; set; }

        public string HeaderProjectTextLineTwo { get; set; }

        public string HeaderProjectTextLineThree { get; set; }

        public string HeaderProjectTextLineFour { get; set; }

        public string HeaderProjectDate { get; set; }

        /// <summary>
        /// HeaderSplitCount starts at 0 and has no bounds check here.
        /// </summary>
        public int HeaderSplitCount { get; set; }

        public TextCaseType TextCaseTypeParts { get; set; }

        public TextCaseType TextCaseTypeArticles { get; set; }

        public SerializableFont HeaderProjectOne { get; set; }

        public SerializableFont HeaderProjectTwo { get; set; }

        public SerializableFont HeaderProjectThree { get; set; }

        public SerializableFont HeaderProjectFour { get; set; }

        public SerializableFont HeaderSectionNumber { get; set; }

        public SerializableFont HeaderSectionName { get; set; }

        public SerializableFont HeaderPageNumber { get; set; }

        public SerializableFont HeaderFooterText { get; set; }

        public bool HeaderSameFontForAll { get; set; }

        public bool HeaderIncludeFooter { get; set; }

        public string HeaderFooterLeftText { get; set; }

        public string HeaderFooterCenterText { get; set; }

        public string HeaderFooterRightText { get; set; }

        public bool HeaderAddFooterLineSeparator { get; set; }

        /// <summary>
        /// Each MainRun flag is a separate on or off switch, and any combination can be stored,
        /// including all false.
        /// </summary>
        public bool MainRunEditingMacros { get; set; }

        public bool MainRunTableOfContentsMacros { get; set; }

        public bool MainRunPrintFileDirectory { get; set; }

        public bool MainRunLongShortFileNames { get; set; }

        /// <summary>
        /// True selects English labels in every view model shown. False, which is also the value in
        /// a new instance, selects French.
        /// </summary>
        public bool MainLanguageEnglish { get; set; }

        public bool MainRunHeaderFooter { get; set; }

        public bool MainRunParagraphNumbers { get; set; }

        public bool MainRunSpecNotes { get; set; }

        public bool MainRunUnitsOfMeasurement { get; set; }

        public bool MainRunSectionCleanUp { get; set; }

        public bool MainRunPageFontFormatting { get; set; }

        public bool MainRunSectionNameNumber { get; set; }

        public bool MainRunThirdPartyFormatting { get; set; }

        public bool MainRunMacroOnFolder { get; set; }

        public string MainLastFolder { get; set; }

        public bool ParagraphNumbersCsc { get; set; }

        /// <summary>
        /// SpecNoteViewModel writes these three flags from its option pairs and its checkbox as
        /// soon as a selection changes.
        /// </summary>
        public bool SpecNoteOnScreenVisible { get; set; }

        public bool SpecNotePrintModeVisible { get; set; }

        public bool SpecNotePermanentlyRemove { get; set; }

        /// <summary>
        /// TableOfContentsViewModel writes these three flags directly from its checkbox properties.
        /// </summary>
        public bool TocAddHyperlinks { get; set; }

        public bool TocAppendSectionItemsWithFileDate { get; set; }

        public bool TocHideEmptyDivisions { get; set; }

        /// <summary>
        /// UnitsViewModel leaves at most one of these three true whenever it stores a choice, but
        /// this class itself allows any combination.
        /// </summary>
        public bool UnitsInchPound { get; set; }

        public bool UnitsMetic { get; set; }

        public bool UnitsBoth { get; set; }

        /// <summary>
        /// Heading styles use one property per level per attribute: eight levels each for font
        /// name, bold, italic, size, strikeout and underline. Adding a level means adding a
        /// property to every group, including the list formats below.
        /// </summary>
        public string HeadingOneFontName { get; set; }

        public string HeadingTwoFontName { get; set; }

        public string HeadingThreeFontName { get; set; }

        public string HeadingFourFontName { get; set; }

        public string HeadingFiveFontName { get; set; }

        public string HeadingSixFontName { get; set; }

        public string HeadingSevenFontName { get; set; }

        public string HeadingEightFontName { get; set; }

        public bool HeadingOneIsBold { get; set; }

        public bool HeadingTwoIsBold { get; set; }

        public bool HeadingThreeIsBold { get; set; }

        public bool HeadingFourIsBold { get; set; }

        public bool HeadingFiveIsBold { get; set; }

        public bool HeadingSixIsBold { get; set; }

        public bool HeadingSevenIsBold { get; set; }

        public bool HeadingEightIsBold { get; set; }

        public bool HeadingOneIsItalic { get; set; }

        public bool HeadingTwoIsItalic { get; set; }

        public bool HeadingThreeIsItalic { get; set; }

        public bool HeadingFourIsItalic { get; set; }

        public bool HeadingFiveIsItalic { get; set; }

        public bool HeadingSixIsItalic { get; set; }

        public bool HeadingSevenIsItalic { get; set; }

        public bool HeadingEightIsItalic { get; set; }

        /// <summary>
        /// Sizes are doubles with no range check, and a new instance has them at 0.
        /// </summary>
        public double HeadingOneSize { get; set; }

        public double HeadingTwoSize { get; set; }

        public double HeadingThreeSize { get; set; }

        public double HeadingFourSize { get; set; }

        public double HeadingFiveSize { get; set; }

        public double HeadingSixSize { get; set; }

        public double HeadingSevenSize { get; set; }

        public double HeadingEightSize { get; set; }

        public bool HeadingOneIsStruckout { get; set; }

        public bool HeadingTwoIsStruckout { get; set; }

        public bool HeadingThreeIsStruckout { get; set; }

        public bool HeadingFourIsStruckout { get; set; }

        public bool HeadingFiveIsStruckout { get; set; }

        public bool HeadingSixIsStruckout { get; set; }

        public bool HeadingSevenIsStruckout { get; set; }

        public bool HeadingEightIsStruckout { get; set; }

        public bool HeadingOneIsUnderlined { get; set; }

        public bool HeadingTwoIsUnderlined { get; set; }

        public bool HeadingThreeIsUnderlined { get; set; }

        public bool HeadingFourIsUnderlined { get; set; }

        public bool HeadingFiveIsUnderlined { get; set; }

        public bool HeadingSixIsUnderlined { get; set; }

        public bool HeadingSevenIsUnderlined { get; set; }

        public bool HeadingEightIsUnderlined { get; set; }

        /// <summary>
        /// The list formats for the eight levels use the Header prefix, unlike the Heading prefix
        /// of the other per-level groups, so search for both names when tracing one level.
        /// </summary>
        public string HeaderOneListFormat { get; set; }

        public string HeaderTwoListFormat { get; set; }

        public string HeaderThreeListFormat { get; set; }

        public string HeaderFourListFormat { get; set; }

        public string HeaderFiveListFormat { get; set; }

        public string HeaderSixListFormat { get; set; }

        public string HeaderSevenListFormat { get; set; }

        public string HeaderEightListFormat { get; set; }

        // ==================
        // Constructor
        // ==================

        public MacroSettings()
        {
        }
    }
}
