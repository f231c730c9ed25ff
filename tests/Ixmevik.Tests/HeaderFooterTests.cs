/*
 * Tests that open a generated section file in Word, set the header and footer options, run the
 * header/footer update and check the texts, fields, borders and tab stops it leaves in the first
 * section. UserSettings.CurrentSettings is shared by every test, so each test sets it up again
 * after opening its document and before Run. Each test then closes its document without saving.
 */
using System.Linq;
using Ixmevik.Enumerations;
using Ixmevik.Formatting;
using Ixmevik.Settings;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Ixmevik.Tests
{
    /// <summary>The headers and footers, made as DigiRibbon makes them.</summary>
    public class HeaderFooterTests : WordTests
    {
        /// <summary>
        /// Title becomes the section name and Keywords the section number. Paragraphs are Normal,
        /// unindented and numbered from 1; the tests expect 60 of them to fill two pages ("Page 1
        /// of 2") and 3 to fill one.
        /// </summary>
        private static Document OpenSection(int bodyParagraphs)
        {
            return Word.Open("Cast-in-Place Concrete", "033000",
                Enumerable.Range(1, bodyParagraphs).Select(n => ("Normal", $"Paragraph {n}", 0)).ToArray());
        }

        /// <summary>
        /// Resets to defaults first so no option left by an earlier test carries over. The project
        /// lines are lower case on purpose: the CSC and NMS headers show them capitalised, while
        /// the CSI footer keeps them as typed. The footer placeholders come out as 033000 and
        /// Cast-in-Place Concrete.
        /// </summary>
        private static void Settings(bool csc, bool nms, bool csi, bool simplex)
        {
            UserSettings.SetupDefaultSettings();
            MacroSettings settings = UserSettings.CurrentSettings;
            settings.HeaderCscStyle = csc;
            settings.HeaderNmsStyle = nms;
            settings.HeaderCsiStyle = csi;
            settings.HeaderSimplex = simplex;
            settings.HeaderProjectTextLineOne = "zalvedor tower";
            settings.HeaderProjectTextLineTwo = "montreal";
            settings.HeaderProjectDate = "2026-12-10";
            settings.HeaderAddPageXofY = true;
            settings.HeaderAddHorizontalLines = true;
            settings.HeaderIncludeFooter = true;
            settings.HeaderAddFooterLineSeparator = true;
            settings.HeaderFooterLeftText = "[SpecNumber]";
            settings.HeaderFooterCenterText = "Issued for Tender";
            settings.HeaderFooterRightText = "[SpecName]";
        }

        private static void Run()
        {
            // Builds the header/footer values from the document, then writes them into its headers
            // and footers.
            new ProjectHeaderFooter(Globals.SpecDocument).Update(Common.CreateZalvedorHeaderFooter(Globals.SpecDocument));
        }

        /// <summary>
        /// Only the first section is read; the test files have one section.
        /// </summary>
        private static Range Header(Document document, WdHeaderFooterIndex index) => document.Sections[1].Headers[index].Range;

        private static Range Footer(Document document, WdHeaderFooterIndex index) => document.Sections[1].Footers[index].Range;

        [Fact]
        public void CscHeaderDuplexWithPagesLinesAndFooter()
        {
            Document document = OpenSection(60);
            Settings(true, false, false, false);
            // Set after Settings, which would otherwise reset it; it makes the header show the
            // section name in capitals, where the other tests show "Cast-in-place Concrete".
            UserSettings.CurrentSettings.ArticlesTextCaseType = TextCaseType.UpperCase;
            Run();

            Range header = Header(document, WdHeaderFooterIndex.wdHeaderFooterPrimary);
            // Three tab-separated lines, then an empty last paragraph; the page line holds the
            // Page and NumPages fields checked next.
            Assert.Equal(new[] { "Zalvedor Tower\tSection 03 30 00", "Montreal\tCAST-IN-PLACE CONCRETE", "\tPage 1 of 2", string.Empty }, Word.Texts(header));
            Assert.Equal(new[] { WdFieldType.wdFieldPage, WdFieldType.wdFieldNumPages }, header.Fields.Cast<Field>().Select(f => f.Type).ToArray());
            // Top borders on the first line and on the empty last paragraph draw the two
            // horizontal rules; the second line has none.
            Assert.True(header.Paragraphs[1].Range.Borders[WdBorderType.wdBorderTop].Visible);
            Assert.False(header.Paragraphs[2].Range.Borders[WdBorderType.wdBorderTop].Visible);
            Assert.True(header.Paragraphs[4].Range.Borders[WdBorderType.wdBorderTop].Visible);
            Range even = Header(document, WdHeaderFooterIndex.wdHeaderFooterEvenPages);
            // The even-page header swaps the two columns, so the page line loses its leading tab.
            Assert.Equal(new[] { "Section 03 30 00\tZalvedor Tower", "CAST-IN-PLACE CONCRETE\tMontreal", "Page 1 of 2", string.Empty }, Word.Texts(even));
            Assert.True(even.Paragraphs[1].Range.Borders[WdBorderType.wdBorderTop].Visible);

            TabStops tabs = document.Styles[WdBuiltinStyle.wdStyleHeader].ParagraphFormat.TabStops;
            Assert.Equal(1, tabs.Count);
            Assert.Equal(WdTabAlignment.wdAlignTabRight, tabs[1].Alignment);
            // One right tab at 468 points, which is 6.5 inches at 72 points per inch.
            Assert.Equal(468f, tabs[1].Position);

            Range footer = Footer(document, WdHeaderFooterIndex.wdHeaderFooterPrimary);
            Assert.Equal("033000\tIssued for Tender\tCast-in-Place Concrete\r", footer.Text);
            Assert.True(footer.Paragraphs[1].Range.Borders[WdBorderType.wdBorderTop].Visible);
            // The even-page footer swaps the left and right texts.
            Assert.Equal("Cast-in-Place Concrete\tIssued for Tender\t033000\r", Footer(document, WdHeaderFooterIndex.wdHeaderFooterEvenPages).Text);
            // The header/footer update leaves the body text as it was.
            Assert.Equal("Paragraph 1", document.Paragraphs[1].Range.Text.TrimEnd('\r'));
            Word.Close(document);
        }

        [Fact]
        public void CscHeaderMovesTheThirdProjectLineToTheLastLineInItsFont()
        {
            Document document = OpenSection(3);
            Settings(true, false, false, true);
            MacroSettings settings = UserSettings.CurrentSettings;
            // With the third line moved down and a split count of 10, the section label and its
            // number fall on separate lines and the third header line keeps a no-break space in
            // its left column.
            settings.AlwaysShowThirdLineProjectOnLastLine = true;
            settings.HeaderSplitCount = 10;
            settings.HeaderProjectTextLineOne = "tower";
            settings.HeaderProjectTextLineThree = "quebec";
            settings.HeaderProjectTwo.Name = "Arial";
            settings.HeaderProjectThree.Name = "Courier New";
            Run();

            Range header = Header(document, WdHeaderFooterIndex.wdHeaderFooterPrimary);
            Assert.Equal(new[] { "Tower\tSection ", "Montreal\t03 30 00", "\u00A0\tCast-in-place Concrete", "Quebec\tPage 1 of 1", string.Empty }, Word.Texts(header));
            Range lastLine = header.Paragraphs[4].Range;
            // Collapsing the range to its start makes Font.Name report the font of the first
            // character (the moved project text) rather than a mix across the line.
            lastLine.End = lastLine.Start;
            Assert.Equal("Courier New", lastLine.Font.Name);
            Word.Close(document);
        }

        [Fact]
        public void NmsHeaderDuplexMirrorsTheEvenPages()
        {
            Document document = OpenSection(60);
            Settings(false, true, false, false);
            Run();

            // Word reports true as -1, so odd and even headers differ.
            Assert.Equal(-1, document.Sections[1].PageSetup.OddAndEvenPagesHeaderFooter);
            // Three columns, with the project date alone in the right column of the third line.
            Assert.Equal(new[] { "Zalvedor Tower\tCast-in-place Concrete\tSection 03 30 00", "Montreal\t\tPage 1 of 2", "\t\t2026-12-10", string.Empty },
                Word.Texts(Header(document, WdHeaderFooterIndex.wdHeaderFooterPrimary)));
            Assert.Equal(new[] { "Section 03 30 00\tCast-in-place Concrete\tZalvedor Tower", "Page 1 of 2\t\tMontreal", "2026-12-10", string.Empty },
                Word.Texts(Header(document, WdHeaderFooterIndex.wdHeaderFooterEvenPages)));
            // A centre and a right tab stop for the three columns.
            Assert.Equal(2, document.Styles[WdBuiltinStyle.wdStyleHeader].ParagraphFormat.TabStops.Count);

            Word.Close(document);
        }

        [Fact]
        public void CsiFooterCarriesTheSectionNumberWithThePage()
        {
            Document document = OpenSection(3);
            Settings(false, false, true, true);
            Run();

            Range footer = Footer(document, WdHeaderFooterIndex.wdHeaderFooterPrimary);
            // The footer starts with an empty paragraph; the section number is followed by a Page
            // field, giving "03 30 00-1" on page 1.
            Assert.Equal(new[] { string.Empty, "zalvedor tower\t 03 30 00-1\tCast-in-Place Concrete" }, Word.Texts(footer));
            Assert.Equal(WdFieldType.wdFieldPage, footer.Fields[1].Type);
            Assert.Equal(string.Empty, Header(document, WdHeaderFooterIndex.wdHeaderFooterPrimary).Text.TrimEnd('\r'));
            Assert.Equal("Normal", document.Styles[WdBuiltinStyle.wdStyleFooter].get_BaseStyle());

            // CSI style also adds the section number and name as centred paragraphs before the
            // body text.
            Assert.Equal(new[] { "Section 03 30 00", "Cast-in-place Concrete", "Paragraph 1" }, Word.Texts(document.Content).Take(3));
            Assert.Equal(WdParagraphAlignment.wdAlignParagraphCenter, document.Paragraphs[1].Alignment);
            Word.Close(document);
        }

        /// <summary>
        /// Runs with an English and a French set of placeholders; both must give the same footer.
        /// </summary>
        [Theory]
        [InlineData("[Filename]", "None")]
        [InlineData("[Nom de fichier]", "Aucun")]
        public void FooterOnlyLeavesTheHeaderEmpty(string fileName, string none)
        {
            Document document = OpenSection(3);
            Settings(false, false, false, true);
            UserSettings.CurrentSettings.HeaderFooterOnly = true;
            UserSettings.CurrentSettings.HeaderFooterLeftText = fileName;
            UserSettings.CurrentSettings.HeaderFooterCenterText = none;
            Run();

            Range footer = Footer(document, WdHeaderFooterIndex.wdHeaderFooterPrimary);
            Assert.Equal(string.Empty, Header(document, WdHeaderFooterIndex.wdHeaderFooterPrimary).Text.TrimEnd('\r'));
            Assert.Equal(WdFieldType.wdFieldFileName, footer.Fields[1].Type);
            // The file-name field shows the document's full path, and the "None" text leaves only
            // a no-break space in the centre.
            Assert.Equal($"{document.FullName}\t\u00A0\tCast-in-Place Concrete\r", footer.Text);
            Word.Close(document);
        }

        /// <summary>
        /// An empty title gives "ASSOCIATED SECTION"; with empty keywords the number is taken from
        /// the title, so "033000.doc" gives "03 30 00"; with both empty it is "00 00 00".
        /// </summary>
        [Theory]
        [InlineData("", "033000", "ASSOCIATED SECTION", "03 30 00")]
        [InlineData("033000.doc", "", "033000.DOC", "03 30 00")]
        [InlineData("", "", "ASSOCIATED SECTION", "00 00 00")]
        public void MissingTitleOrKeywordsAreMadeUp(string title, string keywords, string name, string number)
        {
            Document document = Word.Open(title, keywords, ("Normal", "Text", 0));
            UserSettings.SetupDefaultSettings();
            UserSettings.CurrentSettings.ArticlesTextCaseType = TextCaseType.UpperCase;
            // Only builds the header/footer values; nothing is written into the document.
            Headers.HeaderFooter headerFooter = Common.CreateZalvedorHeaderFooter(Globals.SpecDocument);
            Assert.Equal(name, headerFooter.SectionName);
            Assert.Equal(number, headerFooter.SectionNumber);
            Word.Close(document);
        }
    }
}
