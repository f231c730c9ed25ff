/*
 * Backs the file-name changer dialog: the short or long choice held as a FileNameType, and the
 * label texts. Setting the choice raises PropertyChanged and stores it at once in the boolean
 * setting FilenameChangeToShortFileName, where true means Short. The constructor fills the labels
 * in English or French, then reads the choice back from that setting through the same setter.
 */
using Ixmevik.Enumerations;
using Ixmevik.Settings;
using System.ComponentModel;

namespace Ixmevik.ViewModels {
    class FileNameChangerViewModel : INotifyPropertyChanged {
        private string _strTitle;
        private string _strDescription;
        private string _strShortFileNames;
        private string _strLongFileNames;
        private string _strRun;
        private string _strCancel;
        /// <summary>
        /// This field starts as Short, the enum's first value, until the constructor assigns the
        /// saved choice.
        /// </summary>
        private FileNameType _selectedFileNameType;

        public FileNameType SelectedFileNameType {
            get { return _selectedFileNameType; }
            set {
                _selectedFileNameType = value;
                RaisePropertyChanged("SelectedFileNameType");
                // The enum is reduced to a boolean, so Short is stored as true and Long as false.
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

        /// <summary>
        /// These texts are the captions of the two choices, not file names.
        /// </summary>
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
            // Only a true MainLanguageEnglish gives English labels; false gives French.
            if (UserSettings.CurrentSettings.MainLanguageEnglish) {
                DisplayEnglish();
            }
            else {
                DisplayFrench();
            }

            // For example, a saved true becomes Short, and the setter then writes true back to the
            // setting, so the stored value does not change.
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

        /// <summary>
        /// No subscriber means no call. The event is raised even when the value is unchanged.
        /// </summary>
        private void RaisePropertyChanged(string str) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(str));
        }
    }
}
