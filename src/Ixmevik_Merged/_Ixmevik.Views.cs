using Ixmevik.Enumerations;
using Ixmevik.Settings;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for HeaderFooterView.xaml
    /// </summary>
    public partial class HeaderFooterView : Window {
        public HeaderFooterView() {
            InitializeComponent();
            _nudSplit.OnValueChanged += OnSplitValueChanged;
            _nudSplit.Text = UserSettings.CurrentSettings.HeaderSplitCount.ToString(CultureInfo.InvariantCulture);
            ViewModel.Setup();
            _rtbx.Document = ViewModel.DocumentPreview;
        }

        ~HeaderFooterView() {
            _nudSplit.OnValueChanged -= OnSplitValueChanged;
        }

        private void OnSplitValueChanged(object sender, EventArgs e) {
            if (sender is UserControls.NumericUpDown n) {
                if (!string.IsNullOrEmpty(n.Text)) {
                    ViewModel.SplitValue = Convert.ToInt32(n.Text);
                }
            }
        }
        
        private void OnEditProjectInformationFontsClicked(object sender, RoutedEventArgs e) {
            ViewModel.ShowProjectInformationFontDialog();
        }
        
        private void OnEditSectionInformationFontsClicked(object sender, RoutedEventArgs e) {
            ViewModel.ShowSectionInformationFontDialog();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            ViewModel.Save();
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : Window {
        public MainView() {
            InitializeComponent();
            ViewModel.ExpandWindow += OnViewModelWindowExpanded;
            ViewModel.CollapseWindow += OnViewModelWindowCollapsed;
            ViewModel.CloseWindow += OnViewModelCloseWindow;
        }

        private void OnViewModelCloseWindow(object sender, EventArgs e) {
            DialogResult = true;
        }

        ~MainView() {
            ViewModel.ExpandWindow -= OnViewModelWindowExpanded;
            ViewModel.CollapseWindow -= OnViewModelWindowCollapsed;
            ViewModel.CloseWindow -= OnViewModelCloseWindow;
        }

        private void OnViewModelWindowCollapsed(object sender, EventArgs e) {
            MinHeight = 350;
            MaxHeight = 350;
        }

        private void OnViewModelWindowExpanded(object sender, EventArgs e) {
            MinHeight = 530;
            MaxHeight = 530;
        }

        public bool ReshowRegistrationRequested { get; private set; } = false;

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }

        private void OnButtonInformationClicked(object sender, RoutedEventArgs e) {
            var infoWindow = new Information();
            infoWindow.ShowDialog();

            if (infoWindow.ReshowRequested) {
                ReshowRegistrationRequested = infoWindow.ReshowRequested;
                DialogResult = true;
            }
        }
    }
}

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for ParagraphNumbersView.xaml
    /// </summary>
    public partial class ParagraphNumbersView : Window {
        public ParagraphNumbersView() {
            InitializeComponent();
            _rtbx.Document = ViewModel.Document;
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}

namespace Ixmevik.Views {
    public partial class SectionDetailsView : Window {
        public SectionDetailsView(string strSectionName, string strSectionNumber) {
            InitializeComponent();

            ViewModel.SectionName = strSectionName;
            ViewModel.SectionNumber = strSectionNumber;
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}

namespace Ixmevik.Views {
    public partial class SpecNoteView : Window {
        public SpecNoteView() {
            InitializeComponent();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for TableOfContentsView.xaml
    /// </summary>
    public partial class TableOfContentsView : Window {
        public TableOfContentsView() {
            InitializeComponent();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}

namespace Ixmevik.Views {
    /// <summary>
    /// Interaction logic for UnitsView.xaml
    /// </summary>
    public partial class UnitsView {
        public UnitsView() {
            InitializeComponent();
        }

        private void OnButtonOkClicked(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}

namespace Ixmevik.ViewModels {
    class CleanupViewModel : INotifyPropertyChanged {
        private bool _bRemoveOrLinesSelected = false;
        private bool _bRemoveSquareBracketsSelected = false;
        private bool _bDeleteUnderlineCharactersSelected = false;
        private bool _bRemoveSpecNotesSelected = false;
        private bool _bStartSpellCheckSelected = false;

        private string _strTitle;
        private string _strDescription;
        private string _strCleanupOptions;
        private string _strRemoveOrLines;
        private string _strRemoveSquareBrackets;
        private string _strDeleteUnderlineCharacters;
        private string _strRemoveSpecNotes;
        private string _strStartSpellCheck;
        private string _strCancel;
        
        public bool RemoveOrLinesSelected {
            get { return _bRemoveOrLinesSelected; }
            set {
                _bRemoveOrLinesSelected = value;
                RaisePropertyChangedEvent("RemoveOrLinesSelected");
                UserSettings.CurrentSettings.CleanupRemoveOrLines = _bRemoveOrLinesSelected;
            }
        }

        public bool RemoveSquareBracketsSelected {
            get { return _bRemoveSquareBracketsSelected; }
            set {
                _bRemoveSquareBracketsSelected = value;
                RaisePropertyChangedEvent("RemoveSquareBracketsSelected");
                UserSettings.CurrentSettings.CleanupRemoveSquareBrackets = _bRemoveSquareBracketsSelected;
            }
        }

        public bool DeleteUnderlineCharactersSelected {
            get { return _bDeleteUnderlineCharactersSelected; }
            set {
                _bDeleteUnderlineCharactersSelected = value;
                RaisePropertyChangedEvent("DeleteUnderlineCharactersSelected");
                UserSettings.CurrentSettings.CleanupDeleteUnderlineCharacters = _bDeleteUnderlineCharactersSelected;
            }
        }

        public bool RemoveSpecNotesSelected {
            get { return _bRemoveSpecNotesSelected; }
            set {
                _bRemoveSpecNotesSelected = value;
                RaisePropertyChangedEvent("RemoveSpecNotesSelected");
                UserSettings.CurrentSettings.CleanupRemoveSpecNotes = _bRemoveSpecNotesSelected;
            }
        }

        public bool StartSpellCheckSelected {
            get { return _bStartSpellCheckSelected; }
            set {
                _bStartSpellCheckSelected = value;
                RaisePropertyChangedEvent("StartSpellCheckSelected");
                UserSettings.CurrentSettings.CleanupStartSpellCheck = _bStartSpellCheckSelected;
            }
        }

        public string Title {
            get { return _strTitle; }
            set {
                _strTitle = value;
                RaisePropertyChangedEvent("Title");
            }
        }

        public string Description {
            get { return _strDescription; }
            set {
                _strDescription = value;
                RaisePropertyChangedEvent("Description");
            }
        }

        public string CleanupOptionsText {
            get { return _strCleanupOptions; }
            set {
                _strCleanupOptions = value;
                RaisePropertyChangedEvent("CleanupOptionsText");
            }
        }

        public string RemoveOrLinesText {
            get { return _strRemoveOrLines; }
            set {
                _strRemoveOrLines = value;
                RaisePropertyChangedEvent("RemoveOrLinesText");
            }
        }

        public string RemoveSquareBracketsText {
            get { return _strRemoveSquareBrackets; }
            set {
                _strRemoveSquareBrackets = value;
                RaisePropertyChangedEvent("RemoveSquareBracketsText");
            }
        }

        public string DeleteUnderlineCharactersText {
            get { return _strDeleteUnderlineCharacters; }
            set {
                _strDeleteUnderlineCharacters = value;
                RaisePropertyChangedEvent("DeleteUnderlineCharactersText");
            }
        }

        public string RemoveSpecNotesText {
            get { return _strRemoveSpecNotes; }
            set {
                _strRemoveSpecNotes = value;
                RaisePropertyChangedEvent("RemoveSpecNotesText");
            }
        }

        public string StartSpellCheckText {
            get { return _strStartSpellCheck; }
            set {
                _strStartSpellCheck = value;
                RaisePropertyChangedEvent("StartSpellCheckText");
            }
        }

        public string CancelText {
            get { return _strCancel; }
            set {
                _strCancel = value;
                RaisePropertyChangedEvent("CancelText");
            }
        }

        public CleanupViewModel() {
            RemoveOrLinesSelected = UserSettings.CurrentSettings.CleanupRemoveOrLines;
            RemoveSquareBracketsSelected = UserSettings.CurrentSettings.CleanupRemoveSquareBrackets;
            DeleteUnderlineCharactersSelected = UserSettings.CurrentSettings.CleanupDeleteUnderlineCharacters;
            RemoveSpecNotesSelected = UserSettings.CurrentSettings.CleanupRemoveSpecNotes;
            StartSpellCheckSelected = UserSettings.CurrentSettings.CleanupStartSpellCheck;

            if (UserSettings.CurrentSettings.MainLanguageEnglish) {
                DisplayEnglish();
            }
            else {
                DisplayFrench();
            }
        }

        private void DisplayEnglish() {
            Title = @"Cleanup - Zalvedor";
            Description = @"This macro will perform a final cleanup on the displayed section.  Select the desired operations from the list below.";
            CleanupOptionsText = @"Cleanup Options";
            RemoveOrLinesText = @"Remove [OR] Lines";
            RemoveSquareBracketsText = @"Remove Square Brackets";
            DeleteUnderlineCharactersText = @"Delete Underline Characters";
            RemoveSpecNotesText = @"Remove Spec Notes";
            StartSpellCheckText = @"Start Spell Check";
            CancelText = @"Cancel";
        }

        private void DisplayFrench() {
            Title = @"Macro Nettoyage - Zalvedor";
            Description = @"Cette macro exécutera un nettoyage final de la section affichée.  Sélectionner les opérations désirées dans la liste suivante.";
            CleanupOptionsText = @"Options de nettoyage";
            RemoveOrLinesText = @"Retirer les lignes [OR]";
            RemoveSquareBracketsText = @"Retirer les crochets";
            DeleteUnderlineCharactersText = @"Supprimer Souligner";
            RemoveSpecNotesText = @"Retirer les notes de devis";
            StartSpellCheckText = @"Commencer la vérification d'orthographe";
            CancelText = @"Annuler";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChangedEvent(string str) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(str));
        }
    }
}

namespace Ixmevik.ViewModels {
    class FileNameChangerViewModel : INotifyPropertyChanged {
        private string _strTitle;
        private string _strDescription;
        private string _strShortFileNames;
        private string _strLongFileNames;
        private string _strRun;
        private string _strCancel;
        private FileNameType _selectedFileNameType;

        public FileNameType SelectedFileNameType {
            get { return _selectedFileNameType; }
            set {
                _selectedFileNameType = value;
                RaisePropertyChanged("SelectedFileNameType");
                UserSettings.CurrentSettings.FilenameChangeToShortFileName = (_selectedFileNameType == FileNameType.Short);
            }
        }

        public string Title {
            get { return _strTitle; }
            set {
                _strTitle = value;
                RaisePropertyChanged("Title");
            }
        }

        public string Description {
            get { return _strDescription; }
            set {
                _strDescription = value;
                RaisePropertyChanged("Description");
            }
        }

        public string ShortFileNames {
            get { return _strShortFileNames; }
            set {
                _strShortFileNames = value;
                RaisePropertyChanged("ShortFileNames");
            }
        }

        public string LongFileNames {
            get { return _strLongFileNames; }
            set {
                _strLongFileNames = value;
                RaisePropertyChanged("LongFileNames");
            }
        }

        public string RunText {
            get { return _strRun; }
            set {
                _strRun = value;
                RaisePropertyChanged("RunText");
            }
        }

        public string CancelText {
            get { return _strCancel; }
            set {
                _strCancel = value;
                RaisePropertyChanged("CancelText");
            }
        }

        public FileNameChangerViewModel() {
            if (UserSettings.CurrentSettings.MainLanguageEnglish) {
                DisplayEnglish();
            }
            else {
                DisplayFrench();
            }

            SelectedFileNameType = UserSettings.CurrentSettings.FilenameChangeToShortFileName ? 
                                       FileNameType.Short : FileNameType.Long;
        }

        private void DisplayEnglish() {
            Title = @"Zalvedor Filename Changer";
            Description = @"This macro will rename files in the folder selected, to short filenames (section numbers) or long filenames (numbers and titles).  Select option and click Run to start:";
            ShortFileNames = @"Short Filenames";
            LongFileNames = @"Long Filenames";
            RunText = @"Run";
            CancelText = @"Cancel";
        }

        private void DisplayFrench() {
            Title = @"Macro Renommer fichier - Zalvedor";
            Description = @"Cette macro renommera les fichiers du dossier sélectionné en noms de fichiers courts (numéros de section) ou en noms de fichiers longs (numéros et titres).  Sélectionner l’option et cliquer sur Exécuter.";
            ShortFileNames = @"Noms de fichiers courts";
            LongFileNames = @"Noms de fichiers longs";
            RunText = @"Exécuter";
            CancelText = @"Annuler";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string str) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(str));
        }
    }
}
