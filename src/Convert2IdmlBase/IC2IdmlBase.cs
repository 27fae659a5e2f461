using Convert2IDML.Entities;
using Convert2IDML.Utilities;

namespace Convert2IDML.Convert2IdmlBase
{
    /// <summary>
    /// The product's settings, name and texts, as the license windows show them.
    /// </summary>
    public interface IC2IdmlBase
    {
        xxMarkzSE GetCurrentApplicationSettings();
        AppConstantsEnums.ApplicationsVersions GetLicenseApplicationName();
        string DocumentDirectoryName();
        string LicenseRegistrationMainCaptionText();
        string LicenseRegistrationSubCaptionText();
        string DeactivationScreenDisplayText();
        string InvalidActivationScreenDisplayText();
    }
}
