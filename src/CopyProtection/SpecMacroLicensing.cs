namespace Ixmevik.CopyProtection
{
    using LogicNP.CryptoLicensing;

    /// <summary>
    /// Checks the SpecMacros licence with CryptoLicensing.
    /// </summary>
    internal static class SpecMacroLicensing
    {
        /// <summary>
        /// Gets the licence; its FileStoragePath says where the licence code is kept.
        /// </summary>
        public static CryptoLicense License { get; } = new CryptoLicense();

        /// <summary>
        /// Gets whether the last check found a valid licence.
        /// </summary>
        public static bool LicenseIsValid { get; private set; }

        /// <summary>
        /// Validates the stored licence.
        /// </summary>
        public static bool ValidateLicense()
        {
            License.Load();
            LicenseIsValid = License.Status == LicenseStatus.Valid;
            return LicenseIsValid;
        }

        /// <summary>
        /// Validates a licence code typed by the user, and stores it when it is valid.
        /// </summary>
        public static bool ValidateLicense(string strLicenseCode)
        {
            License.LicenseCode = strLicenseCode;
            LicenseIsValid = License.Status == LicenseStatus.Valid;
            if (LicenseIsValid)
            {
                License.Save();
            }

            return LicenseIsValid;
        }

        /// <summary>
        /// Shows the licence screen again, as asked from the information window.
        /// </summary>
        public static void ReshowRegistrationForm()
        {
            SpecDocument.ShowLicenseScreen();
        }
    }
}
