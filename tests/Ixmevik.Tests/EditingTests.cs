/*
 * Integration tests that run the editing macros (clean-up, spec notes, section details, file-name
 * toggle and printing) against the test Word application, reached through Word.Open, Word.Write
 * and Word.AddIn. Settings live in the shared UserSettings.CurrentSettings, and the view and print
 * flags live in the shared application. Each test that changes them puts back the defaults and
 * ShowHiddenText, often in a finally block, and closes its documents so that later tests start
 * from the same state.
 */
using System;
using System.IO;
using System.Linq;
using Ixmevik.Formatting;
using Ixmevik.Settings;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Ixmevik.Tests
{
    /// <summary>The editing macros, run on the Word stand-in.</summary>
    public class EditingTests : WordTests
    {
        /// <summary>
        /// A six-paragraph section given as style, text and a number that is zero throughout. It
        /// gathers what the clean-up options target: square brackets, an "[OR]" choice, a bracketed
        /// lower-case "or", a run of underscores, and one paragraph in each of the two spec-note
        /// styles.
        /// </summary>
        private static readonly (string, string, int)[] Section =
        {
            ("Normal", "PART 1 GENERAL", 0),
            ("Normal", "Concrete [25 MPa] [OR]", 0),
            ("SpecNote", "Note to specifier: choose one.", 0),
            ("Normal", "Finish: ____ broom", 0),
            ("SpecNoteEnv", "Environmental note.", 0),
            ("Normal", "[or] END", 0)
        };

        [Fact]
        public void CleanupRemovesWhatItsOptionsName()
        {
            Document document = Word.Open("Concrete", "033000", Section);
            UserSettings.CurrentSettings.CleanupRemoveOrLines = true;
            UserSettings.CurrentSettings.CleanupRemoveSquareBrackets = true;
            UserSettings.CurrentSettings.CleanupDeleteUnderlineCharacters = true;
            UserSettings.CurrentSettings.CleanupRemoveSpecNotes = true;
            UserSettings.CurrentSettings.CleanupStartSpellCheck = true;
            Word.Application.ActiveWindow.View.ShowHiddenText = false;
            try
            {
                new SpecCleanup(Word.AddIn).Cleanup();
                // Expected: both spec-note paragraphs are gone, and bracketed text keeps its words
                // ("[25 MPa]" becomes "25 MPa"). "[OR]" is removed but its leading space stays.
                // The underscores vanish and leave both spaces. "[or] END" stays as a paragraph
                // with only its brackets removed.
                Assert.Equal(new[] { "PART 1 GENERAL", "Concrete 25 MPa ", "Finish:  broom", "or END" }, Word.Texts(document.Content));
                // ShowHiddenText was false before the run and must still be false afterwards, with
                // spell check requested as well.
                Assert.False(Word.Application.ActiveWindow.View.ShowHiddenText);
            }
            finally
            {
                // Restores the shared view flag, the settings and the open document even when an
                // assert fails.
                Word.Application.ActiveWindow.View.ShowHiddenText = true;
                UserSettings.SetupDefaultSettings();
                Word.Close(document);
            }
        }

        [Fact]
        public void CleanupWithNoOptionChangesNothing()
        {
            Document document = Word.Open("Concrete", "033000", Section);
            // Defaults are reset after opening so that no option left on by an earlier test can
            // change the text, which must then match Section paragraph for paragraph.
            UserSettings.SetupDefaultSettings();
            new SpecCleanup(Word.AddIn).Cleanup();
            Assert.Equal(Section.Select(p => p.Item2), Word.Texts(document.Content));
            Word.Close(document);
        }

        [Fact]
        public void SpecNotesAreHiddenNotPrintedThenDeleted()
        {
            Document document = Word.Open("Concrete", "033000", Section);
            // Hiding and not printing clear the shared view and print flags and mark both
            // spec-note styles hidden. Content.Text then leaves out the two hidden paragraphs,
            // paragraph marks included.
            SpecNotes.Visibility(Word.AddIn, false);
            SpecNotes.Printable(Word.AddIn, false);
            Assert.False(Word.Application.ActiveWindow.View.ShowHiddenText);
            Assert.False(Word.Application.Options.PrintHiddenText);
            Assert.Equal(1, Common.RetrieveStyle(document.Styles, "SpecNote").Font.Hidden);
            Assert.Equal(1, Common.RetrieveStyle(document.Styles, "SpecNoteEnv").Font.Hidden);
            Assert.Equal("PART 1 GENERAL\rConcrete [25 MPa] [OR]\rFinish: ____ broom\r[or] END\r", document.Content.Text);

            SpecNotes.Visibility(Word.AddIn, true);
            SpecNotes.Printable(Word.AddIn, true);
            Assert.True(Word.Application.ActiveWindow.View.ShowHiddenText);
            Assert.True(Word.Application.Options.PrintHiddenText);

            // With the notes visible again, DeleteNotes removes both spec-note paragraphs and
            // leaves the other four.
            SpecNotes.DeleteNotes(Word.AddIn);
            Assert.Equal(new[] { "PART 1 GENERAL", "Concrete [25 MPa] [OR]", "Finish: ____ broom", "[or] END" }, Word.Texts(document.Content));
            Word.Close(document);
        }

        [Fact]
        public void SectionDetailsAndEditsAreKeptWhenTheDocumentIsSaved()
        {
            // Starts from the placeholder name and number "000000", so the saved values can only
            // have come from Update.
            Document document = Word.Open("Old name", "000000", ("Normal", "[Text]", 0));
            string path = document.FullName;
            new SectionDetails(Word.AddIn).Update("Cast-in-Place Concrete", "033000");
            UserSettings.SetupDefaultSettings();
            UserSettings.CurrentSettings.CleanupRemoveSquareBrackets = true;
            new SpecCleanup(Word.AddIn).Cleanup();
            UserSettings.SetupDefaultSettings();
            // Closing with WdSaveChanges writes the file. Reopening it from its path shows the
            // title and keywords kept as built-in properties, and the brackets removed by the
            // clean-up.
            document.Close(ref Common.WdSaveChanges, ref Common.TypeMissing, ref Common.TypeMissing);

            document = Common.OpenDocument(Word.AddIn, path);
            var properties = (DocumentProperties)document.BuiltInDocumentProperties;
            Assert.Equal("Cast-in-Place Concrete", properties[WdBuiltInProperty.wdPropertyTitle].Value);
            Assert.Equal("033000", properties[WdBuiltInProperty.wdPropertyKeywords].Value);
            Assert.Equal(new[] { "Text" }, Word.Texts(document.Content));
            Word.Close(document);
        }

        [Fact]
        public void FileNamesToggleBetweenShortAndLong()
        {
            // Five files: a spaced number, a number with a dot suffix, no section details, a name
            // starting with "~", and a title with no number.
            string folder = Path.Combine(Word.Temp, "names");
            Word.Write(Path.Combine(folder, "a.docx"), "Cast-in-Place Concrete", "03 30 00", ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "b.docx"), "Unit Masonry", "042000.01", ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "c.docx"), string.Empty, string.Empty, ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "~d.docx"), "Temporary", "011000", ("Normal", "Text", 0));
            Word.Write(Path.Combine(folder, "e.docx"), "Formwork", string.Empty, ("Normal", "Text", 0));

            int openDocuments = Word.Application.Documents.Count;
            FileNameToggle.ChangeFileName(Word.AddIn, folder, false);
            // Short names are the number with its spaces removed. Files with no number, and the
            // "~" file, keep their names. Ordinal sorting puts "~" last.
            Assert.Equal(new[] { "033000.docx", "042000.01.docx", "c.docx", "e.docx", "~d.docx" }, Names(folder));

            FileNameToggle.ChangeFileName(Word.AddIn, folder, true);
            // Long names add " - " and the title. The toggle must also close every document it
            // opened, so the open-document count is unchanged.
            Assert.Equal(new[] { "033000 - Cast-in-Place Concrete.docx", "042000.01 - Unit Masonry.docx", "c.docx", "e.docx", "~d.docx" }, Names(folder));
            Assert.Equal(openDocuments, Word.Application.Documents.Count);
        }

        [Fact]
        public void PrintingAFilePrintsItsText()
        {
            string path = Word.Write(Path.Combine(Word.Temp, "print.docx"), "Concrete", "033000", ("Normal", "PART 1 GENERAL", 0), ("Normal", "1.1 SUMMARY", 0));
            object fileName = path;
            object copies = 2;
            object missing = Type.Missing;
            TextWriter console = Console.Out;
            var output = new StringWriter();
            // PrintOut is expected to write to Console.Out, so the output is captured in a
            // StringWriter and the console is restored in the finally block.
            Console.SetOut(output);
            try
            {
                Word.Application.ActivePrinter = "Plotter";
                Word.Application.PrintOut(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref copies,
                    ref missing, ref missing, ref missing, ref missing, ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            }
            finally
            {
                Console.SetOut(console);
            }

            // Each copy prints a "[printer] path" line and then one line per paragraph, so two
            // copies give the same block twice.
            string printed = $"[Plotter] {path}{Environment.NewLine}PART 1 GENERAL{Environment.NewLine}1.1 SUMMARY{Environment.NewLine}";
            Assert.Equal(printed + printed, output.ToString());
        }

        /// <summary>
        /// Ordinal ordering keeps the expected arrays free of culture sort rules.
        /// </summary>
        private static string[] Names(string folder) => Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }
}
