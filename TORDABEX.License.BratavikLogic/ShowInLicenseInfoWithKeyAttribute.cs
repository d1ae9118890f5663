/*
 * Marks a license property for display with a label looked up by resource key; the constructor
 * sets the base attribute's show flag and format, then resolves the key to localized text.
 */
using System.Text;
using QLicense;

namespace TORDABEX.License.BratavikLogic
{
    public class ShowInLicenseInfoWithKeyAttribute:ShowInLicenseInfoAttribute
    {
        public ShowInLicenseInfoWithKeyAttribute
            (
                bool showInLicenseInfo,
                string displayAsKey,
                FormatType dataFormatType
            )
        {
            this._showInLicenseInfo = showInLicenseInfo;
            this._formatType = dataFormatType;

            string localizedDisplayAsStr = 
                Resources.ResourceManager.GetString(displayAsKey);

            // A missing or empty resource string leaves the key itself as the label, e.g.
            // "TemporalKey".
            if (string.IsNullOrEmpty(localizedDisplayAsStr))
            {
                // se queda con la propia key
                this._displayAs = displayAsKey;
            }
            else
            {
                // se queda con el string dado por el resourceManager
                this._displayAs = localizedDisplayAsStr;
            }
        }

    }
}
