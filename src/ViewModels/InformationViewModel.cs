/*
 * Builds the text for an information view: the running assembly's version, a license status read
 * from SpecMacroLicensing, and the local machine code that CryptoLicense reports.
 */
using Ixmevik.CopyProtection;
using LogicNP.CryptoLicensing;
using System;
using System.Reflection;

namespace Ixmevik.ViewModels
{
    class InformationViewModel
    {
        public string Version => $@"Version {Assembly.GetExecutingAssembly().GetName().Version.Major}."
                                 + $"{Assembly.GetExecutingAssembly().GetName().Version.Minor}."
                                 + $"{Assembly.GetExecutingAssembly().GetName().Version.Build}";

        public string LicenseStatus
        {
            get
            {
                if (SpecMacroLicensing.LicenseIsValid)
                {
                    if (SpecMacroLicensing.License.HasDateExpires)
                    {
                        var dateExpires = SpecMacroLicensing.License.DateExpires.Date;
                        var nowDays = DateTime.Now.Date;

                        // Both dates are cut to midnight, so this counts whole calendar days. A
                        // license expiring on the 10th, read at any hour on the 7th, gives 3.
                        var days = (dateExpires - nowDays).Days;

                        return $@"Valid - Expires in {days} day(s)";
                    }

                    return "Valid";
                }

                return "Invalid";
            }
        }

        public string HardwareKey
        {
            get
            {
                var crytoLicense = new CryptoLicense();
                return crytoLicense.GetLocalMachineCodeAsString();
            }
        }
    }
}
