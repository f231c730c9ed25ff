/*
 * Backs the main macro-selection window through INotifyPropertyChanged. It holds one of four run
 * choices, a language, a set of section options, a batch folder and every label text. Choosing a
 * run option clears the other three, both here and in UserSettings.CurrentSettings, and shows or
 * collapses the editing-section area, which raises ExpandWindow or CollapseWindow for the view.
 * The constructor loads the saved choices through Setup. RunMacro checks the folder rules, copies
 * every choice back with UpdateSettings and raises CloseWindow. The language setters switch the
 * thread cultures and rewrite all labels through DisplayEnglish or DisplayFrench.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Ixmevik.Settings;
using Microsoft.Practices.Prism.Commands;
using Timer = System.Windows.Forms.Timer;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Ixmevik.ViewModels
{
    class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One-shot timer that Setup may start so that CollapseWindow is raised shortly after
        /// construction; its tick handler switches it off again.
        /// </summary>
        private readonly Timer _timer = new Timer();

        // View variables
        // Macro to run
        bool _bEditingMacrosSelected = false;
        /// <summary>
        /// These run flags and _bEditingMacrosSelected are kept exclusive by their property
        /// setters: setting any one to true forces the other three to false.
        /// </summary>
        bool _bTableOfContentsSelected = false;
        bool _bPrintFileDirectorySelected = false;
        bool _bLongShortFileNamesSelected = false;

        // Language
        bool _bEnglishSelected = false;
        bool _bFrenchSelected = false;

        // Sections to run
        bool _bHeadersFootersSelected = false;
        /// <summary>
        /// Section options are independent toggles with no cross effects; they reach the saved
        /// settings only through UpdateSettings.
        /// </summary>
        bool _bParagraphNumbersSelected = false;
        bool _bSpecNotesSelected = false;
        bool _bUnitsOfMeasurementSelected = false;
        bool _bSectionCleanupSelected = false;
        bool _bPageFontFormattingSelected = false;
        bool _bSectionNameNumberSelected = false;

        // Folder
        bool _bRunMacroOnFolderSelected = false;

        // Labels 
        string _strSelectMacroFromTheFollowingList = string.Empty;
        string _strMacros = string.Empty;
        string _strTableOfContents = string.Empty;
        string _strPrintFileDirectory = string.Empty;
        string _strLongShortFileNames = string.Empty;
        string _strLanguage = string.Empty;
        string _strEnglish = string.Empty;
        string _strFrench = string.Empty;
        string _strEditingMacros = string.Empty;
        string _strHeadersFooters = string.Empty;
        string _strParagraphNumbers = string.Empty;
        string _strSpecNotes = string.Empty;
        string _strUnitsOfMeasurement = string.Empty;
        string _strSectionCleanup = string.Empty;
        string _strPageFontFormatting = string.Empty;
        string _strSectionNameNumber = string.Empty;
        string _strBatch = string.Empty;
        string _strFolder = string.Empty;
        string _strBrowse = string.Empty;
        string _strRunMacroOnFolder = string.Empty;
        string _strRun = string.Empty;
        string _strCancel = string.Empty;

        // Folder Path
        string _strFolderPath = string.Empty;

        /// <summary>
        /// Starts as Visibility.Visible, the enum's default value, so the first assignment of
        /// Visible is dropped by the equality check in EditingMacrosVisibility and raises nothing.
        /// </summary>
        Visibility _visibility;

        /// <summary>
        /// Hidden while a folder run is selected, Visible otherwise; RunMacroOnFolderSelected sets
        /// it.
        /// </summary>
        Visibility _sectionRenameVisible;
        /// <summary>
        /// Raised with null event args. CollapseWindow and ExpandWindow follow the editing-section
        /// area; CloseWindow fires only after RunMacro passes its checks.
        /// </summary>
        public event EventHandler CollapseWindow;
        public event EventHandler ExpandWindow;
        public event EventHandler CloseWindow;

        /// <summary>
        /// Both commands are built in the constructor with a can-execute that always returns true,
        /// so the bound controls are never disabled.
        /// </summary>
        public DelegateCommand SelectFileDirectoryDelegateCommand { get; set; }
        public DelegateCommand RunMacroDelegateCommand { get; set; }

        public Visibility SectionRenameVisible
        {
            get => _sectionRenameVisible;
            set
            {
                _sectionRenameVisible = value;
                OnPropertyChanged("SectionRenameVisible");
            }
        }

        // Visibility checkbox
        public Visibility EditingMacrosVisibility
        {
            get => _visibility;
            set
            {
                
                // The early return stops repeated assignments of the same value from raising
                // CollapseWindow or ExpandWindow again.
                if (value == _visibility)
                    return;

                _visibility = value;
              
                OnPropertyChanged("EditingMacrosVisibility");

                // Any value other than Collapsed, Hidden included, is treated as expanded.
                if (_visibility == Visibility.Collapsed)
                    OnWindowCollapsed();
                else
                    OnWindowExpanded();
            }
        }

        // Macro to run property
        public bool EditingMacrosSelected
        {
            get => _bEditingMacrosSelected;
            set
            {
                // The chained assignment stores the value in the field and in the saved settings
                // at once, so the setting changes right away, not only when RunMacro calls
                // UpdateSettings.
                UserSettings.CurrentSettings.MainRunEditingMacros = _bEditingMacrosSelected = value;

                OnPropertyChanged("EditingMacrosSelected");

                // Only a true value clears the other choices. Setting false leaves them untouched,
                // so all four can be false at once; Setup handles that case.
                if (_bEditingMacrosSelected)
                {
                    // The other flags are set through their fields, so their setters do not run in
                    // turn and no PropertyChanged is raised for those properties here.
                    UserSettings.CurrentSettings.MainRunLongShortFileNames =
                    _bLongShortFileNamesSelected = false;

                    UserSettings.CurrentSettings.MainRunPrintFileDirectory =
                    _bPrintFileDirectorySelected = false;

                    UserSettings.CurrentSettings.MainRunTableOfContentsMacros =
                    _bTableOfContentsSelected = false;

                    // Raises ExpandWindow only if the area was not already visible.
                    EditingMacrosVisibility = Visibility.Visible;
                }
            }
        }
        public bool TableOfContentsSelected
        {
            get => _bTableOfContentsSelected;
            set
            {
                UserSettings.CurrentSettings.MainRunTableOfContentsMacros = _bTableOfContentsSelected = value;

                OnPropertyChanged("TableOfContentsSelected");

                // Same exclusive rule as EditingMacrosSelected, except that the editing-section
                // area is collapsed, which raises CollapseWindow if it was visible.
                if (_bTableOfContentsSelected)
                {
                    UserSettings.CurrentSettings.MainRunLongShortFileNames = _bLongShortFileNamesSelected = false;

                    UserSettings.CurrentSettings.MainRunPrintFileDirectory = _bPrintFileDirectorySelected = false;

                    UserSettings.CurrentSettings.MainRunEditingMacros = _bEditingMacrosSelected = false;

                    EditingMacrosVisibility = Visibility.Collapsed;
                }
            }


    }
        /// <summary>
        /// A true value clears the other three run choices in the fields and in settings, then
        /// collapses the editing-section area.
        /// </summary>
        public bool PrintFileDirectorySelected
        {
            get => _bPrintFileDirectorySelected;
            set
            {
                UserSettings.CurrentSettings.MainRunPrintFileDirectory =
                _bPrintFileDirectorySelected = value;

                OnPropertyChanged("PrintFileDirectorySelected");

                if (_bPrintFileDirectorySelected)
                {
                    UserSettings.CurrentSettings.MainRunLongShortFileNames = _bLongShortFileNamesSelected = false;

                    UserSettings.CurrentSettings.MainRunTableOfContentsMacros = _bTableOfContentsSelected = false;

                    UserSettings.CurrentSettings.MainRunEditingMacros = _bEditingMacrosSelected = false;

                    EditingMacrosVisibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// A true value clears the other three run choices in the fields and in settings, then
        /// collapses the editing-section area.
        /// </summary>
        public bool LongShortFileNamesSelected
        {
            get => _bLongShortFileNamesSelected;
            set
            {
                UserSettings.CurrentSettings.MainRunLongShortFileNames =
                _bLongShortFileNamesSelected = value;

                OnPropertyChanged("LongShortFileNamesSelected");

                if (_bLongShortFileNamesSelected)
                {
                    UserSettings.CurrentSettings.MainRunPrintFileDirectory = _bPrintFileDirectorySelected = false;

                    UserSettings.CurrentSettings.MainRunTableOfContentsMacros = _bTableOfContentsSelected = false;

                    UserSettings.CurrentSettings.MainRunEditingMacros = _bEditingMacrosSelected = false;

                    EditingMacrosVisibility = Visibility.Collapsed;
                }
            }
        }

        // Language
        public bool EnglishSelected
        {
            get => _bEnglishSelected;
            set
            {
                _bEnglishSelected = value;
                OnPropertyChanged("EnglishSelected");

                // Only a true value does any work. Clearing a language changes neither the
                // cultures nor the labels, so a switch happens only when the other language is set
                // to true.
                if (_bEnglishSelected)
                {
                    // Passing false for useUserOverride ignores the user's Windows regional
                    // overrides, so formatting follows plain en-CA data. Common.CurrentCulture
                    // gets its own instance alongside the two thread cultures.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-CA", false);
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-CA", false);

                    Common.CurrentCulture = new CultureInfo("en-CA", false);

                    DisplayEnglish();
                }
            }
        }
        public bool FrenchSelected
        {
            get => _bFrenchSelected;
            set
            {
                _bFrenchSelected = value;
                OnPropertyChanged("FrenchSelected");

                if (_bFrenchSelected)
                {
                    // Mirrors EnglishSelected with fr-CA for both thread cultures and
                    // Common.CurrentCulture, then rewrites every label in French.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-CA", false);
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA", false);

                    Common.CurrentCulture = new CultureInfo("fr-CA", false);

                    DisplayFrench();
                }
            }
        }

        // Sections to run properties
        public bool HeadersFootersSelected
        {
            get => _bHeadersFootersSelected;
            set
            {
                // Only the field and the notification change here; the saved setting is written
                // later by UpdateSettings.
                _bHeadersFootersSelected = value;
                OnPropertyChanged("HeadersFootersSelected");
            }
        }
        public bool ParagraphNumbersSelected
        {
            get => _bParagraphNumbersSelected;
            set
            {
                _bParagraphNumbersSelected = value;
                OnPropertyChanged("ParagraphNumbersSelected");
            }
        }
        public bool SpecNotesSelected
        {
            get => _bSpecNotesSelected;
            set
            {
                _bSpecNotesSelected = value;
                OnPropertyChanged("SpecNotesSelected");
            }
        }
        public bool UnitsOfMeasurementSelected
        {
            get => _bUnitsOfMeasurementSelected;
            set
            {
                _bUnitsOfMeasurementSelected = value;
                OnPropertyChanged("UnitsOfMeasurementSelected");
            }
        }
        public bool SectionCleanupSelected
        {
            get => _bSectionCleanupSelected;
            set
            {
                _bSectionCleanupSelected = value;
                OnPropertyChanged("SectionCleanupSelected");
            }
        }
        public bool PageFontFormattingSelected
        {
            get => _bPageFontFormattingSelected;
            set
            {
                _bPageFontFormattingSelected = value;
                OnPropertyChanged("PageFontFormattingSelected");
            }
        }
        public bool SectionNameNumberSelected
        {
            get => _bSectionNameNumberSelected;
            set
            {
                _bSectionNameNumberSelected = value;
                OnPropertyChanged("SectionNameNumberSelected");
            }
        }

        // Folder property
        public bool RunMacroOnFolderSelected
        {
            get => _bRunMacroOnFolderSelected;
            set
            {
                _bRunMacroOnFolderSelected = value;

                OnPropertyChanged("RunMacroOnFolderSelected");

                // Hidden rather than Collapsed, so the section rename control keeps its layout
                // space while a folder run is selected.
                SectionRenameVisible = _bRunMacroOnFolderSelected
                    ? Visibility.Hidden
                    : Visibility.Visible;
            }
        }

        // Labels
        public string SelectMacroFromTheFollowingListText
        {
            // Label properties hold display text only; DisplayEnglish and DisplayFrench assign all
            // of them together.
            get => _strSelectMacroFromTheFollowingList;
            set
            {
                _strSelectMacroFromTheFollowingList = value;
                OnPropertyChanged("SelectMacroFromTheFollowingListText");
            }
        }
        public string MacrosText
        { 
            get => _strMacros;
            set
            {
                _strMacros = value;
                OnPropertyChanged("MacrosText");
            }
        }
        public string EditingMacrosText
        {
            get => _strEditingMacros;
            set
            {
                _strEditingMacros = value;
                OnPropertyChanged("EditingMacrosText");
            }
        }
        public string TableOfContentsText
        {
            get => _strTableOfContents;
            set
            {
                _strTableOfContents = value;
                OnPropertyChanged("TableOfContentsText");
            }
        }
        public string PrintFileDirectoryText
        {
            get => _strPrintFileDirectory;
            set
            {
                _strPrintFileDirectory = value;
                OnPropertyChanged("PrintFileDirectoryText");
            }
        }
        public string LongShortFileNamesText
        {
            get => _strLongShortFileNames;
            set
            {
                _strLongShortFileNames = value;
                OnPropertyChanged("LongShortFileNamesText");
            }
        }
        public string LanguageText
        {
            get => _strLanguage;
            set
            {
                _strLanguage = value;
                OnPropertyChanged("LanguageText");
            }
        }
        public string EnglishText
        {
            get => _strEnglish;
            set
            {
                _strEnglish = value;
                OnPropertyChanged("EnglishText");
            }
        }
        public string FrenchText
        {
            get => _strFrench;
            set
            {
                _strFrench = value;
                OnPropertyChanged("FrenchText");
            }
        }
        public string HeadersFootersText
        {
            get => _strHeadersFooters;
            set
            {
                _strHeadersFooters = value;
                OnPropertyChanged("HeadersFootersText");
            }
        }
        public string ParagraphNumbersText
        {
            get => _strParagraphNumbers;
            set
            {
                _strParagraphNumbers = value;
                OnPropertyChanged("ParagraphNumbersText");
            }
        }
        public string SpecNotesText
        {
            get => _strSpecNotes;
            set
            {
                _strSpecNotes = value;
                OnPropertyChanged("SpecNotesText");
            }
        }
        public string UnitsOfMeasurementText
        {
            get => _strUnitsOfMeasurement;
            set
            {
                _strUnitsOfMeasurement = value;
                OnPropertyChanged("UnitsOfMeasurementText");
            }
        }
        public string SectionCleanupText
        {
            get => _strSectionCleanup;
            set
            {
                _strSectionCleanup = value;
                OnPropertyChanged("SectionCleanupText");
            }
        }
        public string PageFontFormattingText
        {
            get => _strPageFontFormatting;
            set
            {
                _strPageFontFormatting = value;
                OnPropertyChanged("PageFontFormattingText");
            }
        }
        public string SectionNameNumberText
        {
            get => _strSectionNameNumber;
            set
            {
                _strSectionNameNumber = value;
                OnPropertyChanged("SectionNameNumberText");
            }
        }
        public string BatchText
        {
            get => _strBatch;
            set
            {
                _strBatch = value;
                OnPropertyChanged("BatchText");
            }
        }
        public string FolderText
        {
            get => _strFolder;
            set
            {
                _strFolder = value;
                OnPropertyChanged("FolderText");
            }
        }
        public string BrowseText
        {
            get => _strBrowse;
            set
            {
                _strBrowse = value;
                OnPropertyChanged("BrowseText");
            }
        }
        public string RunMacroOnFolderText
        {
            get => _strRunMacroOnFolder;
            set
            {
                _strRunMacroOnFolder = value;
                OnPropertyChanged("RunMacroOnFolderText");
            }
        }
        public string RunText
        {
            get => _strRun;
            set
            {
                _strRun = value;
                OnPropertyChanged("RunText");
            }
        }
        public string CancelText
        {
            get => _strCancel;
            set
            {
                _strCancel = value;
                OnPropertyChanged("CancelText");
            }
        }
        /// <summary>
        /// Filled by SelectFileDirectory or from the saved last folder, and checked with
        /// Directory.Exists only when RunMacro runs.
        /// </summary>
        public string FolderPathText
        {
            get => _strFolderPath;
            set
            {
                _strFolderPath = value;
                OnPropertyChanged("FolderPathText");
            }
        }

        // Constructors
        #region Constructors

        public MainViewModel()
        {
            // A Windows Forms timer ticks through the UI thread's message loop, so even at 10 ms
            // its tick arrives after the constructor has returned and a view can have subscribed
            // to CollapseWindow.
            _timer.Interval = 10;
            _timer.Tick += _timer_Tick;

            // Neither command is ever disabled; all checks happen inside RunMacro instead.
            SelectFileDirectoryDelegateCommand = new DelegateCommand(
                SelectFileDirectory,
                () => { return true; } );

            RunMacroDelegateCommand = new DelegateCommand(
                RunMacro,
                () => { return true; } );

            // Setup runs after the timer is wired because it may enable it.
            Setup();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Switching off first makes the timer fire only once.
            _timer.Enabled = false;

            CollapseWindow?.Invoke(this, null);
        }

        #endregion Constructors

        // Events
        #region Events

        void Setup()
        {
            // The language is written to the field, not the property, so the thread cultures are
            // not changed here. Only the labels follow the saved language.
            if (!UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                _bFrenchSelected = true;
                DisplayFrench();
            }
            else
            {
                _bEnglishSelected = true;
                DisplayEnglish();
            }

            // Order matters. Each true setter clears the other run choices in UserSettings before
            // they are read. With TableOfContents and PrintFileDirectory both saved as true, the
            // first line writes MainRunPrintFileDirectory as false, so the next line reads false.
            // The first true option in this order wins, and EditingMacros wins only when the other
            // three are false.
            TableOfContentsSelected = UserSettings.CurrentSettings.MainRunTableOfContentsMacros;
            PrintFileDirectorySelected = UserSettings.CurrentSettings.MainRunPrintFileDirectory;
            LongShortFileNamesSelected = UserSettings.CurrentSettings.MainRunLongShortFileNames;
            EditingMacrosSelected = UserSettings.CurrentSettings.MainRunEditingMacros;

            // Set through the property so SectionRenameVisible follows. The section flags and the
            // folder below are set on fields and raise no notification.
            RunMacroOnFolderSelected = UserSettings.CurrentSettings.MainRunMacroOnFolder;
            _bHeadersFootersSelected = UserSettings.CurrentSettings.MainRunHeaderFooter;
            _bParagraphNumbersSelected = UserSettings.CurrentSettings.MainRunParagraphNumbers;
            _bSpecNotesSelected = UserSettings.CurrentSettings.MainRunSpecNotes;
            _bUnitsOfMeasurementSelected = UserSettings.CurrentSettings.MainRunUnitsOfMeasurement;
            _bSectionCleanupSelected = UserSettings.CurrentSettings.MainRunSectionCleanUp;
            _bPageFontFormattingSelected = UserSettings.CurrentSettings.MainRunPageFontFormatting;
            _strFolderPath = UserSettings.CurrentSettings.MainLastFolder;
            _bSectionNameNumberSelected = UserSettings.CurrentSettings.MainRunSectionNameNumber;

            // With no saved run choice, Editing macros becomes the default, which also makes its
            // section area visible.
            if (!TableOfContentsSelected
                && !PrintFileDirectorySelected
                && !LongShortFileNamesSelected
                && !EditingMacrosSelected)
            {
                EditingMacrosSelected = true;
            }

            // When another run choice is active, the area was collapsed during construction,
            // before any handler could be attached. The timer raises CollapseWindow again once
            // construction is over.
            if (!_bEditingMacrosSelected)
            {
                _timer.Enabled = true;
            }
        }

        private void SelectFileDirectory()
        {
            var dlg = new FolderBrowserDialog();

            // If the dialog is cancelled, the current path stays as it is.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FolderPathText = dlg.SelectedPath;
            }
        }

        private void RunMacro()
        {
            // A folder run needs a directory that exists now; the path is checked when Run is
            // pressed, not when it is chosen or typed.
            if (_bRunMacroOnFolderSelected
                && (Directory.Exists(_strFolderPath) == false))
            {
                // The message goes through Common.RetrieveTranslatedString; the caption is a fixed
                // string.
                MessageBox.Show(
                    Common.RetrieveTranslatedString("Please select valid directory."),
                    "Zalvedor",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // TableOfContents, PrintFileDirectory and LongShortFileNames are refused unless a
            // folder run is selected; only Editing macros may run without a folder.
            if (_bRunMacroOnFolderSelected == false)
            {
                if (_bPrintFileDirectorySelected || _bLongShortFileNamesSelected || _bTableOfContentsSelected)
                {
                    MessageBox.Show(
                        Common.RetrieveTranslatedString("Please select folder to run on."),
                        "Zalvedor",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }

            // Settings are written only after both checks pass, and before CloseWindow, so
            // handlers of that event see the updated values.
            UpdateSettings();

            OnCloseWindow();
        }

        /// <summary>
        /// Copies every choice from the view into UserSettings.CurrentSettings. The language is
        /// stored as MainLanguageEnglish, so any state where English is not selected is saved as
        /// French.
        /// </summary>
        private void UpdateSettings()
        {
            UserSettings.CurrentSettings.MainRunEditingMacros = _bEditingMacrosSelected;
            UserSettings.CurrentSettings.MainRunTableOfContentsMacros = _bTableOfContentsSelected;
            UserSettings.CurrentSettings.MainRunPrintFileDirectory = _bPrintFileDirectorySelected;
            UserSettings.CurrentSettings.MainRunLongShortFileNames = _bLongShortFileNamesSelected;
            UserSettings.CurrentSettings.MainRunHeaderFooter = _bHeadersFootersSelected;
            UserSettings.CurrentSettings.MainRunParagraphNumbers = _bParagraphNumbersSelected;
            UserSettings.CurrentSettings.MainRunSpecNotes = _bSpecNotesSelected;
            UserSettings.CurrentSettings.MainRunUnitsOfMeasurement = _bUnitsOfMeasurementSelected;
            UserSettings.CurrentSettings.MainRunSectionCleanUp = _bSectionCleanupSelected;
            UserSettings.CurrentSettings.MainRunPageFontFormatting = _bPageFontFormattingSelected;
            UserSettings.CurrentSettings.MainLastFolder = _strFolderPath;
            UserSettings.CurrentSettings.MainRunMacroOnFolder = _bRunMacroOnFolderSelected;
            UserSettings.CurrentSettings.MainRunSectionNameNumber = _bSectionNameNumberSelected;
            UserSettings.CurrentSettings.MainLanguageEnglish = _bEnglishSelected;
        }

        /// <summary>
        /// Each assignment goes through a label property and raises its own PropertyChanged. The
        /// Language, English and French labels get the same text in both languages.
        /// </summary>
        void DisplayFrench()
        {
            SelectMacroFromTheFollowingListText = "Sélectionner une macro dans la liste suivante:";
            MacrosText = "Macros"; ;
            EditingMacrosText = "Macros d'édition";
            TableOfContentsText = "Table des matières";
            PrintFileDirectoryText = "Fichier d’impression";
            LongShortFileNamesText = "Noms de fichiers longs / courts";
            LanguageText = "Language";
            EnglishText = "English";
            FrenchText = "Française";
            HeadersFootersText = "En-têtes / pieds de page";
            ParagraphNumbersText = "Numéros de paragraphes";
            SpecNotesText = "Notes de devis (cachées / visibles)";
            UnitsOfMeasurementText = "Unités de mesure";
            SectionCleanupText = "Nettoyage de section";
            PageFontFormattingText = "Format de page et de police";
            SectionNameNumberText = "Nom/Numbre de la section";
            BatchText = "Lot";
            FolderText = "Dossier";
            BrowseText = "Parcourir";
            RunMacroOnFolderText = "Exécuter la macro pour le dossier / répertoire de fichiers";
            RunText = "Exécuter";
            CancelText = "Annuler";
        }

        /// <summary>
        /// English counterpart of DisplayFrench. Both must assign the same set of properties, or a
        /// label keeps the previous language's text.
        /// </summary>
        void DisplayEnglish()
        {
            SelectMacroFromTheFollowingListText = "Select one macro from the following list:";
            MacrosText = "Macros";
            EditingMacrosText = "Editing Macros";
            TableOfContentsText = "Table of Contents";
            PrintFileDirectoryText = "Print File Directory";
            LongShortFileNamesText = "Long / Short Filenames";
            LanguageText = "Language";
            EnglishText = "English";
            FrenchText = "Française";
            HeadersFootersText = "Headers / Footers";
            ParagraphNumbersText = "Paragraph Numbers";
            SpecNotesText = "Spec Notes (hide /reveal)";
            UnitsOfMeasurementText = "Units of Measurement";
            SectionCleanupText = "Section Clean Up";
            PageFontFormattingText = "Page & Font Formatting";
            SectionNameNumberText = "Section Name/Number";
            BatchText = "Batch";
            FolderText = "Folder";
            BrowseText = "Browse";
            RunMacroOnFolderText = "Run macro on folder/directory of files";
            RunText = "Run";
            CancelText = "Cancel";
        }
        #endregion Events

        #region OnEvents

        /// <summary>
        /// Each raiser does nothing when no handler is attached.
        /// </summary>
        void OnWindowCollapsed()
        {
            CollapseWindow?.Invoke(this, null);
        }

        void OnWindowExpanded()
        {
            ExpandWindow?.Invoke(this, null);
        }

        void OnCloseWindow()
        {
            CloseWindow?.Invoke(this, null);
        }

        #endregion OnEvents

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed on another thread between
        /// the check and the call cannot cause a null reference.
        /// </summary>
        public void OnPropertyChanged(string str)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(str));
        }

        #endregion INotifyPropertyChanged
    }
}
