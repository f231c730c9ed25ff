namespace Ixmevik
{
    using System;
    using Forms;
    using Settings;
    using CopyProtection;
    using Microsoft.Office.Tools.Ribbon;
    using Application = Microsoft.Office.Interop.Word.Application;

    /// <summary>
    /// The add-in that Word loads: it keeps Word's application, loads the settings and builds the ribbon
    /// when it starts, and saves the settings when Word unloads it.
    /// </summary>
    public sealed class SpecDocument : Microsoft.Office.Tools.AddInBase
    {
        #region Constructor

        /// <summary>
        /// Construct the add-in with the factory and services that Word hands to it.
        /// </summary>
        public SpecDocument(Microsoft.Office.Tools.Word.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "SpecDocument")
        {
            Globals.Factory = factory;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets Word's application.
        /// </summary>
        internal Application Application { get; private set; }

        #endregion

        #region Add-in lifetime

        public override void Initialize()
        {
            base.Initialize();
            Application = GetHostItem<Application>(typeof(Application), "Application");
            Globals.SpecDocument = this;
        }

        public override void FinishInitialization()
        {
            Startup += SpecDocument_Startup;
            Shutdown += SpecDocument_Shutdown;
            base.FinishInitialization();
        }

        protected override IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[] { new DigiRibbon() };
        }

        private void SpecDocument_Startup(object sender, EventArgs e)
        {
            Common.LogDebugMessage("Loading the settings");
            UserSettings.Load();
        }

        private void SpecDocument_Shutdown(object sender, EventArgs e)
        {
            Common.LogDebugMessage("Saving the settings");
            UserSettings.Save();
        }

        #endregion

        #region Licensing

        /// <summary>
        /// Shows the licence screen with the licence's evaluation figures.
        /// </summary>
        public static void ShowLicenseScreen()
        {
            var license = SpecMacroLicensing.License;
            new Licensing(license.MaxUsageDays, license.CurrentUsageDays, license.IsEvaluationExpired()).ShowDialog();
        }

        #endregion
    }
}
