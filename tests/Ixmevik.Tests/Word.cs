using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Ixmevik.Settings;
using Microsoft.Office.Tools.Word;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Application = Microsoft.Office.Interop.Word.Application;
using Document = Microsoft.Office.Interop.Word.Document;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixmevik.Tests
{
    /// <summary>
    /// Tests that run in Word with the add-in started.
    /// </summary>
    public abstract class WordTests
    {
        /// <summary>
        /// Touching Word.AddIn runs the static constructor, so Word and the add-in start before any
        /// test body runs.
        /// </summary>
        protected WordTests()
        {
            Assert.NotNull(Word.AddIn);
        }
    }

    /// <summary>
    /// Plays Word's part for the tests: one Word and one add-in for the whole run, as Word loads it once,
    /// and the section files that the tests open.
    /// </summary>
    internal static class Word
    {
        public const string SavedFolder = "folder saved at the last shutdown";

        static Word()
        {
            // A fresh folder on each run, so that files from an earlier run cannot change counts
            // or names.
            if (Directory.Exists(Temp))
            {
                Directory.Delete(Temp, true);
            }

            Directory.CreateDirectory(Temp);
            // This is set before the first settings load below.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Temp);

            // What the settings file holds from an earlier Word session.
            UserSettings.Load();
            // A folder is saved and then cleared in memory. FolderAtStart then shows what the
            // add-in read back from the file during start-up.
            UserSettings.CurrentSettings.MainLastFolder = SavedFolder;
            UserSettings.Save();
            UserSettings.CurrentSettings.MainLastFolder = string.Empty;

            Application = new Application();
            var services = new ServiceContainer();
            // The add-in gets Word through this service container, so it works on this Application
            // instance.
            services.AddService(typeof(Application), Application);
            Factory = new ApplicationFactory();
            AddIn = new SpecDocument(Factory, services);
            // Initialize runs before FinishInitialization, in that order.
            AddIn.Initialize();
            AddIn.FinishInitialization();
            FolderAtStart = UserSettings.CurrentSettings.MainLastFolder;
        }

        public static string Temp { get; } = Path.Combine(Path.GetTempPath(), "ixmevik-tests");

        public static Application Application { get; }

        public static ApplicationFactory Factory { get; }

        public static SpecDocument AddIn { get; }

        public static string FolderAtStart { get; }

        /// <summary>Writes a section file: its Title, Keywords and paragraphs (style, text, left indent in points).</summary>
        public static string Write(string path, string title, string keywords, params (string Style, string Text, int Indent)[] paragraphs)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (WordprocessingDocument package = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = package.AddMainDocumentPart();
                // Each style name is written once. Its id drops the spaces ("Heading 1" becomes
                // "Heading1"), and paragraphs refer to it by that id.
                main.AddNewPart<StyleDefinitionsPart>().Styles = new W.Styles(paragraphs.Select(p => p.Style).Distinct()
                    .Select(s => new W.Style(new W.StyleName { Val = s }) { StyleId = s.Replace(" ", string.Empty), Type = W.StyleValues.Paragraph }));
                // The indent is written in twentieths of a point, so 36 pt becomes "720".
                // Preserved spacing keeps leading, trailing and doubled spaces.
                main.Document = new W.Document(new W.Body(paragraphs.Select(p => new W.Paragraph(
                    new W.ParagraphProperties(new W.ParagraphStyleId { Val = p.Style.Replace(" ", string.Empty) }, new W.Indentation { Left = (p.Indent * 20).ToString() }),
                    new W.Run(new W.Text(p.Text) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })))));
                package.PackageProperties.Title = title;
                package.PackageProperties.Keywords = keywords;
            }

            return path;
        }

        /// <summary>Writes a section file in the test folder and opens it as the add-in does.</summary>
        public static Document Open(string title, string keywords, params (string Style, string Text, int Indent)[] paragraphs)
        {
            // A new file name for each call, so tests never open one another's files.
            string path = Write(Path.Combine(Temp, Guid.NewGuid().ToString("N") + ".docx"), title, keywords, paragraphs);
            return Common.OpenDocument(AddIn, path);
        }

        public static void Close(Document document)
        {
            // The file is closed without saving, so it stays as written.
            document.Close(ref Common.WdDoNotSaveChanges, ref Common.TypeMissing, ref Common.TypeMissing);
        }

        /// <summary>The text of each paragraph, without its mark.</summary>
        public static List<string> Texts(Microsoft.Office.Interop.Word.Range range)
        {
            // Header and footer ranges often end with an empty paragraph, which shows up here as
            // "".
            return range.Paragraphs.Cast<Microsoft.Office.Interop.Word.Paragraph>().Select(p => p.Range.Text.TrimEnd('\r')).ToList();
        }
    }
}
