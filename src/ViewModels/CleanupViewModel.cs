/*
 * Backs the cleanup options dialog with five checkbox flags and a set of label texts. Each flag
 * setter stores the value, raises PropertyChanged under the property's own name and then writes
 * the value straight into UserSettings.CurrentSettings, so the settings object always matches the
 * checkboxes. The constructor first copies the saved flags in through those same setters, which
 * writes each setting back with its own value. It then fills the labels in English or French from
 * the main-language setting.
 */
using Ixmevik.Settings;
using System.ComponentModel;

namespace Ixmevik.ViewModels {
    class CleanupViewModel : INotifyPropertyChanged {
        /// <summary>
        /// These false defaults last only until the constructor runs, because it overwrites every
        /// flag from the saved settings.
        /// </summary>
        private bool _bRemoveOrLinesSelected = false;
        private bool _bRemoveSquareBracketsSelected = false;
        private bool _bDeleteUnderlineCharactersSelected = false;
        private bool _bRemoveSpecNotesSelected = false;
        private bool _bStartSpellCheckSelected = false;

        /// <summary>
        /// The label texts stay null until DisplayEnglish or DisplayFrench assigns them in the
        /// constructor.
        /// </summary>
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
                // The field is stored before the event is raised, so a handler that reads this
                // property already gets the new value.
                _bRemoveOrLinesSelected = value;
                RaisePropertyChangedEvent("RemoveOrLinesSelected");
                // The setting is written after PropertyChanged fires, so a handler that reads
                // UserSettings instead of this property still sees the old value. Nothing in this
                // class restores the earlier setting if the dialog is closed without running.
                UserSettings.CurrentSettings.CleanupRemoveOrLines = _bRemoveOrLinesSelected;
            }
        }

        public bool RemoveSquareBracketsSelected {
            get { return _bRemoveSquareBracketsSelected; }
            set {
                _bRemoveSquareBracketsSelected = value;
                RaisePropertyChangedEvent("RemoveSquareBracketsSelected");
                // This setting follows the checkbox at once, in the same way as the other four
                // flags.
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

        /// <summary>
        /// The spell-check choice is kept in the settings like the cleanup operations, although it
        /// names a step rather than a text change.
        /// </summary>
        public bool StartSpellCheckSelected {
            get { return _bStartSpellCheckSelected; }
            set {
                _bStartSpellCheckSelected = value;
                RaisePropertyChangedEvent("StartSpellCheckSelected");
                UserSettings.CurrentSettings.CleanupStartSpellCheck = _bStartSpellCheckSelected;
            }
        }

        /// <summary>
        /// The label properties only notify the view and never touch UserSettings, so changing a
        /// label is not saved.
        /// </summary>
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
            // The flags are read before the labels are set. PropertyChanged normally has no
            // subscriber yet at this point, so these assignments notify nobody.
            RemoveOrLinesSelected = UserSettings.CurrentSettings.CleanupRemoveOrLines;
            RemoveSquareBracketsSelected = UserSettings.CurrentSettings.CleanupRemoveSquareBrackets;
            DeleteUnderlineCharactersSelected = UserSettings.CurrentSettings.CleanupDeleteUnderlineCharacters;
            RemoveSpecNotesSelected = UserSettings.CurrentSettings.CleanupRemoveSpecNotes;
            StartSpellCheckSelected = UserSettings.CurrentSettings.CleanupStartSpellCheck;

            // Only a true MainLanguageEnglish selects English; false gives the French labels.
            if (UserSettings.CurrentSettings.MainLanguageEnglish) {
                DisplayEnglish();
            }
            else {
                DisplayFrench();
            }
        }

        private void DisplayEnglish() {
            Title = @"Cleanup - Zalvedor";
            // Verbatim strings keep the double space after the first sentence exactly as it will
            // be displayed.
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
            // The French texts must cover the same nine properties as DisplayEnglish, or a label
            // would stay null in French.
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

        /// <summary>
        /// The null-conditional call makes raising safe when nothing is bound. No setter compares
        /// the old and new values, so assigning an unchanged value still raises the event.
        /// </summary>
        private void RaisePropertyChangedEvent(string str) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(str));
        }
    }
}
