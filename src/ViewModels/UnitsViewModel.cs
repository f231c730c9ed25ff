/*
 * Backs the units of measurement dialog, presenting three stored flags, UnitsInchPound, UnitsMetic
 * and UnitsBoth, as one MeasurementType choice. The constructor fills the labels in English or
 * French first, then maps the first true flag to SelectedMeasurement. That property's setter
 * clears all three flags and sets only the one matching the new value, so every selection made
 * through it leaves at most one flag true.
 */
using System.ComponentModel;
using Ixmevik.Enumerations;
using Ixmevik.Settings;

namespace Ixmevik.ViewModels
{
    internal class UnitsViewModel : INotifyPropertyChanged
    {
        #region Constructor
        // ****************************
        // Constructor
        // ****************************

        public UnitsViewModel()
        {
            if (UserSettings.CurrentSettings.MainLanguageEnglish)
            {
                DisplayEnglish();
            }
            else
            {
                DisplayFrench();
            }

            // The checks run in priority order, so if several flags are stored true the earliest
            // wins and the setter clears the rest. For example, UnitsMetic and UnitsBoth both true
            // yields Metric, and UnitsBoth becomes false. If none is true the setter never runs,
            // SelectedMeasurement keeps the enum's zero value and the settings stay as they were.
            if (UserSettings.CurrentSettings.UnitsInchPound)
            {
                SelectedMeasurement = MeasurementType.InchPound;
            }
            else if (UserSettings.CurrentSettings.UnitsMetic)
            {
                SelectedMeasurement = MeasurementType.Metric;
            }
            else if (UserSettings.CurrentSettings.UnitsBoth)
            {
                SelectedMeasurement = MeasurementType.Both;
            }
        }
        #endregion

        #region Localization
        // ************************
        // Localization
        // ************************

        private string _strCancel;
        /// <summary>
        /// The label properties only raise PropertyChanged and do not touch UserSettings.
        /// </summary>
        public string CancelText
        {
            get { return (_strCancel); }
            set { _strCancel = value; RaisePropertyChanged("CancelText");}
        }

        private string _strSpecSuite;
        public string SpecSuite
        {
            get { return (_strSpecSuite); }
            set {_strSpecSuite = value; RaisePropertyChanged("SpecSuite");}
        }

        private string _strUnitsOfMeasurement;
        public string UnitsOfMeasurement
        {
            get { return (_strUnitsOfMeasurement); }
            set {_strUnitsOfMeasurement = value; RaisePropertyChanged("UnitsOfMeasurement");}
        }

        private string _strInchPound;
        public string InchPound
        {
            get { return (_strInchPound); }
            set {_strInchPound = value; RaisePropertyChanged("InchPound");}
        }

        private string _strMetric;
        public string Metric
        {
            get { return (_strMetric); }
            set {_strMetric = value; RaisePropertyChanged("Metric");}
        }

        private string _strBoth;
        public string Both
        {
            get { return (_strBoth); }
            set { _strBoth = value; RaisePropertyChanged("Both"); }
        }

        private string _strTitle;
        public string Title
        {
            get { return (_strTitle); }
            set { _strTitle = value; RaisePropertyChanged("Title"); }
        }
        #endregion

        #region Properties
        // *********************
        // Properties
        // *********************

        private MeasurementType _selectedMeasurementType;
        public MeasurementType SelectedMeasurement {
            get { return _selectedMeasurementType; }
            set
            {
                // All three flags are cleared before the matching one is set, so a value outside
                // the three handled cases leaves all of them false.
                _selectedMeasurementType = value;
                // PropertyChanged fires before the flags are updated, so a handler that reads
                // UserSettings during the event still sees the previous choice.
                RaisePropertyChanged("SelectedMeasurement");

                UserSettings.CurrentSettings.UnitsInchPound = false;
                UserSettings.CurrentSettings.UnitsMetic = false;
                UserSettings.CurrentSettings.UnitsBoth = false;

                if (_selectedMeasurementType == MeasurementType.InchPound)
                {
                    UserSettings.CurrentSettings.UnitsInchPound = true;
                }

                if (_selectedMeasurementType == MeasurementType.Metric)
                {
                    UserSettings.CurrentSettings.UnitsMetic = true;
                }

                if (_selectedMeasurementType == MeasurementType.Both)
                {
                    UserSettings.CurrentSettings.UnitsBoth = true;
                }
            }
        }
        #endregion

        #region Events
        // ********************
        // Events
        // ********************

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skipped when no handler is attached, as during construction.
        /// </summary>
        private void RaisePropertyChanged(string str)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(str));
            }
        }
        #endregion

        #region Methods
        // ***********************
        // Methods
        // ***********************

        private void DisplayEnglish()
        {
            SpecSuite = "Units of measurement in Zalvedor \"SpecSUITE\" master documents can be selected by users as inch-pound, metric, or both for any project  Select the desired unit:";
            UnitsOfMeasurement = "Units of Measurement";
            InchPound = "Inch-Pound (English) Only";
            Metric = "SI (Metric) Only";
            Both = "Both *SI (I-P)*";
            Title = "Zalvedor Units Macro";
            CancelText = "Cancel";
        }

        private void DisplayFrench()
        {
            SpecSuite = "Les unités de mesure dans les documents maîtres \"SpecSUITE\" de Zalvedor peuvent être sélectionnées par les utilisateurs en pouce-livre, métrique, ou les deux pour tout projet.  Sélectionner l’unité:";
            UnitsOfMeasurement = "Unités de mesure";
            InchPound = "Pouce-livre (anglais) seulement";
            Metric = "SI (métrique) seulement";
            Both = "Les deux \"SI (P-L)\"";
            Title = "Macro Unités Zalvedor";
            CancelText = "Annuler";
        }
        #endregion
    }
}
