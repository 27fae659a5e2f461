using Convert2IDML.Convert2IdmlBase;
using Convert2IDML.Markzcontrol;
using Convert2IDML.WindowsForms;

namespace Convert2IDML.Search
{
    public static class WindowsSearchLicense
    {
        /// <summary>
        /// Shows in the main window's title whether the product is activated. The live path needs
        /// both a readable, unexpired license status and a token on disk that is still active.
        /// </summary>
        public static void SyncCurrentProduct(MainWindow mainWindow)
        {
            if (mainWindow == null)
            {
                return;
            }

            string productName = ((IC2IdmlBase)System.Windows.Application.Current.Properties["XXMMAKRZSEAPPSETTINGS"]).GetLicenseApplicationName().ToString();
            if (System.Windows.Application.Current.Properties["licenseStatus"] is MzActivationResults status &&
                MzUtilities.IsActive(status) && new MzUtilities(mainWindow).IsCurrentTokenOnDiskActive())
            {
                mainWindow.Title = productName;
            }
            else
            {
                mainWindow.Title = productName + " (not activated)";
            }
        }
    }
}
