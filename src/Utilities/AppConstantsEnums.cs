/*
 * Holds the product enum whose name feeds the window titles and the branding image path.
 */
namespace Convert2IDML.Utilities
{
    public static class AppConstantsEnums
    {
        public enum ApplicationsVersions
        {
            Convert2IDML
        }
    }
}
