/*
 * Integration tests for the formatting macros on the test Word application. They cover paragraph
 * numbering schemes, turning a hand-numbered third-party section into heading styles, page and
 * font formatting from settings, switching units between SI, IP and both, and building a table of
 * contents from a folder of documents. Each test opens documents through Word.Open or Word.Write
 * and runs one macro class with Word.AddIn. It then asserts on text, styles, list levels or page
 * setup, closes its documents, and resets UserSettings where it changed them.
 */
using System;
using System.IO;
using System.Linq;
using Ixmevik.Enumerations;
using Ixmevik.Formatting;
using Ixmevik.Settings;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Ixmevik.Tests
{
    /// <summary>Paragraph numbers, third-party formatting, page and font formatting, units and the table of contents.</summary>
    public class FormattingTests : WordTests
    {
        /// <summary>
        /// Each paragraph's local style name in document order, compared against the expected style
        /// lists.
        /// </summary>
        private static string[] Styles(Document document) =>
            document.Paragraphs.Cast<Paragraph>().Select(p => ((Style)p.get_Style()).NameLocal).ToArray();

        [Fact]
        public void ParagraphNumbersChangeBetweenCsiAndCsc()
        {
            // One paragraph per heading level from 1 to 4, so a paragraph linked to the list
            // template exposes its levels.
            Document document = Word.Open("Concrete", "033000",
                ("Heading 1", "GENERAL", 0), ("Heading 2", "SUMMARY", 0), ("Heading 3", "Section includes", 0), ("Heading 4", "Forms", 0));
            UserSettings.SetupDefaultSettings();
            // The custom level-5 format "%i." is expected to give lowercase Roman numbering, as
            // asserted below.
            UserSettings.CurrentSettings.HeaderFiveListFormat = "%i.";
            var numbers = new ParagraphNumbers(Word.AddIn);

            numbers.ChangeToCsi();
            // Paragraph 3 is the Heading 3 paragraph. ListLevels is indexed from 1, so levels[3]
            // is the third level.
            ListLevels levels = document.Paragraphs[3].Range.ListFormat.ListTemplate.ListLevels;
            // CSI: level 3 is an uppercase letter and level 4 an arabic number, each followed by a
            // dot, and level 3 is linked to Heading 3.
            Assert.Equal("%3.", levels[3].NumberFormat);
            Assert.Equal(WdListNumberStyle.wdListNumberStyleUppercaseLetter, levels[3].NumberStyle);
            Assert.Equal("%4.", levels[4].NumberFormat);
            Assert.Equal(WdListNumberStyle.wdListNumberStyleArabic, levels[4].NumberStyle);
            Assert.Equal("Heading 3", levels[3].LinkedStyle);
            Assert.Equal(WdListNumberStyle.wdListNumberStyleLowercaseRoman, levels[5].NumberStyle);

            numbers.ChangeToCsc();
            // The levels are read again after the change. CSC puts the dot in front (".%3",
            // ".%4"), uses arabic numbers at level 3, and shows level 1 as "Part 1".
            levels = document.Paragraphs[4].Range.ListFormat.ListTemplate.ListLevels;
            Assert.Equal(".%3", levels[3].NumberFormat);
            Assert.Equal(WdListNumberStyle.wdListNumberStyleArabic, levels[3].NumberStyle);
            Assert.Equal(".%4", levels[4].NumberFormat);
            Assert.Equal("Part %1", levels[1].NumberFormat);
            Word.Close(document);
            UserSettings.SetupDefaultSettings();
        }

        [Fact]
        public void ThirdPartySectionTakesTheHeadingStyles()
        {
            // A section typed as plain Normal paragraphs with hand numbering: "PART 1 – GENERAL"
            // with an en dash, "1.1" articles, and ".1" items indented by 36 or 72.
            Document document = Word.Open("Concrete", "033000",
                ("Normal", "SECTION 03 30 00", 0),
                ("Normal", "PART 1 \u2013 GENERAL", 0),
                ("Normal", "1.1 SUMMARY", 0),
                ("Normal", ".1 Section includes concrete.", 36),
                ("Normal", ".1 Footings.", 72),
                ("Normal", ".2 Related sections.", 36),
                ("Normal", "1.2 REFERENCES", 0),
                ("Normal", ".1 CSA A23.1.", 36));
            // Direct bold on paragraph 4 checks that applying a heading style removes character
            // formatting typed by hand.
            document.Paragraphs[4].Range.Font.Bold = 1;
            UserSettings.SetupDefaultSettings();

            new SectionStyle(Word.AddIn).Update(true);

            // Typed numbers and the "PART 1 –" prefix are stripped, and the SECTION line stays
            // Normal. Nesting follows text and indent: "1.1" goes to Heading 2, indent 36 to
            // Heading 3, and indent 72 to Heading 4.
            Assert.Equal(new[] { "SECTION 03 30 00", "GENERAL", "SUMMARY", "Section includes concrete.", "Footings.", "Related sections.", "REFERENCES", "CSA A23.1." },
                Word.Texts(document.Content));
            Assert.Equal(new[] { "Normal", "Heading 1", "Heading 2", "Heading 3", "Heading 4", "Heading 3", "Heading 2", "Heading 3" }, Styles(document));
            // Direct bold and indent are gone, and the new headings take the CSC ".%3" format.
            Assert.Equal(0, document.Paragraphs[4].Range.Font.Bold);
            Assert.Equal(0f, document.Paragraphs[5].LeftIndent);
            Assert.Equal(".%3", document.Paragraphs[4].Range.ListFormat.ListTemplate.ListLevels[3].NumberFormat);
            Word.Close(document);
        }

        [Fact]
        public void PageAndFontFormattingIsApplied()
        {
            // Headings in lower or mixed case let the case rules show in the text, while body and
            // note text must keep theirs.
            Document document = Word.Open("Concrete", "033000",
                ("Heading 1", "general", 0), ("Heading 2", "summary of WORK", 0), ("Normal", "Body text.", 0), ("SpecNote", "Note.", 0), ("SpecNoteEnv", "Green note.", 0));
            UserSettings.SetupDefaultSettings();
            MacroSettings settings = UserSettings.CurrentSettings;
            // Margins and header and footer distances are in points, read back below from the
            // first section's PageSetup in the same order.
            settings.FormattingTextMarginTop = 72;
            settings.FormattingTextMarginBottom = 54;
            settings.FormattingTextMarginLeft = 90;
            settings.FormattingTextMarginRight = 36;
            settings.FormattingHeaderMargin = 30;
            settings.FormattingFooterMargin = 20;
            settings.FormattingDefault.Name = "Arial";
            settings.FormattingParts.FontSize = 14;
            // -1 is Word's true value for font flags, matching the Bold and Italic asserts below.
            settings.FormattingParts.Bold = -1;
            settings.FormattingArticles.Italic = -1;
            settings.FormattingNotes.Name = "Courier New";
            // Parts (Heading 1) go to upper case and articles (Heading 2) to proper case, as the
            // asserts on those styles show.
            settings.TextCaseTypeParts = TextCaseType.UpperCase;
            settings.TextCaseTypeArticles = TextCaseType.ProperCase;

            new SpecFormatting(Word.AddIn).Update();

            PageSetup setup = document.Sections[1].PageSetup;
            Assert.Equal(new[] { 72f, 54f, 90f, 36f, 30f, 20f },
                new[] { setup.TopMargin, setup.BottomMargin, setup.LeftMargin, setup.RightMargin, setup.HeaderDistance, setup.FooterDistance });
            Assert.Equal("Arial", document.Styles[WdBuiltinStyle.wdStyleNormal].Font.Name);
            Assert.Equal(14f, document.Styles[WdBuiltinStyle.wdStyleHeading1].Font.Size);
            Assert.Equal(-1, document.Styles[WdBuiltinStyle.wdStyleHeading1].Font.Bold);
            Assert.Equal(-1, document.Styles[WdBuiltinStyle.wdStyleHeading2].Font.Italic);
            Assert.Equal("Courier New", Common.RetrieveStyle(document.Styles, "SpecNote").Font.Name);
            Assert.Equal("Courier New", Common.RetrieveStyle(document.Styles, "SpecNoteEnv").Font.Name);
            // Proper case turns "summary of WORK" into "Summary Of Work": every word capitalized,
            // the rest lowered.
            Assert.Equal(new[] { "GENERAL", "Summary Of Work", "Body text.", "Note.", "Green note." }, Word.Texts(document.Content));
            Word.Close(document);

            // A second document, with the settings unchanged, is expected to take the same font
            // and case rules.
            document = Word.Open("Masonry", "042000", ("Heading 1", "general", 0), ("Normal", "Body text.", 0));
            new SpecFormatting(Word.AddIn).Update();
            Assert.Equal("Arial", document.Styles[WdBuiltinStyle.wdStyleNormal].Font.Name);
            Assert.Equal(new[] { "GENERAL", "Body text." }, Word.Texts(document.Content));
            Word.Close(document);
            UserSettings.SetupDefaultSettings();
        }

        [Fact]
        public void UnitsShowSiIpOrBoth()
        {
            // Each value is written as SI followed by IP in parentheses. "(see Section 03 20 00)"
            // is not a unit and must survive every switch.
            Document document = Word.Open("Concrete", "033000",
                ("Normal", "Slab 150 mm (6 in) thick, 25 MPa (3600 psi) concrete.", 0),
                ("Normal", "Bars at 300 mm (12 in) (see Section 03 20 00).", 0));
            View view = Word.Application.ActiveWindow.View;
            try
            {
                // Hidden text is off, so Word.Texts shows only visible text. Going from SI to IP
                // and then to both brings the other values back, so each switch keeps the other
                // unit's text in the document.
                view.ShowHiddenText = false;
                SpecUnits.ChangeUnitsToSi(Word.AddIn);
                Assert.Equal(new[] { "Slab 150 mm thick, 25 MPa concrete.", "Bars at 300 mm (see Section 03 20 00)." }, Word.Texts(document.Content));

                SpecUnits.ChangeUnitsToIp(Word.AddIn);
                Assert.Equal(new[] { "Slab 6 in thick, 3600 psi concrete.", "Bars at 12 in (see Section 03 20 00)." }, Word.Texts(document.Content));

                SpecUnits.KeepBothUnits(Word.AddIn);
                Assert.Equal(new[] { "Slab 150 mm (6 in) thick, 25 MPa (3600 psi) concrete.", "Bars at 300 mm (12 in) (see Section 03 20 00)." }, Word.Texts(document.Content));
                Assert.False(view.ShowHiddenText);
            }
            finally
            {
                view.ShowHiddenText = true;
                Word.Close(document);
            }
        }

        [Fact]
        public void TableOfContentsListsTheFolderBySection()
        {
            // Sections from divisions 03 and 04 in file names that do not follow number order (a
            // is 035000, b is 031100), plus a "~" file that must be left out.
            string folder = Path.Combine(Word.Temp, "toc");
            Word.Write(Path.Combine(folder, "a.docx"), "Concrete Finishing", "035000", ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "b.docx"), "Concrete Forming", "031100", ("Normal", "Text", 0));
            string concrete = Word.Write(Path.Combine(folder, "c.docx"), "Cast-in-Place Concrete", "033000", ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "d.docx"), "Unit Masonry", "042000", ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "~c.docx"), "Temporary", "011000", ("Normal", "Text", 0));
            // The file date as the table is expected to show it in its third column in the second
            // run.
            string date = File.GetLastWriteTime(concrete).ToShortDateString();

            // A document with a line of text: the table starts on a new paragraph below it.
            Document toc = Word.Open("Table of Contents", "000110", ("Normal", "TABLE OF CONTENTS", 0));
            // With all three flags false, the expected table lists only divisions that have
            // sections, without dates or hyperlinks. The run below, with all flags true, adds
            // those.
            new SpecToc(Word.AddIn).CreateTableOfContents(folder, false, false, false);
            Assert.Same(toc, Word.Application.ActiveDocument);
            // Division headings come from the first two digits of the number, and sections sort by
            // number rather than by file name. Each line is the spaced number, a tab, and the
            // title.
            Assert.Equal(new[] { "TABLE OF CONTENTS", "DIVISION 03 - CONCRETE", "03 11 00\tConcrete Forming", "03 30 00\tCast-in-Place Concrete", "03 50 00\tConcrete Finishing", "DIVISION 04 - MASONRY", "04 20 00\tUnit Masonry" },
                Word.Texts(toc.Content).Where(t => t.Length > 0));
            // The existing title line stays left-aligned, division lines are centred, and section
            // lines are left-aligned.
            Assert.Equal(WdParagraphAlignment.wdAlignParagraphLeft, toc.Paragraphs[1].Alignment);
            Assert.Equal(WdParagraphAlignment.wdAlignParagraphCenter, toc.Paragraphs[2].Alignment);
            Assert.Equal(WdParagraphAlignment.wdAlignParagraphLeft, toc.Paragraphs[3].Alignment);
            Assert.Equal(0, toc.Hyperlinks.Count);
            Word.Close(toc);

            // The same sections in the other files, so that one of the two runs reads them out of order.
            Word.Write(Path.Combine(folder, "a.docx"), "Concrete Forming", "031100", ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "b.docx"), "Concrete Finishing", "035000", ("Normal", "Text", 0));
            // Starting from one empty paragraph, the table begins at the very top, where division
            // 00 is expected even though no section belongs to it.
            toc = Word.Open("Table of Contents", "000110", ("Normal", string.Empty, 0));
            new SpecToc(Word.AddIn).CreateTableOfContents(folder, true, true, true);
            var lines = Word.Texts(toc.Content).Where(t => t.Length > 0).ToList();
            // The count covers every division heading, including divisions without sections, plus
            // the four sections.
            Assert.Equal(39, lines.Count);
            Assert.Equal("DIVISION 00 - PROCUREMENT AND CONTRACTING REQUIREMENTS", Word.Texts(toc.Content)[0]);
            Assert.Equal(new[] { "DIVISION 03 - CONCRETE", "03 11 00\tConcrete Forming\t" + date, $"03 30 00\tCast-in-Place Concrete\t{date}", "03 50 00\tConcrete Finishing\t" + date },
                lines.SkipWhile(l => !l.StartsWith("DIVISION 03")).Take(4));
            // One hyperlink per listed section, with the "~" file excluded. Each link's address is
            // its file's full path.
            Assert.Equal(4, toc.Hyperlinks.Count);
            Assert.Equal(concrete, toc.Hyperlinks.Cast<Hyperlink>().Single(h => h.Range.Text.StartsWith("03 30 00")).Address);
            Word.Close(toc);
        }
    }
}
