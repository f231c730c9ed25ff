/*
 * Adds a Word ribbon button that checks a license and then runs whichever job the main dialog
 * selects. The click handler validates the license, shows MainView, and then picks one of four
 * jobs from UserSettings.CurrentSettings flags: editing macros on the active document or on every
 * Word file in a folder, printing a folder, building a table of contents, or toggling long and
 * short file names. The code reads the settings each step uses only after that step's option
 * dialog has closed, so the dialogs always run before the document work. Most paths end with a
 * FinishedView that reports success or cancellation; exceptions are logged and shown in a message
 * box instead.
 */
namespace Ixmevik
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CopyProtection;
    using Formatting;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using Microsoft.Office.Tools.Ribbon;
    using Settings;
    using Views;
    using Application = Microsoft.Office.Interop.Word.Application;
    using Directory = System.IO.Directory;
    using IWin32Window = System.Windows.Forms.IWin32Window;
    using MessageBox = System.Windows.Forms.MessageBox;

    public partial class DigiRibbon : RibbonBase
    {
        private IContainer components;
        internal RibbonTab tab1;
        internal RibbonGroup groupZalvedor;
        internal RibbonButton btnSpecMacros;

        #region Constructor & Destructor

        /// <summary>
        /// The ribbon factory from Globals must reach the base constructor before
        /// InitializeComponent runs, because InitializeComponent creates every control through
        /// Factory.
        /// </summary>
        public DigiRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from a finalizer, and
        /// then lets the base class release the ribbon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tab, the group and the single large button while layout is suspended, wires
        /// the button's Click and the ribbon's Load, and only then resumes layout on the tab, the
        /// group and the ribbon. RibbonType limits the ribbon to Word document windows.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = Factory.CreateRibbonTab();
            this.groupZalvedor = Factory.CreateRibbonGroup();
            this.btnSpecMacros = Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.groupZalvedor.SuspendLayout();
            this.SuspendLayout();

            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;

            this.tab1.Groups.Add(this.groupZalvedor);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";

            this.groupZalvedor.Items.Add(this.btnSpecMacros);
            this.groupZalvedor.Label = "Zalvedor";
            this.groupZalvedor.Name = "groupZalvedor";

            this.btnSpecMacros.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSpecMacros.Image = global::Ixmevik.Properties.Resources.Zalvedor;
            this.btnSpecMacros.Label = "SpecMacros";
            this.btnSpecMacros.Name = "btnSpecMacros";
            this.btnSpecMacros.ShowImage = true;

            this.btnSpecMacros.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this._btnSpecMacros_Click);

            this.Name = "DigiRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.DigiRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.groupZalvedor.ResumeLayout(false);
            this.groupZalvedor.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Internal class stuff

        /// <summary>
        /// Wraps a raw window handle so it can be used wherever WinForms expects an IWin32Window,
        /// such as the owner of a dialog.
        /// </summary>
        private class ArbitraryWindow : IWin32Window
        {
            public ArbitraryWindow(IntPtr handle)
            {
                this.Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }

        #endregion

        #region Public Static Property

        /// <summary>
        /// Set to true by the click handler once the license check has passed; the click handler
        /// never sets it back to false.
        /// </summary>
        public static bool LicenseIsValid { get; set; }

        public static bool IsTrial { get; set; }

        #endregion

        #region Events

        private void DigiRibbon_Load(object sender, RibbonUIEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Names of the two table-of-contents documents, which the folder run matches against the
        /// end of each full path so that it skips their editing steps.
        /// </summary>
        private const string LongTableOfContentsFileName = "000110.DOC";
        private const string ShortTableOfContentsFileName = "00010.DOC";

        /// <summary>
        /// Entry point for the button. The license and main-dialog stage must succeed before any
        /// job runs, and only the first selected job runs, checked in this order: editing macros,
        /// print directory, table of contents, long/short file names.
        /// </summary>
        private void _btnSpecMacros_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // The storage path is set before validation so that ValidateLicense reads the key
                // file named in the user settings.
                SpecMacroLicensing.License.FileStoragePath = UserSettings.LicenseKeyFileNameAndPath;
                SpecMacroLicensing.ValidateLicense();
                // If the first check fails, the license screen is shown and validity is read again
                // afterwards, so the outcome of that screen decides whether the click continues.
                if (!SpecMacroLicensing.LicenseIsValid)
                {
                    SpecDocument.ShowLicenseScreen();
                }

                if (!SpecMacroLicensing.LicenseIsValid)
                {
                    return;
                }

                LicenseIsValid = true;
            }
            catch (Exception exception)
            {
                // A license error stops the click here, before MainView is created.
                MessageBox.Show(exception.Message);
                return;
            }

            try
            {
                Common.LogDebugMessage("Creating the main form");
                MainView frm = new MainView();
                bool? result = frm.ShowDialog();
                // A null result counts as a cancel here, unlike the option dialogs below, which
                // stop only on an explicit false.
                if (!result.HasValue || !result.Value)
                {
                    return;
                }

                // Asking for registration again replaces the selected job; nothing else runs on
                // this click.
                if (frm.ReshowRegistrationRequested)
                {
                    SpecMacroLicensing.ReshowRegistrationForm();
                    return;
                }

                Common.LogDebugMessage("Checking for which macro(s) to run");

                if (UserSettings.CurrentSettings.MainRunEditingMacros)
                {
                    Common.LogDebugMessage("Editing macros selected");

                    if (UserSettings.CurrentSettings.MainRunMacroOnFolder)
                    {
                        Common.LogDebugMessage("Performing macros on a folder");
                        PerformEditingMacrosMultiple();
                    }
                    else
                    {
                        Common.LogDebugMessage("Performing macros on current document");
                        PerformEditingMacrosOnce();
                    }
                }
                else if (UserSettings.CurrentSettings.MainRunPrintFileDirectory)
                {
                    PerformPrintDirectoryMacro();
                }
                else if (UserSettings.CurrentSettings.MainRunTableOfContentsMacros)
                {
                    PerformTableOfContentsMacro();
                }
                else if (UserSettings.CurrentSettings.MainRunLongShortFileNames)
                {
                    PerformLongShortFilenamesMacro();
                }
            }
            catch (Exception exception)
            {
                // Exceptions from any job, including one rethrown from the folder loop, end here,
                // so FinishedView is not shown.
                Common.LogErrorMessage(exception.Message);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Applies the selected editing steps to every .doc and .docx file in MainLastFolder.
        /// Unlike the single-document run, all option dialogs are shown first, so cancelling any of
        /// them returns before a file is opened and without a FinishedView.
        /// </summary>
        private void PerformEditingMacrosMultiple()
        {
            // With no folder set, the method returns at once and shows nothing.
            if (string.IsNullOrEmpty(UserSettings.CurrentSettings.MainLastFolder))
            {
                return;
            }

            // Directory.GetFiles returns full paths from the top folder only, so files in
            // subfolders are not processed.
            string[] files = Directory.GetFiles(UserSettings.CurrentSettings.MainLastFolder);
            string strDocumentName = string.Empty;
            string strDocumentNumber = string.Empty;

            if (UserSettings.CurrentSettings.MainRunHeaderFooter)
            {
                HeaderFooterView viewHeaderFooter = new HeaderFooterView();
                bool? bContinue = viewHeaderFooter.ShowDialog();
                // The comparison with false means a null dialog result lets the run continue.
                if (bContinue == false)
                {
                    return;
                }
            }

            if (UserSettings.CurrentSettings.MainRunParagraphNumbers)
            {
                ParagraphNumbersView viewParagraphNumbers = new ParagraphNumbersView();
                bool? bContinue = viewParagraphNumbers.ShowDialog();
                if (bContinue == false)
                {
                    return;
                }
            }

            if (UserSettings.CurrentSettings.MainRunSpecNotes)
            {
                SpecNoteView viewSpecNote = new SpecNoteView();
                bool? bContinue = viewSpecNote.ShowDialog();
                if (bContinue == false)
                {
                    return;
                }
            }

            if (UserSettings.CurrentSettings.MainRunUnitsOfMeasurement)
            {
                UnitsView viewUnits = new UnitsView();
                bool? bContinue = viewUnits.ShowDialog();
                if (bContinue == false)
                {
                    return;
                }
            }

            if (UserSettings.CurrentSettings.MainRunSectionCleanUp)
            {
                CleanupView viewCleanup = new CleanupView();
                bool? bContinue = viewCleanup.ShowDialog();
                if (bContinue == false)
                {
                    return;
                }
            }

            if (UserSettings.CurrentSettings.MainRunPageFontFormatting)
            {
                FontPageFormattingView viewFontPageFormatting = new FontPageFormattingView();
                bool? bContinue = viewFontPageFormatting.ShowDialog();
                if (bContinue == false)
                {
                    return;
                }
            }

            if (UserSettings.CurrentSettings.MainRunThirdPartyFormatting)
            {
                FontPageFormattingView viewFontPageFormatting = new FontPageFormattingView();
                bool? bContinue = viewFontPageFormatting.ShowDialog();
                if (bContinue == false)
                {
                    return;
                }
            }

            // Screen updating stays off for the whole loop, and the finally block turns it back on
            // even when a file throws.
            Globals.SpecDocument.Application.ScreenUpdating = false;
            try
            {
                foreach (string filename in files)
                {
                    // Do not open any temporary files
                    if (filename.IndexOf('~') != -1)
                    {
                        continue;
                    }

                    // The extension test ignores case, so "a.Doc" passes, but ".docm" and ".rtf"
                    // do not.
                    if (!filename.ToUpper().EndsWith(".DOC") && !filename.ToUpper().EndsWith(".DOCX"))
                    {
                        continue;
                    }

                    var document = Common.OpenDocument(Globals.SpecDocument, filename);
                    try
                    {
                        // Title and Keywords are read once per file, before any step changes the
                        // document, and are later used for the section name and number step.
                        this.RetrieveDocumentNameAndNumber(out strDocumentName, out strDocumentNumber);

                        if (UserSettings.CurrentSettings.MainRunHeaderFooter)
                        {
                            ProjectHeaderFooter headerFooter = new ProjectHeaderFooter(Globals.SpecDocument);
                            headerFooter.Update(Common.CreateZalvedorHeaderFooter(Globals.SpecDocument));
                        }

                        // Table-of-contents files get only the header/footer step and are then
                        // closed with WdSaveChanges. Example: "...\000110.DOC" and
                        // "...\x00010.doc" match, while "...\000110.DOCX" does not, because the
                        // full path is compared with EndsWith.
                        if (filename.ToUpper().EndsWith(LongTableOfContentsFileName.ToUpper())
                            || filename.ToUpper().EndsWith(ShortTableOfContentsFileName.ToUpper()))
                        {
                            Globals.SpecDocument.Application.ActiveDocument.Close(
                                ref Common.WdSaveChanges,
                                ref Common.TypeMissing,
                                ref Common.TypeMissing);

                            continue;
                        }

                        if (UserSettings.CurrentSettings.MainRunParagraphNumbers)
                        {
                            ParagraphNumbers paraNum = new ParagraphNumbers(Globals.SpecDocument);
                            // ParagraphNumbersCsc chooses CSC; any other value falls through to
                            // CSI.
                            if (UserSettings.CurrentSettings.ParagraphNumbersCsc)
                            {
                                paraNum.ChangeToCsc();
                            }
                            else
                            {
                                paraNum.ChangeToCsi();
                            }
                        }

                        if (UserSettings.CurrentSettings.MainRunSpecNotes)
                        {
                            SpecNotes.Visibility(Globals.SpecDocument, UserSettings.CurrentSettings.SpecNoteOnScreenVisible);
                            SpecNotes.Printable(Globals.SpecDocument, UserSettings.CurrentSettings.SpecNotePrintModeVisible);
                            if (UserSettings.CurrentSettings.SpecNotePermanentlyRemove)
                            {
                                Formatting.SpecNotes.DeleteNotes(Globals.SpecDocument);
                            }
                        }

                        if (UserSettings.CurrentSettings.MainRunUnitsOfMeasurement)
                        {
                            // Only the first true flag is applied, in the order metric,
                            // inch-pound, both; if none is set, the units stay as they are.
                            if (UserSettings.CurrentSettings.UnitsMetic)
                            {
                                Formatting.SpecUnits.ChangeUnitsToSi(Globals.SpecDocument);
                            }
                            else if (UserSettings.CurrentSettings.UnitsInchPound)
                            {
                                Formatting.SpecUnits.ChangeUnitsToIp(Globals.SpecDocument);
                            }
                            else if (UserSettings.CurrentSettings.UnitsBoth)
                            {
                                Formatting.SpecUnits.KeepBothUnits(Globals.SpecDocument);
                            }
                        }

                        if (UserSettings.CurrentSettings.MainRunSectionCleanUp)
                        {
                            SpecCleanup cleanup = new SpecCleanup(Globals.SpecDocument);
                            cleanup.Cleanup();
                        }

                        if (UserSettings.CurrentSettings.MainRunPageFontFormatting)
                        {
                            SpecFormatting formatting = new SpecFormatting(Globals.SpecDocument);
                            formatting.Update();
                        }

                        // This step has no dialog in the folder run; it writes back the Title and
                        // Keywords values read above.
                        if (UserSettings.CurrentSettings.MainRunSectionNameNumber)
                        {
                            SectionDetails details = new SectionDetails(Globals.SpecDocument);
                            details.Update(strDocumentName, strDocumentNumber);
                        }

                        if (UserSettings.CurrentSettings.MainRunThirdPartyFormatting)
                        {
                            SectionStyle formatting= new SectionStyle(Globals.SpecDocument);
                            formatting.Update(true);
                        }


                        // Closes the active document with WdSaveChanges, so the edits of each file
                        // are saved before the next one is opened.
                        Globals.SpecDocument.Application.ActiveDocument.Close(
                            ref Common.WdSaveChanges,
                            ref Common.TypeMissing,
                            ref Common.TypeMissing);
                    }
                    catch
                    {
                        // The step that failed leaves its document unsaved.
                        document.Close(ref Common.WdDoNotSaveChanges, ref Common.TypeMissing, ref Common.TypeMissing);
                        // The rethrow leaves the loop, so the remaining files are not processed
                        // and the click handler reports the error.
                        throw;
                    }
                }
            }
            finally
            {
                Globals.SpecDocument.Application.ScreenUpdating = true;
            }

            // Reached only after every file has been processed without an exception.
            new FinishedView(true).ShowDialog();
        }

        /// <summary>
        /// Renames the files in MainLastFolder through FileNameToggle after the option dialog is
        /// confirmed. The third argument is the negation of FilenameChangeToShortFileName, so
        /// choosing short names passes false.
        /// </summary>
        private void PerformLongShortFilenamesMacro()
        {
            if (string.IsNullOrEmpty(UserSettings.CurrentSettings.MainLastFolder))
            {
                return;
            }

            FileNameChangerView viewFileNameChanger = new FileNameChangerView();
            // Only an explicit false cancels; a null result continues to the rename.
            if (viewFileNameChanger.ShowDialog() == false)
            {
                new FinishedView(false).ShowDialog();
                return;
            }

            FileNameToggle.ChangeFileName(
                Globals.SpecDocument,
                UserSettings.CurrentSettings.MainLastFolder,
                !UserSettings.CurrentSettings.FilenameChangeToShortFileName);

            new FinishedView(true).ShowDialog();
        }

        /// <summary>
        /// Prints every .doc and .docx file in MainLastFolder, skipping any path that contains '~',
        /// using the printer and copy count chosen in a WinForms PrintDialog.
        /// </summary>
        private void PerformPrintDirectoryMacro()
        {
            if (string.IsNullOrEmpty(UserSettings.CurrentSettings.MainLastFolder))
            {
                return;
            }

            // Files are listed before the print dialog opens, but only the top folder is listed.
            String[] files = System.IO.Directory.GetFiles(UserSettings.CurrentSettings.MainLastFolder);

            // Boxed because PrintOut takes every argument by ref as an object; it is used for
            // Background and Append, so each PrintOut call waits until Word has finished that
            // file.
            object objFalse = false;

            System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                new FinishedView(false).ShowDialog();
                return;
            }

            // The copy count comes from the dialog, but the page range always covers all pages and
            // the item is always the document content.
            object numCopies = dialog.PrinterSettings.Copies;
            object item = WdPrintOutItem.wdPrintDocumentContent;
            object pageType = WdPrintOutPages.wdPrintAllPages;
            foreach (String filename in files)
            {
                object fname = filename;

                // Do not open any temporary files
                if (filename.IndexOf("~") != -1)
                {
                    continue;
                }

                if (filename.ToUpper().EndsWith(".DOC") || filename.ToUpper().EndsWith(".DOCX"))
                {
                    // The active printer is set again before each file, so every file goes to the
                    // printer chosen in the dialog.
                    Globals.SpecDocument.Application.ActivePrinter = dialog.PrinterSettings.PrinterName;
                    // The FileName argument names the file to print, so no document is passed to
                    // PrintOut.
                    Globals.SpecDocument.Application.PrintOut(
                        ref objFalse,
                        ref objFalse,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref item,
                        ref numCopies,
                        ref Common.TypeMissing,
                        ref pageType,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref fname,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing,
                        ref Common.TypeMissing);
                }
            }

            new FinishedView(true).ShowDialog();
        }

        /// <summary>
        /// Builds a table of contents for MainLastFolder after the TOC dialog is confirmed. The
        /// third argument is the negation of TocHideEmptyDivisions, so hiding empty divisions
        /// passes false.
        /// </summary>
        private void PerformTableOfContentsMacro()
        {
            if (string.IsNullOrEmpty(UserSettings.CurrentSettings.MainLastFolder))
            {
                return;
            }

            TableOfContentsView viewTOC = new TableOfContentsView();
            if (viewTOC.ShowDialog() == false)
            {
                new FinishedView(false).ShowDialog();
                return;
            }

            SpecToc toc = new SpecToc(Globals.SpecDocument);
            toc.CreateTableOfContents(
                UserSettings.CurrentSettings.MainLastFolder,
                UserSettings.CurrentSettings.TocAppendSectionItemsWithFileDate,
                !UserSettings.CurrentSettings.TocHideEmptyDivisions,
                UserSettings.CurrentSettings.TocAddHyperlinks);

            new FinishedView(true).ShowDialog();
        }

        /// <summary>
        /// Runs the selected editing steps on the active document, each one right after its own
        /// dialog. Cancelling a later dialog therefore leaves the earlier steps applied and shows
        /// FinishedView(false).
        /// </summary>
        private void PerformEditingMacrosOnce()
        {
            try
            {
                Common.LogDebugMessage("Checking for which macro to run");
                if (UserSettings.CurrentSettings.MainRunHeaderFooter)
                {
                    Common.LogDebugMessage("Header/footer form selected");
                    // ShowHeadersFootersView logs and hides its own exceptions and returns false,
                    // so an error there looks like a cancel here.
                    if (!this.ShowHeadersFootersView())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                if (UserSettings.CurrentSettings.MainRunParagraphNumbers)
                {
                    if (!this.ShowParagraphNumbersView())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                if (UserSettings.CurrentSettings.MainRunSpecNotes)
                {
                    Common.LogDebugMessage("Show specnotes form selected");
                    if (!this.ShowSpecNotesForm())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                if (UserSettings.CurrentSettings.MainRunUnitsOfMeasurement)
                {
                    if (!this.ShowUnitsView())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                if (UserSettings.CurrentSettings.MainRunSectionCleanUp)
                {
                    if (!this.ShowSectionCleanupView())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                if (UserSettings.CurrentSettings.MainRunPageFontFormatting)
                {
                    if (!this.ShowFormattingView())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                if (UserSettings.CurrentSettings.MainRunSectionNameNumber)
                {
                    if (!this.ShowSectionNameNumberView())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                if (UserSettings.CurrentSettings.MainRunThirdPartyFormatting)
                {
                    if (!this.ShowSectionStyleForm())
                    {
                        new FinishedView(false).ShowDialog();
                        return;
                    }
                }

                new FinishedView(true).ShowDialog();
            }
            catch (Exception exception)
            {
                // The other steps let exceptions through to this catch, which logs and shows them
                // without a FinishedView.
                Common.LogErrorMessage(exception.Message);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Uses the font/page formatting dialog as its confirmation step, then applies SectionStyle
        /// with true. Returns false only when the dialog returns false.
        /// </summary>
        private bool ShowSectionStyleForm()
        {
            FontPageFormattingView viewFontPageFormatting = new FontPageFormattingView();
            bool? bContinue = viewFontPageFormatting.ShowDialog();
            if (bContinue == false)
            {
                return false;
            }

            SectionStyle formatting = new SectionStyle(Globals.SpecDocument);
            formatting.Update(true);

            return true;
        }

        /// <summary>
        /// Pre-fills the section dialog from the document's Title and Keywords properties. After
        /// confirmation, the values edited in the dialog's view model are written back through
        /// SectionDetails.
        /// </summary>
        private bool ShowSectionNameNumberView()
        {
            DocumentProperties properties = Globals.SpecDocument.Application.ActiveDocument.BuiltInDocumentProperties as DocumentProperties;

            // ReSharper disable once PossibleNullReferenceException
            DocumentProperty nameProperty = properties[WdBuiltInProperty.wdPropertyTitle];
            // ReSharper disable once PossibleNullReferenceException
            DocumentProperty numberProperty = properties[WdBuiltInProperty.wdPropertyKeywords];
            SectionDetailsView viewSectionDetails = new SectionDetailsView(
                nameProperty.Value.ToString(),
                numberProperty.Value.ToString());

            bool? bContinue = viewSectionDetails.ShowDialog();
            if (bContinue == false)
            {
                return false;
            }

            SectionDetails details = new SectionDetails(Globals.SpecDocument);
            details.Update(
                viewSectionDetails.ViewModel.SectionName,
                viewSectionDetails.ViewModel.SectionNumber);

            return true;
        }

        /// <summary>
        /// The SpecFormatting object is built before the dialog opens, but Update runs only after
        /// the dialog returns something other than false.
        /// </summary>
        private bool ShowFormattingView()
        {
            SpecFormatting formatting = new SpecFormatting(Globals.SpecDocument);

            FontPageFormattingView viewFontPageFormatting = new FontPageFormattingView();
            bool? bContinue = viewFontPageFormatting.ShowDialog();
            if (bContinue == false)
            {
                return false;
            }

            formatting.Update();

            return true;
        }

        /// <summary>
        /// Same unit choice as in the folder run: metric, then inch-pound, then both; the step
        /// still returns true if no flag is set.
        /// </summary>
        private bool ShowUnitsView()
        {
            UnitsView viewUnits = new UnitsView();
            bool? bContinue = viewUnits.ShowDialog();
            if (bContinue == false)
            {
                return false;
            }

            if (UserSettings.CurrentSettings.UnitsMetic)
            {
                Formatting.SpecUnits.ChangeUnitsToSi(Globals.SpecDocument);
            }
            else if (UserSettings.CurrentSettings.UnitsInchPound)
            {
                Formatting.SpecUnits.ChangeUnitsToIp(Globals.SpecDocument);
            }
            else if (UserSettings.CurrentSettings.UnitsBoth)
            {
                Formatting.SpecUnits.KeepBothUnits(Globals.SpecDocument);
            }
            return true;
        }

        /// <summary>
        /// Visibility and print settings are applied before the optional permanent delete, which
        /// removes the notes once the dialog is confirmed.
        /// </summary>
        private bool ShowSpecNotesForm()
        {
            SpecNoteView viewSpecNote = new SpecNoteView();
            bool? bContinue = viewSpecNote.ShowDialog();
            if (bContinue == false)
            {
                return false;
            }

            SpecNotes.Visibility(Globals.SpecDocument, UserSettings.CurrentSettings.SpecNoteOnScreenVisible);
            SpecNotes.Printable(
                Globals.SpecDocument,
                UserSettings.CurrentSettings.SpecNotePrintModeVisible);

            if (UserSettings.CurrentSettings.SpecNotePermanentlyRemove)
            {
                SpecNotes.DeleteNotes(Globals.SpecDocument);
            }

            return true;
        }

        /// <summary>
        /// Reads the Title and Keywords built-in properties of the active document as the section
        /// name and number, each through Value.ToString().
        /// </summary>
        private void RetrieveDocumentNameAndNumber(out string strName, out string strNumber)
        {
            DocumentProperties properties = Globals.SpecDocument.Application.ActiveDocument.BuiltInDocumentProperties as DocumentProperties;

            // ReSharper disable once PossibleNullReferenceException
            DocumentProperty nameProperty = properties[WdBuiltInProperty.wdPropertyTitle];
            // ReSharper disable once PossibleNullReferenceException
            DocumentProperty numberProperty = properties[WdBuiltInProperty.wdPropertyKeywords];

            strName = nameProperty.Value.ToString();
            strNumber = numberProperty.Value.ToString();
        }

        /// <summary>
        /// The CSC flag is read only after the dialog closes; false or unset means CSI numbering.
        /// </summary>
        private bool ShowParagraphNumbersView()
        {
            ParagraphNumbersView viewParagraphNumbers = new ParagraphNumbersView();
            ParagraphNumbers paraNum = new ParagraphNumbers(Globals.SpecDocument);

            bool? bContinue = viewParagraphNumbers.ShowDialog();
            if (bContinue == false)
            {
                return false;
            }

            if (UserSettings.CurrentSettings.ParagraphNumbersCsc)
            {
                paraNum.ChangeToCsc();
            }
            else
            {
                paraNum.ChangeToCsi();
            }

            return true;
        }

        /// <summary>
        /// The header and footer come from Common.CreateZalvedorHeaderFooter. Any exception is
        /// logged and turned into false, which the caller treats as a cancel.
        /// </summary>
        private bool ShowHeadersFootersView()
        {
            try
            {
                HeaderFooterView viewHeaderFooter = new HeaderFooterView();
                bool? bContinue = viewHeaderFooter.ShowDialog();
                if (bContinue == false)
                {
                    return false;
                }

                string strDocumentName, strDocumentNumber;
                this.RetrieveDocumentNameAndNumber(out strDocumentName, out strDocumentNumber);

                ProjectHeaderFooter headerFooter = new ProjectHeaderFooter(Globals.SpecDocument);
                headerFooter.Update(Common.CreateZalvedorHeaderFooter(Globals.SpecDocument));
                return true;
            }
            catch (Exception exception)
            {
                Common.LogErrorMessage(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Cleanup runs only after the dialog returns something other than false; a null result
        /// still continues.
        /// </summary>
        private bool ShowSectionCleanupView()
        {
            SpecCleanup cleanup = new SpecCleanup(Globals.SpecDocument);
            CleanupView viewCleanup = new CleanupView();
            bool? bContinue = viewCleanup.ShowDialog();
            if (bContinue == false)
            {
                return false;
            }

            cleanup.Cleanup();
            return true;
        }
    }
}
