// Stand-in for the QLicense library: only the members this project calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace QLicense
{
    public enum LicenseStatus { UNDEFINED, VALID, INVALID }

    public enum LicenseTypes { Single, Volume }

    public abstract class LicenseEntity
    {
        public string AppName { get; set; }
        public string UID { get; set; }
        public LicenseTypes Type { get; set; }

        public abstract LicenseStatus DoExtraValidation(out string validationMsg);
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ShowInLicenseInfoAttribute : Attribute
    {
        public enum FormatType { String }

        protected bool _showInLicenseInfo;
        protected string _displayAs;
        protected FormatType _formatType;

        public ShowInLicenseInfoAttribute() { }

        public bool ShowInLicenseInfo => _showInLicenseInfo;
        public string DisplayAs => _displayAs;
    }

    public static class LicenseHandler
    {
        /// <summary>A hash of this machine's name and the application name.</summary>
        public static string GenerateUID(string appName) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + appName)));
    }
}
