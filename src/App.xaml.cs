using System;
using System.IO;
using System.Windows;
using Convert2IDML.Convert2IdmlBase;
using Convert2IDML.Markzcontrol;
using Convert2IDML.Search;
using Convert2IDML.Utilities;
using Convert2IDML.WindowsForms;

namespace Convert2IDML
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Reads the license token on disk, then opens the main window, the invalid-license notice
        /// or the activation window as a startup gate.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            C2IdmlBase c2IdmlApplication = new C2IdmlBase();
            Properties["XXMMAKRZSEAPPSETTINGS"] = c2IdmlApplication;

            // The folder that DeactivateLicense empties, under LocalLow as it derives it.
            string tokenPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Replace("Roaming", "LocalLow"),
                "Northwind", c2IdmlApplication.DocumentDirectoryName());
            Directory.CreateDirectory(tokenPath);
            Properties["tokenPath"] = tokenPath;

            MainWindow mainWindow = new MainWindow();
            MzActivationResults licenseStatus = new MzUtilities(mainWindow).ReadTokenOnDisk();
            bool licenseActivated = MzUtilities.IsActive(licenseStatus);
            Properties["licenseStatus"] = licenseStatus;
            Properties["licenseActivated"] = licenseActivated;

            if (licenseActivated)
            {
                mainWindow.Show();
                ApplicationLicenseHelper.RefreshAllPreviewPresentation();
                WindowsSearchLicense.SyncCurrentProduct(mainWindow);
            }
            else if (licenseStatus.isHardExpired)
            {
                new InvalidActivation().Show();
            }
            else
            {
                Properties["initialActivation"] = true;
                new LicenseRegistration(mainWindow).Show();
            }
        }
    }
}
