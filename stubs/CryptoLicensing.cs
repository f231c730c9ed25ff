// Stand-in for LogicNP's CryptoLicensing (LogicNP.CryptoLicensing), a licence component that
// cannot be had here. It never validates anything: every licence code is refused as invalid,
// the evaluation is over, and no feature is present. No key, setting or date changes that.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LogicNP.CryptoLicensing
{
    public enum LicenseStatus
    {
        Valid = 0,
        NotValidated = 1,
        InvalidSignature = 4,
        EvaluationExpired = 8
    }

    public enum LicenseFeatures
    {
        Feature1 = 1,
        Feature2 = 2,
        Feature3 = 4,
        Feature4 = 8
    }

    public class CryptoLicense
    {
        /// <summary>Where the licence code is kept between runs.</summary>
        public string FileStoragePath { get; set; }

        public string LicenseCode { get; set; } = string.Empty;

        /// <summary>No code is ever found to carry a valid signature.</summary>
        public LicenseStatus Status => string.IsNullOrEmpty(LicenseCode) ? LicenseStatus.EvaluationExpired : LicenseStatus.InvalidSignature;

        public int MaxUsageDays => 0;

        public int CurrentUsageDays => 0;

        public bool HasDateExpires => false;

        public DateTime DateExpires => DateTime.MinValue;

        public bool IsEvaluationExpired() => true;

        public bool IsFeaturePresent(LicenseFeatures feature, bool checkAll) => false;

        /// <summary>Reads the licence code stored at FileStoragePath, if any.</summary>
        public bool Load()
        {
            LicenseCode = File.Exists(FileStoragePath) ? File.ReadAllText(FileStoragePath) : string.Empty;
            return LicenseCode.Length > 0;
        }

        public void Save() => File.WriteAllText(FileStoragePath, LicenseCode);

        public Exception GetStatusException(LicenseStatus status) => new InvalidOperationException($"The license is not valid ({status}).");

        /// <summary>A code for this machine, from its name.</summary>
        public string GetLocalMachineCodeAsString()
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.Unicode.GetBytes(Environment.MachineName)));
            }
        }
    }
}
