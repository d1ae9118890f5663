using System;
using System.Xml.Serialization;
using System.ComponentModel;
using QLicense;

namespace TORDABEX.License.BratavikLogic
{
    /// <summary>
    /// Licence fields for the plug-in. Each property is written as its own XML element and shown in
    /// the licence info under a label looked up by resource key.
    /// </summary>
    public class BratavikLogicLicenseEntity : LicenseEntity
    {
        /// <summary>
        /// The application name. 
        /// WARNING: This name has to be exactly the same as the one used 
        /// to generate and use on the corresponding activation key
        /// </summary>
        public const string APP_NAME = "MilestoneBratavikLogic";

        public BratavikLogicLicenseEntity()
        {
            // Set in the constructor so every instance, including one rebuilt from XML, carries
            // APP_NAME. The UID check in DoExtraValidation depends on it.
            AppName = APP_NAME;
        } 

        #region Properties

        [
            DisplayName("Activada"),
            Category("License Options"),
            XmlElement("Activada"),
            ShowInLicenseInfoWithKey(
               true,   //IMPORTANT: This must be true to be shown
               "ActivatedKey", //Resource key of the label to show
               ShowInLicenseInfoAttribute.FormatType.String
            )
        ]
        public bool Activada
        {
            get;
            set;
        }

        [
            DisplayName("Temporal"),
            Category("License Options"),
            XmlElement("Temporal"),
            ShowInLicenseInfoWithKey(
               true,   //IMPORTANT: This must be true to be shown
               "TemporalKey", //TemporalKey: label en el fichero de idioma 
               ShowInLicenseInfoAttribute.FormatType.String
            )
        ]
        public bool Temporal
        {
            get;
            set;
        }

        [
            DisplayName("NumBrataviks"),
            Category("License Options"),
            XmlElement("NumBrataviks"),
            ShowInLicenseInfoWithKey(
               true,   //IMPORTANT: This must be true to be shown
               "NumberOfBrataviksKey", //NumberOfBrataviksKey: label en el fichero de idioma 
               ShowInLicenseInfoAttribute.FormatType.String
            )
        ]
        public int NumBrataviks
        {
            get; 
            set;
        }

        [
            DisplayName("DiasActiva"),
            Category("License Options"),
            XmlElement("DiasActiva"),
            ShowInLicenseInfoWithKey(
               true,   //IMPORTANT: This must be true to be shown
               "ValidDaysKey", //ValidDaysKey: label en el fichero de idioma 
               ShowInLicenseInfoAttribute.FormatType.String
            )
        ]
        public int NumDiasActivo
        {
            // Stores a whole number of days. The XML element is "DiasActiva" even though the
            // property is NumDiasActivo.
            get;
            set;
        }
        
        #endregion
      
        /// <summary>
        /// Does an extra validation of the license type and, for single
        /// licenses, of the UID of this machine.
        /// </summary>
        /// <param name="validationMsg">The validation message</param>
        public override LicenseStatus DoExtraValidation(out string validationMsg)
        {
            // Starts empty so callers get no message when the licence is valid.
            validationMsg = string.Empty; // nothing special here....
            LicenseStatus retVal = LicenseStatus.UNDEFINED;

            // Only Single and Volume can pass. Any other type is rejected with a generic message.
            switch (this.Type)
            {
                case LicenseTypes.Single:
                    // A single licence is bound to one machine. The stored UID must equal the UID
                    // generated here for the same AppName, so a changed AppName also fails this
                    // check.
                    if (this.UID == LicenseHandler.GenerateUID(this.AppName))
                    {
                        retVal = LicenseStatus.VALID;
                    }
                    else
                    {
                        validationMsg = "The license is NOT for this copy!";
                        retVal = LicenseStatus.INVALID;
                    }
                    break;
                case LicenseTypes.Volume:
                    // Volume licences skip the machine check.
                    retVal = LicenseStatus.VALID; // always valid for volume licenses...
                    break;
                default:
                    validationMsg = "Invalid license";
                    retVal = LicenseStatus.INVALID;
                    break;
            }

            return retVal;
        }

   }
}
