namespace Ixmevik.Formatting
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;

    /// <summary>
    /// Creates the table of contents of the sections in a folder, under their MasterFormat divisions.
    /// </summary>
    internal sealed class SpecToc
    {
        private readonly SpecDocument _specDocument;

        /// <summary>
        /// Gets the Specification Application Document.
        /// </summary>
        private Document Document => _specDocument.Application.ActiveDocument;

        /// <summary>
        /// Gets the current selection in the document.
        /// </summary>
        private Selection CurrentSelection => _specDocument.Application.Selection;

        /// <summary>
        /// Construct class with spec document.
        /// </summary>
        public SpecToc(SpecDocument specDocument)
        {
            _specDocument = specDocument;
        }

        /// <summary>
        /// Type the table of contents of a folder's sections into the active document.
        /// </summary>
        /// <param name="strFolder">Folder of the sections.</param>
        /// <param name="bAppendFileDate">Whether each section ends with its file's date.</param>
        /// <param name="bShowEmptyDivisions">Whether divisions without a section are listed.</param>
        /// <param name="bAddHyperlinks">Whether each section links to its file.</param>
        public void CreateTableOfContents(string strFolder, bool bAppendFileDate, bool bShowEmptyDivisions, bool bAddHyperlinks)
        {
            List<string[]> sections = RetrieveSections(strFolder);
            Dictionary<string, string> divisions = RetrieveDivisions();

            Common.EndKey(_specDocument);
            // If the last paragraph already holds text, a new paragraph is started so the first
            // division heading gets its own line.
            if (CurrentSelection.Paragraphs[1].Range.Start < CurrentSelection.Start)
            {
                CurrentSelection.TypeParagraph();
            }

            // Divisions are the shipped division codes plus the first two characters of every
            // section number, sorted. A section whose division is not in the list still gets a
            // heading. For example, section "092900" falls under "09".
            foreach (string strDivision in divisions.Keys.Union(sections.Select(s => s[0].Substring(0, 2))).OrderBy(d => d))
            {
                List<string[]> divisionSections = sections.Where(s => s[0].StartsWith(strDivision)).ToList();
                if (divisionSections.Count == 0 && !bShowEmptyDivisions)
                {
                    continue;
                }

                // With no known title, strTitle is null. "DIVISION 09 - " is then trimmed to
                // "DIVISION 09".
                divisions.TryGetValue(strDivision, out string strTitle);
                CurrentSelection.ParagraphFormat.Alignment = (WdParagraphAlignment)Common.WdAlignParagraphCenter;
                CurrentSelection.TypeText($"DIVISION {strDivision} - {strTitle}".ToUpper().Trim(' ', '-'));
                CurrentSelection.TypeParagraph();
                CurrentSelection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;

                // The start of this division's section lines is recorded so that only those lines
                // are selected and passed to SelectionSort.
                object start = CurrentSelection.Start;
                foreach (string[] section in divisionSections)
                {
                    CreateSectionLine(section, bAppendFileDate, bAddHyperlinks);
                }

                object end = CurrentSelection.Start;
                Document.Range(ref start, ref end).Select();
                new SelectionSort().Sort(_specDocument);
                // The cursor goes back to the end so the next division is typed after this one.
                Common.EndKey(_specDocument);
            }
        }

        /// <summary>
        /// Type one section: its number, its title, and the file's date, linked to its file if asked.
        /// </summary>
        private void CreateSectionLine(string[] section, bool bAppendFileDate, bool bAddHyperlinks)
        {
            // Starting here, the hyperlink covers the number, title and date but not the paragraph
            // mark.
            object start = CurrentSelection.Start;
            CurrentSelection.TypeText($"{section[0]}\t{section[1]}");
            if (bAppendFileDate)
            {
                // The tab stop at the text width is where the date goes.
                CurrentSelection.ParagraphFormat.TabStops.Add(Common.RetrieveTextWidth(Document), ref Common.WdAlignTabRight, ref Common.WdTabLeaderDots);
                // This is the file's last write time, in the current culture's short date format.
                CurrentSelection.TypeText($"\t{File.GetLastWriteTime(section[2]).ToShortDateString()}");
            }

            if (bAddHyperlinks)
            {
                object end = CurrentSelection.Start;
                object address = section[2];
                Document.Hyperlinks.Add(Document.Range(ref start, ref end), ref address, ref Common.TypeMissing,
                    ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing);
            }

            CurrentSelection.TypeParagraph();
        }

        /// <summary>
        /// Read the number and title of each section in the folder: number, title and file name.
        /// </summary>
        private List<string[]> RetrieveSections(string strFolder)
        {
            var sections = new List<string[]>();
            foreach (string strFileName in Directory.GetFiles(strFolder))
            {
                // Do not open any temporary files
                if (Path.GetFileName(strFileName).StartsWith("~")
                    || !(strFileName.ToUpper().EndsWith(".DOC") || strFileName.ToUpper().EndsWith(".DOCX")))
                {
                    continue;
                }

                // Each file is opened only to read its Keywords and Title properties, then closed
                // without saving.
                Document document = Common.OpenDocument(_specDocument, strFileName);
                var properties = document.BuiltInDocumentProperties as DocumentProperties;
                string strNumber = Common.ParseSectionNumber(Common.StripSectionNumber(properties[WdBuiltInProperty.wdPropertyKeywords].Value.ToString()));
                string strTitle = properties[WdBuiltInProperty.wdPropertyTitle].Value.ToString();
                document.Close(ref Common.WdDoNotSaveChanges, ref Common.TypeMissing, ref Common.TypeMissing);

                // Numbers shorter than two characters are dropped, since the division is taken
                // from the first two characters.
                if (strNumber.Length >= 2)
                {
                    sections.Add(new[] { strNumber, strTitle, strFileName });
                }
            }

            return sections;
        }

        /// <summary>
        /// Read the MasterFormat division titles that ship with the add-in.
        /// </summary>
        private static Dictionary<string, string> RetrieveDivisions()
        {
            // Each resource line is "code<TAB>title" and blank lines are skipped. A line without a
            // tab, or a repeated code, throws.
            using (var reader = new StreamReader(typeof(SpecToc).Assembly.GetManifestResourceStream("Ixmevik.Formatting.MasterFormatDivisions.txt")))
            {
                return reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(line => line.Split('\t'))
                    .ToDictionary(parts => parts[0], parts => parts[1]);
            }
        }
    }
}
