/*
 * Keeps one process-wide MacroSettings object in a static property, fills it with defaults, and
 * persists it as a binary file in the user's local application data folder. Load decides where the
 * values come from. If the folder or the file is missing, it falls back to the defaults. Otherwise
 * it replaces CurrentSettings with the deserialized object and, when the language is not English,
 * switches the thread culture and Common.CurrentCulture to fr-CA. Save writes the same object back
 * over the file. Reading goes through SettingsBinder, which limits the file to the three types the
 * settings are made of.
 */
namespace Ixmevik.Settings
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading;
    using SerializableFont = Ixmevik.Formatting.SerializableFont;

    /// <summary>
    ///     Provides settings of the user as well as general macro settings that are saved and loaded from file
    ///     for use every time this macro is run.
    /// </summary>
    internal class UserSettings
    {
        /// <summary>
        /// Name of the file that stores all macro settings.
        /// </summary>
        private const string FileName = "dsm09013015.dat";

        /// <summary>
        /// Gets fully qualified name of the file that contains specmacro license key.
        /// </summary>
        public static string LicenseKeyFileNameAndPath
        {
            // The path is rebuilt on every read from the local application data folder and ends in
            // the same folder as SettingsPath. Nothing in this class reads or writes that file.
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Digicon Information Inc\Spec Macro\LicenseKey.bin"; }
        }
        
        /// <summary>
        /// Gets defined path where settings will be stored and loaded from.
        /// </summary>
        private static readonly string SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Digicon Information Inc\Spec Macro\";

        /// <summary>
        /// Gets the current settings that store all information for this macro.
        /// </summary>
        public static MacroSettings CurrentSettings { get; private set; } = new MacroSettings();

        /// <summary>
        /// Saves all settings to file.
        /// </summary>
        public static void Save()
        {
            // FileMode.Create truncates an existing file or creates a new one, so each save
            // replaces the whole file. The folder must already exist; Load creates it on first
            // run.
            using (FileStream fileStream = File.Open(string.Format("{0}{1}", SettingsPath, FileName),
                FileMode.Create))
            {
                var binaryFormatter = new BinaryFormatter();
                // The whole object graph under CurrentSettings is written. If a type reaches the
                // stream and is not in SettingsBinder's list, a later Load will throw when the
                // binder is asked for it.
                binaryFormatter.Serialize(fileStream, CurrentSettings);
                fileStream.Close();
            }
        }

        /// <summary>
        ///     Loads all stored settings from file.  It will create directories and settings file if it doesn't exist.
        /// </summary>
        public static void Load()
        {
            // On first run the folder is created and defaults are used in memory. Nothing is
            // written to disk until Save is called.
            if (!Directory.Exists(SettingsPath))
            {
                Directory.CreateDirectory(SettingsPath);
                SetupDefaultSettings();
                return;
            }

            // A missing file with an existing folder also gives defaults. The culture stays as it
            // is, because the defaults set MainLanguageEnglish to true.
            if (!File.Exists(string.Format("{0}{1}", SettingsPath, FileName)))
            {
                SetupDefaultSettings();
                return;
            }

            using (FileStream fileStream = File.Open(string.Format("{0}{1}", SettingsPath, FileName), FileMode.Open))
            {
                // The binder checks every type name the stream asks for before any object of that
                // type is created.
                var binaryFormatter = new BinaryFormatter { Binder = new SettingsBinder() };
                // This replaces the reference held by CurrentSettings, so code that kept the
                // earlier instance still sees its old values.
                CurrentSettings = (MacroSettings) binaryFormatter.Deserialize(fileStream);
                fileStream.Close();

                // When the loaded settings are English, the thread keeps whatever culture it
                // already had.
                if (CurrentSettings.MainLanguageEnglish) return;
                // French Canadian setup, change the culture settings ( 09,% difference )
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-CA", false);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA", false);
                // Common.CurrentCulture gets its own fr-CA instance alongside the thread's culture
                // and UI culture.
                Common.CurrentCulture = new CultureInfo("fr-CA", false);
            }
        }

        /// <summary>
        ///     Sets up the default settings and creates an instance of <see cref="MacroSettings" />
        /// </summary>
        public static void SetupDefaultSettings()
        {
            // Cleanup
            CurrentSettings.CleanupRemoveOrLines = false;
            // Values are written into the existing CurrentSettings object rather than a new one,
            // so any MacroSettings member not assigned here keeps whatever it held before the
            // call.
            CurrentSettings.CleanupRemoveSquareBrackets = false;
            CurrentSettings.CleanupDeleteUnderlineCharacters = false;
            CurrentSettings.CleanupRemoveSpecNotes = false;
            CurrentSettings.CleanupStartSpellCheck = false;
            CurrentSettings.AlwaysShowThirdLineProjectOnLastLine = false;

            // Filename change/short file name
            CurrentSettings.FilenameChangeToShortFileName = false;
            CurrentSettings.FilenameChangeLastPath = string.Empty;

            // Text case type
            CurrentSettings.TextCaseTypeArticles = Enumerations.TextCaseType.ProperCase;
            CurrentSettings.TextCaseTypeParts = Enumerations.TextCaseType.UpperCase;

            // Formatting
            CurrentSettings.FormattingTextMarginTop = 1.0;
            CurrentSettings.FormattingTextMarginLeft = 1.0;
            CurrentSettings.FormattingTextMarginRight = 1.0;
            CurrentSettings.FormattingTextMarginBottom = 1.0;
            CurrentSettings.FormattingHeaderMargin = 0.5;
            CurrentSettings.FormattingFooterMargin = 0.5;

            // Header/Footer
            CurrentSettings.HeaderCscStyle = true;
            // Of the four header styles, only the CSC style is on by default.
            CurrentSettings.HeaderNmsStyle = false;
            CurrentSettings.HeaderCsiStyle = false;
            CurrentSettings.HeaderFooterOnly = false;
            CurrentSettings.HeaderSimplex = true;
            CurrentSettings.HeaderUseSectionPrefix = true;
            CurrentSettings.HeaderAddHorizontalLines = false;
            CurrentSettings.HeaderAddPageXofY = false;
            CurrentSettings.HeaderProjectTextLineOne = string.Empty;
            CurrentSettings.HeaderProjectTextLineTwo = string.Empty;
            CurrentSettings.HeaderProjectTextLineThree = string.Empty;
            CurrentSettings.HeaderProjectTextLineFour = string.Empty;
            // The date is formatted with the current culture's short date pattern at the moment
            // defaults are set, and it is stored as fixed text.
            CurrentSettings.HeaderProjectDate = DateTime.Now.ToShortDateString();
            CurrentSettings.HeaderSplitCount = 40;
            CurrentSettings.PartsTextCaseType = Enumerations.TextCaseType.ProperCase;
            CurrentSettings.ArticlesTextCaseType = Enumerations.TextCaseType.ProperCase;
            CurrentSettings.HeaderSameFontForAll = false;
            CurrentSettings.HeaderIncludeFooter = false;
            CurrentSettings.HeaderFooterLeftText = string.Empty;
            CurrentSettings.HeaderFooterCenterText = string.Empty;
            CurrentSettings.HeaderFooterRightText = string.Empty;
            CurrentSettings.HeaderAddFooterLineSeparator = false;

            // Main
            CurrentSettings.MainRunEditingMacros = true;
            CurrentSettings.MainRunTableOfContentsMacros = false;
            CurrentSettings.MainRunPrintFileDirectory = false;
            CurrentSettings.MainRunLongShortFileNames = false;
            CurrentSettings.MainLanguageEnglish = true;
            CurrentSettings.MainRunHeaderFooter = true;
            CurrentSettings.MainRunParagraphNumbers = false;
            CurrentSettings.MainRunSpecNotes = false;
            CurrentSettings.MainRunUnitsOfMeasurement = false;
            CurrentSettings.MainRunSectionCleanUp = false;
            CurrentSettings.MainRunPageFontFormatting = false;
            CurrentSettings.MainRunMacroOnFolder = false;
            CurrentSettings.MainLastFolder = string.Empty;

            // Paragraph numbers (CSC/CSI)
            CurrentSettings.ParagraphNumbersCsc = true;

            // Spec notes
            CurrentSettings.SpecNoteOnScreenVisible = true;
            CurrentSettings.SpecNotePrintModeVisible = false;
            CurrentSettings.SpecNotePermanentlyRemove = false;

            // TOC
            CurrentSettings.TocAddHyperlinks = false;
            CurrentSettings.TocAppendSectionItemsWithFileDate = false;
            CurrentSettings.TocHideEmptyDivisions = false;

            // Units of measurement
            CurrentSettings.UnitsInchPound = false;
            CurrentSettings.UnitsMetic = false;
            // Of the three unit options, only UnitsBoth starts on.
            CurrentSettings.UnitsBoth = true;
            CurrentSettings.ShowPageNumberOnLastLine = false;
            CurrentSettings.MainRunSectionNameNumber = false;
            CurrentSettings.MainRunThirdPartyFormatting = false;

            // Font List
            CurrentSettings.HeadingOneFontName = "Times New Roman";
            CurrentSettings.HeadingTwoFontName = "Times New Roman";
            CurrentSettings.HeadingThreeFontName = "Times New Roman";
            CurrentSettings.HeadingFourFontName = "Times New Roman";
            CurrentSettings.HeadingFiveFontName = "Times New Roman";
            CurrentSettings.HeadingSixFontName = "Times New Roman";
            CurrentSettings.HeadingSevenFontName = "Times New Roman";
            CurrentSettings.HeadingEightFontName = "Times New Roman";
            CurrentSettings.HeadingOneIsItalic = false;
            CurrentSettings.HeadingTwoIsItalic = false;
            CurrentSettings.HeadingThreeIsItalic = false;
            CurrentSettings.HeadingFourIsItalic = false;
            CurrentSettings.HeadingFiveIsItalic = false;
            CurrentSettings.HeadingSixIsItalic = false;
            CurrentSettings.HeadingSevenIsItalic = false;
            CurrentSettings.HeadingEightIsItalic = false;
            CurrentSettings.HeadingOneSize = 11;
            CurrentSettings.HeadingTwoSize = 11;
            CurrentSettings.HeadingThreeSize = 11;
            CurrentSettings.HeadingFourSize = 11;
            CurrentSettings.HeadingFiveSize = 11;
            CurrentSettings.HeadingSixSize = 11;
            CurrentSettings.HeadingSevenSize = 11;
            CurrentSettings.HeadingEightSize = 11;
            CurrentSettings.HeadingOneIsStruckout = false;
            CurrentSettings.HeadingTwoIsStruckout = false;
            CurrentSettings.HeadingThreeIsStruckout = false;
            CurrentSettings.HeadingFourIsStruckout = false;
            CurrentSettings.HeadingFiveIsStruckout = false;
            CurrentSettings.HeadingSixIsStruckout = false;
            CurrentSettings.HeadingSevenIsStruckout = false;
            CurrentSettings.HeadingEightIsStruckout = false;
            CurrentSettings.HeadingOneIsUnderlined = false;
            CurrentSettings.HeadingTwoIsUnderlined = false;
            CurrentSettings.HeadingThreeIsUnderlined = false;
            CurrentSettings.HeadingFourIsUnderlined = false;
            CurrentSettings.HeadingFiveIsUnderlined = false;
            CurrentSettings.HeadingSixIsUnderlined = false;
            CurrentSettings.HeadingSevenIsUnderlined = false;
            CurrentSettings.HeadingEightIsUnderlined = false;

            // The "Part" word is looked up through Common.RetrieveTranslatedString when the
            // defaults are set and is stored inside the format string. Later language changes
            // therefore do not alter it; if the lookup returns "Part", the stored format is "Part
            // %1".
            CurrentSettings.HeaderOneListFormat = string.Format("{0} %1", Common.RetrieveTranslatedString("Part"));
            CurrentSettings.HeaderTwoListFormat = "%1.%01";
            CurrentSettings.HeaderThreeListFormat = ".%1";
            CurrentSettings.HeaderFourListFormat = ".%1";
            CurrentSettings.HeaderFiveListFormat = ".%1";
            CurrentSettings.HeaderSixListFormat = ".%1";
            CurrentSettings.HeaderSevenListFormat = ".%1";
            CurrentSettings.HeaderEightListFormat = ".%1";

            // Font List
            CurrentSettings.HeaderProjectOne = new SerializableFont();
            CurrentSettings.HeaderProjectTwo = new SerializableFont();
            CurrentSettings.HeaderProjectThree = new SerializableFont();
            CurrentSettings.HeaderProjectFour = new SerializableFont();
            CurrentSettings.HeaderSectionNumber = new SerializableFont();
            CurrentSettings.HeaderSectionName = new SerializableFont();
            CurrentSettings.HeaderPageNumber = new SerializableFont();
            CurrentSettings.HeaderFooterText = new SerializableFont();
            CurrentSettings.FormattingNotes = new SerializableFont();
            CurrentSettings.FormattingParts = new SerializableFont();
            CurrentSettings.FormattingArticles = new SerializableFont();
            CurrentSettings.FormattingDefault = new SerializableFont();
        }

        /// <summary>
        ///     Lets the settings file give back only the types that the settings are made of, so that reading it
        ///     creates no other type.
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// Only these three types can come out of the settings file. A field of any other
            /// non-primitive type added to MacroSettings must be added here too.
            /// </summary>
            private static readonly Type[] SettingsTypes = { typeof(MacroSettings), typeof(SerializableFont), typeof(Enumerations.TextCaseType) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matching compares the full type name only. The assembly name from the stream is
                // ignored, so a name binds whenever its full name equals one of the listed types.
                Type type = Array.Find(SettingsTypes, settingsType => settingsType.FullName == typeName);
                if (type == null)
                {
                    // Any other name stops deserialization with a SerializationException. Load
                    // does not catch it, so it reaches Load's caller.
                    throw new SerializationException(string.Format("The settings file holds a type that is not a setting: {0}", typeName));
                }

                return type;
            }
        }
    }
}
