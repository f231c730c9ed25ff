using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ixmevik.CopyProtection;
using Ixmevik.Enumerations;
using Ixmevik.Settings;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace Ixmevik.Tests
{
    /// <summary>The add-in's start and shutdown, its settings and its licence check.</summary>
    public class AddInTests : WordTests
    {
        [Fact]
        public void StartRestoresSavedSettingsAndBuildsTheRibbon()
        {
            Assert.Same(Word.AddIn, Globals.SpecDocument);
            Assert.Same(Word.Application, Globals.SpecDocument.Application);
            Assert.Equal(Word.SavedFolder, Word.FolderAtStart);

            DigiRibbon ribbon = Globals.Ribbons.DigiRibbon;
            Assert.Equal("TabAddIns", ribbon.tab1.Label);
            Assert.Same(ribbon.groupZalvedor, ribbon.tab1.Groups.Single());
            Assert.Equal("Zalvedor", ribbon.groupZalvedor.Label);
            Assert.Same(ribbon.btnSpecMacros, ribbon.groupZalvedor.Items.Single());
            Assert.Equal("SpecMacros", ribbon.btnSpecMacros.Label);

            // The Click event is read through its non-public field. If that field is renamed,
            // GetField returns null and this line throws NullReferenceException.
            var click = (Delegate)typeof(RibbonButton).GetField("Click", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ribbon.btnSpecMacros);
            Assert.Same(ribbon, click.Target);
            Assert.Equal("_btnSpecMacros_Click", click.Method.Name);
        }

        [Fact]
        public void ShutdownSavesTheSettingsThatLoadGivesBack()
        {
            UserSettings.CurrentSettings.HeaderSplitCount = 33;
            UserSettings.CurrentSettings.TextCaseTypeParts = TextCaseType.LowerCase;
            UserSettings.CurrentSettings.HeaderProjectOne.Name = "Arial";
            // OnShutdown must save, so the values changed after it (40, Courier New) must be lost
            // again on Load.
            Word.AddIn.OnShutdown();

            UserSettings.CurrentSettings.HeaderSplitCount = 40;
            UserSettings.CurrentSettings.HeaderProjectOne.Name = "Courier New";
            UserSettings.Load();

            Assert.Equal(33, UserSettings.CurrentSettings.HeaderSplitCount);
            Assert.Equal(TextCaseType.LowerCase, UserSettings.CurrentSettings.TextCaseTypeParts);
            Assert.Equal("Arial", UserSettings.CurrentSettings.HeaderProjectOne.Font.Name);

            // A settings file that holds anything but the settings is refused before it is read.
            using (FileStream stream = File.Create(UserSettings.LicenseKeyFileNameAndPath.Replace("LicenseKey.bin", "dsm09013015.dat")))
            {
                new BinaryFormatter().Serialize(stream, new System.Collections.ArrayList { 33 });
            }

            try
            {
                Assert.Throws<SerializationException>(() => UserSettings.Load());
            }
            finally
            {
                // Defaults are restored and saved even when the assertion fails, so later tests
                // never load the bad file or the changed values.
                UserSettings.SetupDefaultSettings();
                UserSettings.Save();
            }
        }

        [Fact]
        public void TypedProductKeyIsRefusedAndNotStored()
        {
            // The licence store points at the key file path, so the test can check that nothing
            // was written there.
            SpecMacroLicensing.License.FileStoragePath = UserSettings.LicenseKeyFileNameAndPath;
            Assert.False(SpecMacroLicensing.ValidateLicense("ZALV-EDOR-1234-5678"));
            Assert.False(SpecMacroLicensing.LicenseIsValid);
            Assert.False(File.Exists(UserSettings.LicenseKeyFileNameAndPath));
        }
    }
}
