using System.Linq;
using System.Windows;
using Convert2IDML.WindowsForms;

namespace Convert2IDML.Utilities
{
    public static class ApplicationLicenseHelper
    {
        /// <summary>
        /// Shows the "Unlicensed" watermark in every open main window unless the license is
        /// activated.
        /// </summary>
        public static void RefreshAllPreviewPresentation()
        {
            bool licenseActivated = Application.Current.Properties["licenseActivated"] is true;
            foreach (MainWindow mainWindow in Application.Current.Windows.OfType<MainWindow>())
            {
                mainWindow.txtUnlicensed.Visibility = licenseActivated ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }
}
