/*
 * Deactivates the license from a window opened over the main window. Clicking deactivate blanks
 * the stored activation and license values in the preferences object and saves them to disk. It
 * then deletes the *.mztok token files from the per-user LocalLow product folder and resyncs the
 * search product. After that it sets "licenseActivated" to false and replaces the shared
 * "licenseStatus" in Application.Current.Properties with an all-false result. Finally it refreshes
 * previews, brings the main window back and closes itself.
 */
using Convert2IDML.Convert2IdmlBase;
using Convert2IDML.Utilities;
using System;
using System.IO;
using System.Windows;

namespace Convert2IDML.WindowsForms
{
    /// <summary>
    /// Interaction logic for DeactivateLicense.xaml
    /// </summary>
    public partial class DeactivateLicense : Window
    {
        private MainWindow _mainWindow;
        private IC2IdmlBase _c2IdmlApplication;
        private Entities.xxMarkzSE _applicationPreferences;

        public DeactivateLicense(MainWindow mainWindow)
        {
            InitializeComponent();
            _mainWindow = mainWindow;
            // Throws InvalidCastException if the shared settings object isn't a C2IdmlBase; the
            // preferences read on the next line are the same object that
            // ClearActivationLicenseSettings later edits and saves.
            _c2IdmlApplication = (C2IdmlBase)System.Windows.Application.Current.Properties["XXMMAKRZSEAPPSETTINGS"];
            _applicationPreferences = _c2IdmlApplication.GetCurrentApplicationSettings();
            SetDisplayTextCaption();

        }

        private void SetDisplayTextCaption()
        {
            txtDisplayCaption.Text = _c2IdmlApplication.DeactivationScreenDisplayText();
        }

        private void btnDeactivate_Click(object sender, RoutedEventArgs e)
        {
            // Disk state is cleared first, then the in-memory flags, before previews are refreshed
            // and the main window is shown again.
            ClearActivationLicenseSettings();
            System.Windows.Application.Current.Properties["licenseActivated"] = false;
            System.Windows.Application.Current.Properties["licenseStatus"] = new Convert2IDML.Markzcontrol.MzActivationResults()
            {
                tokenIsReadable = false,
                dateIsExpired = false,
                isHardExpired = false,
                isEnterpriseLicense = false
            };
            ApplicationLicenseHelper.RefreshAllPreviewPresentation();
            _mainWindow.Show();
            _mainWindow.Activate();
            this.Close();
        }

        private void ClearActivationLicenseSettings()
        {
            IDMarkzSettingsUtilities idMarkzSettingsUtilities = new IDMarkzSettingsUtilities();
            _applicationPreferences.ApplicationAc = "";
            _applicationPreferences.ApplicationLic = "";
            _applicationPreferences.DoNotDisplayRegistrationForm = false;
            idMarkzSettingsUtilities.SaveSettingsToDisk(_applicationPreferences);
            DeleteMzTokFile();
            Convert2IDML.Search.WindowsSearchLicense.SyncCurrentProduct(_mainWindow);
        }

        /// <summary>
        /// Deletes mztok file from directory in order to deactivate license
        /// </summary>
        private void DeleteMzTokFile()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).Replace("Roaming", "LocalLow");
            string folderName = @"Northwind\" + _c2IdmlApplication.DocumentDirectoryName();
            string[] filePaths = Directory.GetFiles(appData + "\\" + folderName + "\\", "*.mztok");
            if (filePaths.Length != 0)
            {
                foreach (string filePath in filePaths)
                {
                    File.Delete(filePath);
                }
            }
        }
    }
}
