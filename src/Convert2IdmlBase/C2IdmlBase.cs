/*
 * Supplies the license windows with the product's fixed texts, its enum name and its token folder
 * name. It also loads the saved settings fresh from disk on each call.
 */
using Convert2IDML.Entities;
using Convert2IDML.Utilities;

namespace Convert2IDML.Convert2IdmlBase
{
    public class C2IdmlBase : IC2IdmlBase
    {
        public xxMarkzSE GetCurrentApplicationSettings()
        {
            // Each call returns a new settings object, so an edit made to it is not seen elsewhere
            // until it is saved and read again.
            return new IDMarkzSettingsUtilities().LoadSettingsFromDisk();
        }

        public AppConstantsEnums.ApplicationsVersions GetLicenseApplicationName()
        {
            return AppConstantsEnums.ApplicationsVersions.Convert2IDML;
        }

        /// <summary>
        /// The folder under Northwind that holds the license tokens.
        /// </summary>
        public string DocumentDirectoryName()
        {
            // App.OnStartup joins this with LocalLow and Northwind to build the token folder path.
            return "Convert2IDML";
        }

        public string LicenseRegistrationMainCaptionText()
        {
            return "Activate your Convert2IDML license";
        }

        public string LicenseRegistrationSubCaptionText()
        {
            return "Enter a valid email address and your Convert2IDML License ID to activate.";
        }

        public string DeactivationScreenDisplayText()
        {
            return "Deactivating removes the Convert2IDML license from this computer, so that it can be activated on another one.";
        }

        public string InvalidActivationScreenDisplayText()
        {
            return "Your Convert2IDML license is no longer valid. Convert2IDML will now quit.";
        }
    }
}
