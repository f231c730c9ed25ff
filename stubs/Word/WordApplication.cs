// Stand-in for Word's Application (Microsoft.Office.Interop.Word.Application): an in-memory Word
// with its documents, window, view, options and selection. Word's own dialogs and the printer
// are Word's UI and a device: a dialog answers as if cancelled, and printing writes the text to
// standard output under the printer's name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        private Selection _selection;

        public Application()
        {
            Documents = new Documents(this);
            ActiveWindow = new Window(this);
        }

        public Documents Documents { get; }

        /// <summary>
        /// Word raises a COMException with this message when no document is open; this stub throws
        /// an InvalidOperationException instead, so a catch for COMException will not see it.
        /// </summary>
        public Document ActiveDocument => Documents.Active ?? throw new InvalidOperationException("This command is not available because no document is open.");

        public Selection Selection => _selection;

        public Window ActiveWindow { get; }

        public Options Options { get; } = new Options();

        public ListGalleries ListGalleries { get; } = new ListGalleries();

        public Dialogs Dialogs { get; } = new Dialogs();

        public bool ScreenUpdating { get; set; } = true;

        public string ActivePrinter { get; set; } = "Default Printer";

        internal void Activate(Document document)
        {
            ActiveWindow.View.Seek = WdSeekView.wdSeekMainDocument;
            if (document != null)
            {
                _selection = _selection ?? new Selection(document.Main);
                _selection.MoveTo(document.Main, 0, 0);
            }
        }

        /// <summary>
        /// This does nothing here; in Word it redraws the screen, which matters while
        /// ScreenUpdating is false.
        /// </summary>
        public void ScreenRefresh()
        {
        }

        public float InchesToPoints(float inches) => inches * 72f;

        public float CentimetersToPoints(float centimeters) => centimeters * 72f / 2.54f;

        public float MillimetersToPoints(float millimeters) => millimeters * 72f / 25.4f;

        public float PicasToPoints(float picas) => picas * 12f;

        /// <summary>Prints the named file, or the active document, on the active printer: its text goes to standard output.</summary>
        public void PrintOut(ref object background, ref object append, ref object range, ref object outputFileName, ref object from,
            ref object to, ref object item, ref object copies, ref object pages, ref object pageType, ref object printToFile,
            ref object collate, ref object fileName, ref object activePrinterMacGX, ref object manualDuplexPrint,
            ref object printZoomColumn, ref object printZoomRow, ref object printZoomPaperWidth, ref object printZoomPaperHeight)
        {
            // Only fileName and copies are read. Range, from, to, pages, printToFile and
            // outputFileName choose what Word prints and where, but they are ignored here, and
            // every copy prints the whole main text.
            Document document = fileName is string name ? Docx.Load(new Document(this, name)) : ActiveDocument;
            for (int copy = 0; copy < (copies is int n ? n : 1); copy++)
            {
                Console.WriteLine($"[{ActivePrinter}] {document.FullName}");
                Console.Write(document.Main.VisibleText(0, document.Main.Length).Replace("\r", Environment.NewLine));
            }
        }
    }

    public class Documents
    {
        private readonly Application _application;
        private readonly List<Document> _documents = new List<Document>();

        internal Documents(Application application) => _application = application;

        internal Document Active => _documents.LastOrDefault();

        public int Count => _documents.Count;

        public Document Open(ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
            ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
            ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible, ref object openAndRepair,
            ref object documentDirection, ref object noEncodingDialog, ref object xmlTransform)
        {
            Document document = Docx.Load(new Document(_application, System.IO.Path.GetFullPath((string)fileName)));
            _documents.Add(document);
            _application.Activate(document);
            return document;
        }

        internal void Remove(Document document)
        {
            _documents.Remove(document);
            _application.Activate(Active);
        }
    }

    public class Window
    {
        internal Window(Application application)
        {
            View = new View(application);
            ActivePane = new Pane(View);
            Panes = new Panes(ActivePane);
        }

        public View View { get; }

        public Pane ActivePane { get; }

        public Panes Panes { get; }
    }

    public class Panes
    {
        private readonly Pane _pane;

        internal Panes(Pane pane) => _pane = pane;

        /// <summary>
        /// Any index gives the one pane here, where Word raises an error for an index past
        /// Panes.Count.
        /// </summary>
        public Pane this[int index] => _pane;
    }

    public class Pane
    {
        internal Pane(View view) => View = view;

        public View View { get; }

        /// <summary>
        /// This does nothing here; Word closes the pane.
        /// </summary>
        public void Close()
        {
        }
    }

    /// <summary>What the window shows: the main text or a header or footer, and hidden text or not.</summary>
    public class View
    {
        private readonly Application _application;
        private WdHeaderFooterIndex _index;

        internal View(Application application) => _application = application;

        internal WdSeekView Seek { get; set; }

        public bool ShowHiddenText { get; set; } = true;

        public bool ShowAll { get; set; }

        public WdViewType Type { get; set; } = WdViewType.wdPrintView;

        public WdSpecialPane SplitSpecial => WdSpecialPane.wdPaneNone;

        public WdSeekView SeekView
        {
            get => Seek;
            set
            {
                Seek = value;
                Section section = _application.ActiveDocument.Sections.First;
                _index = section.PageSetup.DifferentFirstPageHeaderFooter != 0 ? WdHeaderFooterIndex.wdHeaderFooterFirstPage : WdHeaderFooterIndex.wdHeaderFooterPrimary;
                ShowStory();
            }
        }

        /// <summary>From the odd pages' header or footer to the even pages' one, where they differ.</summary>
        public void NextHeaderFooter()
        {
            if (_application.ActiveDocument.Sections.First.PageSetup.OddAndEvenPagesHeaderFooter != 0 && Seek != WdSeekView.wdSeekMainDocument)
            {
                _index = WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                ShowStory();
            }
        }

        private void ShowStory()
        {
            Document document = _application.ActiveDocument;
            Section section = document.Sections.First;
            Story story = Seek == WdSeekView.wdSeekCurrentPageHeader ? section.Headers[_index].Story
                : Seek == WdSeekView.wdSeekCurrentPageFooter ? section.Footers[_index].Story
                : document.Main;
            _application.Selection.MoveTo(story, 0, 0);
        }
    }

    public class Options
    {
        public bool PrintHiddenText { get; set; }

        public WdMeasurementUnits MeasurementUnit { get; set; } = WdMeasurementUnits.wdInches;
    }

    public class Dialogs
    {
        public Dialog this[WdWordDialog type] => new Dialog();
    }

    /// <summary>One of Word's own dialogs: no one is there to answer it, so it is cancelled.</summary>
    public class Dialog
    {
        public int Show() => 0;
    }
}
