/*
 * Rebuilds the page headers and footers of the Word document that the add-in's application
 * currently has active, following the format flags on a headers HeaderFooter object and the user
 * settings. Update runs the steps in a fixed order: clear every existing header and footer, remove
 * any CSITitle text, set up odd/even and first-page behaviour, apply styles, switch the view, then
 * build a CSC or NMS header or a CSI footer. After that it returns to the body for the CSI section
 * heading and may build a footer. The private helpers all work on the same active document and
 * shared Selection, so each depends on where the one before left the selection and view.
 */
namespace Ixmevik.Formatting
{
    using System;
    using System.Windows.Forms;
    using Ixmevik.Settings;
    using Headers;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using HeaderFooter = Ixmevik.Headers.HeaderFooter;

    /// <summary>
    /// This class will hold the project header and footer.
    /// </summary>
    internal sealed partial class ProjectHeaderFooter
    {
        /// <summary>
        /// The document is never stored; every access to Document or CurrentSelection goes back
        /// through this object's Application, so each call acts on whichever Word document is
        /// active at that moment.
        /// </summary>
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
        /// <param name="specDocument"></param>
        public ProjectHeaderFooter(SpecDocument specDocument)
        {
            _specDocument = specDocument;
        }

        /// <summary>
        /// Update the document header.
        /// </summary>
        /// <param name="headerFooter">Header and footer information.</param>
        public void Update(HeaderFooter headerFooter)
        {
            // Any exception from a step is caught below, shown in a message box and logged. The
            // steps after the failing one are skipped, and nothing is thrown to the caller.
            try
            {
                Common.LogDebugMessage("Deleting Headers and Footers");
                // Existing header and footer text is removed before any new content is written.
                DeleteHeadersAndFooters();
                Common.LogDebugMessage("Checking for Csi");
                // DeleteCsiTitle looks up the CSITitle style to use in its search, so it is called
                // only when that style exists in the document.
                if (Common.StyleExists(Document.Styles, "CSITitle"))
                {
                    Common.LogDebugMessage("CSI Found, deleting");
                    DeleteCsiTitle();
                }

                Common.LogDebugMessage("Setting up printing type");
                SetupPrintingType(headerFooter.PrintDuplex);
                Common.LogDebugMessage("Checking styles");
                // CSC and NMS share one style setup, and the boolean chooses the NMS variant.
                // Every other format gets the normal style.
                if (headerFooter.IsCscFormat || headerFooter.IsNmsFormat)
                {
                    Common.LogDebugMessage("Setting header/footer to Csc/Nms Styles");
                    SetHeaderFooterToCscNmsStyles(headerFooter.IsNmsFormat);
                }
                else
                {
                    Common.LogDebugMessage("Setting header/footer to Normal Style");
                    SetHeaderFooterToNormalStyle();
                }

                Common.LogDebugMessage("Opening the first header pane");
                // This runs after the styles are set and before any header builder, so the
                // builders work in print view with no split pane.
                OpenFirstHeaderPane();
                Common.LogDebugMessage("Checking for CSC Format");
                // Only the first true flag in the order CSC, NMS, CSI chooses a builder. For
                // example, with IsCscFormat and IsCsiFormat both true, a CSC header is created and
                // no CSI footer, yet the CSI page heading below is still added because that check
                // tests IsCsiFormat on its own.
                if (headerFooter.IsCscFormat)
                {
                    Common.LogDebugMessage("Creating CSC Header Constructor");
                    var cscHeader = headerFooter.CreateCscHeader(_specDocument);
                    Common.LogDebugMessage("Creating CSC Header");
                    cscHeader.CreateHeader(headerFooter);
                    Common.LogDebugMessage("Checking if we are to show lines (CSC)");
                    if (headerFooter.ShowHeaderLines)
                    {
                        Common.LogDebugMessage("Showing Lines in CSC");
                        // CSC and NMS headers use the same line routine.
                        ApplyNmsLines();
                    }
                }
                else if (headerFooter.IsNmsFormat)
                {
                    Common.LogDebugMessage("Creating NMS Header Constructor");
                    var nmsHeader = headerFooter.CreateNmsHeader(_specDocument);
                    Common.LogDebugMessage("Creating NMS Header");
                    nmsHeader.CreateHeader(headerFooter);
                    Common.LogDebugMessage("Checking if we are to show lines (CSC)");
                    if (headerFooter.ShowHeaderLines)
                    {
                        Common.LogDebugMessage("Showing Lines in NMS");
                        ApplyNmsLines();
                    }
                }
                else if (headerFooter.IsCsiFormat)
                {
                    Common.LogDebugMessage("Creating CSI Footer Constructor");
                    var csiFooter = headerFooter.CreateCsiFooter(_specDocument);
                    Common.LogDebugMessage("Creating CSI Footer");
                    csiFooter.CreateFooter(headerFooter);
                }

                Common.LogDebugMessage("Seeking for the main document");
                // Moving the view back to the main document lets the heading typed by
                // CreateCsiPageHeading go into the body text rather than into a header pane.
                _specDocument.Application.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
                Common.LogDebugMessage("Checking if we need to add a CSI Page heading");
                if (headerFooter.IsCsiFormat)
                {
                    Common.LogDebugMessage("Adding CSI Page Heading");
                    CreateCsiPageHeading(headerFooter);
                }

                Common.LogDebugMessage("Checking Show footer variable");
                // These two checks only write log messages. Whether a footer is created depends on
                // the user settings tested below.
                if (headerFooter.ShowFooter)
                {
                    Common.LogDebugMessage("Yes we are to show a footer");
                }

                Common.LogDebugMessage("Checking if we are CSI format");
                if (!headerFooter.IsCsiFormat)
                {
                    Common.LogDebugMessage("We are not CSI format");
                }

                Common.LogDebugMessage("Checking both together");
                // A footer is built only when the current user settings include a footer and do
                // not use the CSI style. The flags on headerFooter have no effect on this choice.
                if (UserSettings.CurrentSettings.HeaderIncludeFooter && !UserSettings.CurrentSettings.HeaderCsiStyle)
                {
                    Common.LogDebugMessage("Creating a footer");
                    CreateFooter(headerFooter);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error: " + ex.Message, "Zalvedor Spec Macro", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Common.LogErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Create text in the footer.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="str"></param>
        private void CreateFooterText(Range range, string str)
        {
            // The \p switch on the FILENAME field makes it show the full path. The date field is
            // given no format switch.
            object objFileNameFieldFormat = "\\p ";
            object objDateFieldFormat = "";
            object objPreserveFormatting = true;

            // The Title and Keywords built-in properties are the ones that SectionDetails.Update
            // writes with the section name and number. Here Keywords supplies [SpecNumber] and
            // Title supplies [SpecName].
            DocumentProperties objProperties = Document.BuiltInDocumentProperties as DocumentProperties;
            var projectTitle = objProperties[WdBuiltInProperty.wdPropertyTitle];
            var projectKeywords = objProperties[WdBuiltInProperty.wdPropertyKeywords];

            // English and French placeholder names lead to the same action. Any other string is
            // inserted literally, so "Page" is written as the text "Page".
            switch (str)
            {
                case "[Filename]":
                case "[Nom de fichier]":
                    Document.Fields.Add(range, ref Common.WdFieldFileName, ref objFileNameFieldFormat, ref objPreserveFormatting);
                    break;
                case "[Date]":
                    Document.Fields.Add(range, ref Common.WdFieldDate, ref objDateFieldFormat, ref objPreserveFormatting);
                    break;
                case "[SpecNumber]":
                    range.InsertAfter(projectKeywords.Value.ToString());
                    break;
                case "[SpecName]":
                    range.InsertAfter(projectTitle.Value.ToString());
                    break;
                case "None":
                case "Aucun":
                    // A non-breaking space is inserted instead of the word None or Aucun.
                    range.InsertAfter("\u00A0");
                    break;
                default:
                    range.InsertAfter(str);
                    break;
            }
        }

        /// <summary>
        /// Create the page headings in the body of the file
        /// after the header.
        /// </summary>
        /// <param name="headerFooter"></param>
        private void CreateCsiPageHeading(HeaderFooter headerFooter)
        {
            // Errors are swallowed, so a failure partway through can leave a partly typed heading
            // in the body.
            try
            {
                Common.HomeKey(_specDocument);
                CurrentSelection.Paragraphs.Add(ref Common.TypeMissing);
                // For example, a SectionNumber of "09 21 16" is typed as "Section 09 21 16". The
                // section name follows in a new paragraph after the style is applied.
                CurrentSelection.TypeText($"Section {headerFooter.SectionNumber}");
                if (Common.StyleExists(Document.Styles, "CSITitle"))
                {
                    object changeStyle = Common.RetrieveStyle(Document.Styles, "CSITitle");
                    CurrentSelection.set_Style(ref changeStyle);
                }
                else
                {
                    // When CSITitle is missing, the line is centred and made bold instead. -1 is
                    // Word's value for true.
                    CurrentSelection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    CurrentSelection.Font.Bold = -1;
                }
                CurrentSelection.TypeParagraph();
                CurrentSelection.TypeText(headerFooter.SectionName);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The method is used to open a new header pane to work with.
        /// </summary>
        private void OpenFirstHeaderPane()
        {
            //	open the first new pane
            if (_specDocument.Application.ActiveWindow.View.SplitSpecial != WdSpecialPane.wdPaneNone)
                _specDocument.Application.ActiveWindow.Panes[1].Close();

            // Header and footer seek views in Word work in print layout, so the view is set to
            // print layout before any header is built.
            _specDocument.Application.ActiveWindow.ActivePane.View.Type = WdViewType.wdPrintView;
        }

        /// <summary>
        /// Determine whether the file will be printed duplex.
        /// </summary>
        /// <param name="bPrintDuplex"></param>
        private void SetupPrintingType(bool bPrintDuplex)
        {
            // Only the first section is changed. -1 (Word true) gives separate odd and even page
            // headers when the output is duplex.
            Document.Sections.First.PageSetup.OddAndEvenPagesHeaderFooter = bPrintDuplex ? -1 : 0;
            // With this off, the first page uses the same header and footer as the other pages.
            Document.Sections.First.PageSetup.DifferentFirstPageHeaderFooter = 0;
        }

        /// <summary>
        /// Delete the Csi Title object.
        /// </summary>
        private void DeleteCsiTitle()
        {
            try
            {
                // The Find object of the shared selection is limited to the CSITitle style, and
                // Format is set so the search matches by that formatting.
                var findExecute = new FindExecute();
                object changeStyle = Common.RetrieveStyle(Document.Styles, "CSITitle");
                _specDocument.Application.Selection.Find.set_Style(ref changeStyle);
                _specDocument.Application.Selection.Find.Replacement.ClearFormatting();
                findExecute.Format = true;
                findExecute.Forward = true;
                findExecute.SetFindReplaceText(string.Empty, "^s");
                // Each successful Execute leaves the match selected, which is then deleted. The
                // loop stops when Execute reports no further match.
                while (findExecute.Execute(_specDocument))
                    _specDocument.Application.Selection.Delete(ref Common.TypeMissing, ref Common.TypeMissing);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Method that deletes all headers and footers in the document.
        /// </summary>
        private void DeleteHeadersAndFooters()
        {
            // A failure here shows a message but is not rethrown, so Update goes on with the
            // remaining steps.
            try
            {
                Common.HomeKey(_specDocument);
                // For every section, every footer and then every header in its collection has its
                // range emptied.
                foreach (Section section in Document.Sections)
                {
                    foreach (Microsoft.Office.Interop.Word.HeaderFooter destroyFooter in section.Footers)
                    {
                        destroyFooter.Range.Select();
                        destroyFooter.Range.Delete(ref Common.TypeMissing, ref Common.TypeMissing);
                    }

                    foreach (Microsoft.Office.Interop.Word.HeaderFooter destroyHeader in section.Headers)
                    {
                        destroyHeader.Range.Select();
                        destroyHeader.Range.Delete(ref Common.TypeMissing, ref Common.TypeMissing);
                    }
                }
                Common.HomeKey(_specDocument);
                // The find formatting is cleared, so the style search set up later in
                // DeleteCsiTitle starts from cleared formatting.
                _specDocument.Application.Selection.Find.ClearFormatting();
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Error deleting headers and footers: " + ex.Message );
            }
        }

        /// <summary>
        /// Method used to apply the NMS lines to the header.
        /// </summary>
        private void ApplyNmsLines()
        {
            // Only the headers of section 1 are given lines.
            try
            {
                foreach (Microsoft.Office.Interop.Word.HeaderFooter objHeader in Document.Sections[1].Headers)
                {
                    var iParagraphCount = 0;
                    // A top border goes on the first paragraph and on the first paragraph whose
                    // text is only a paragraph mark, and then the loop stops. For example, with
                    // paragraphs "Project", "Spec", empty, "Page", the borders go on the first and
                    // third paragraphs.
                    foreach (Paragraph objParagraph in objHeader.Range.Paragraphs)
                    {
                        if (iParagraphCount == 0)
                        {
                            objParagraph.Range.Select();
                            objParagraph.Range.Borders[WdBorderType.wdBorderTop].Visible = true;
                        }

                        if (objParagraph.Range.Text == null || objParagraph.Range.Text.Equals("\r"))
                        {
                            objParagraph.Range.Select();
                            objParagraph.Range.Borders[WdBorderType.wdBorderTop].Visible = true;
                            break;
                        }
                        iParagraphCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the rest of Update still runs.
                Common.LogErrorMessage("Error Message: " + ex.Message);
            }
        }
    }
}
