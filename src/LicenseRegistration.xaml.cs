/*
 * Collects an email address and license id, submits them for online activation, and finishes
 * activation when a valid token is on disk. The activate click stores both values in
 * Application.Current.Properties and deletes existing *.mztok files from the folder named by
 * "tokenPath". SubmitActivation then checks the new token, and on success FinishActivation updates
 * saved preferences, shared license flags and status, chooses which windows to show and closes the
 * dialog. The shutDownApp flag decides whether closing the window ends the application: as a
 * startup gate it starts true, is cleared while an attempt runs, and is restored after a rejected
 * one.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Convert2IDML.Convert2IdmlBase;
using Convert2IDML.Entities;
using Convert2IDML.Markzcontrol;
using Convert2IDML.Utilities;
using MarkzwareRSACryptoLibrary;
using System.Reflection;

namespace Convert2IDML.WindowsForms
{
    /// <summary>
    /// Interaction logic for LicenseRegistration.xaml
    /// </summary>
    public partial class LicenseRegistration : Window
    {
        private MainWindow _mainWindow;
        private IC2IdmlBase _c2IdmlApplication;
        private xxMarkzSE _applicationPreferences;
        private bool _hasBeenActivated;
        private AppConstantsEnums.ApplicationsVersions _applicationNameVersion;
        private bool shutDownApp;
        /// <summary>
        /// True when this dialog guards startup; closing it without activating then shuts the
        /// application down.
        /// </summary>
        private readonly bool _isStartupGate;

        public LicenseRegistration(MainWindow mainWindow, bool isStartupGate = true)
        {

            InitializeComponent();
            _mainWindow = mainWindow;
            _isStartupGate = isStartupGate;
            shutDownApp = isStartupGate;
            _c2IdmlApplication = (C2IdmlBase)System.Windows.Application.Current.Properties["XXMMAKRZSEAPPSETTINGS"];
            _applicationPreferences = _c2IdmlApplication.GetCurrentApplicationSettings();
            _applicationNameVersion = _c2IdmlApplication.GetLicenseApplicationName();

            SetApplicationImage();
            SetDialogCaption();
            SetExistingLicenseId();
            SetVersionBuild();

        }

        private void SetVersionBuild()
        {
            // Get the current version number
            var versionNumber = Assembly.GetEntryAssembly()!.GetName().Version.ToString();
            var buildNumber = versionNumber.Split(".")[3];
            var cleanVersionNumber = versionNumber.Split(".")[0] + "." + versionNumber.Split(".")[1] + "." + versionNumber.Split(".")[2]; //drops the fourth position from the version number

            var versionNumberInTitle = string.Format("Version {0} ({1})", cleanVersionNumber, buildNumber);
            txtVersionBuild.Text = versionNumberInTitle;

        }

        private void SetExistingLicenseId()
        {
            txtLicenseId.Text = _applicationPreferences.ApplicationLic;
        }

        private void btnActivateLicense_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cleared first so that closing this window during or after the attempt does not
                // end the application; a rejected attempt sets it back in SubmitActivation.
                shutDownApp = false;
                Mouse.OverrideCursor = Cursors.Wait;

                System.Windows.Application.Current.Properties["activationEmail"] = txtEmailAddress.Text;
                System.Windows.Application.Current.Properties["licenseId"] = txtLicenseId.Text;

                var activationData = new ActivationData()
                {
                    EmailAddress = txtEmailAddress.Text,
                    LicenseId = txtLicenseId.Text,
                };

                // Old token files are removed before submitting, so the later token check cannot
                // pass on a token left from an earlier activation.
                DeleteExistingToken();
                SubmitActivation(activationData);

            }
            catch (Exception)
            {
                // The cursor is reset here and again after the try, so it returns to normal on
                // both the failing and succeeding paths.
                Mouse.OverrideCursor = null;
            }
            Mouse.OverrideCursor = null;
        }

        private void SubmitActivation(ActivationData newActivationData)
        {
            MzUtilities mzUtilities = new MzUtilities(_mainWindow);
            MzActivation mzActivation = new MzActivation(newActivationData, _mainWindow);
            // Any exception from submission or the token check is caught here, leaving the dialog
            // open with shutDownApp still false.
            try
            {
                mzActivation.SubmitActivation();
                SaveRegistrationKeyPreferences();
                // Success is judged by the token found on disk, not by SubmitActivation returning
                // without an exception.
                if (mzUtilities.IsCurrentTokenOnDiskActive())
                {
                    FinishActivation();
                }
                else
                {
                    // Restores the startup-gate behaviour so that closing the dialog after a
                    // rejected attempt still shuts the application down.
                    shutDownApp = _isStartupGate;
                    MessageBox.Show("The email address and license id are invalid.  Please try again and if you continue to receive this message contact Northwind support.");
                }

            }
            catch (Exception)
            {

            }
        }

        private void FinishActivation()
        {
            IDMarkzSettingsUtilities idMarkzSettingsUtilities = new IDMarkzSettingsUtilities();
            // Preferences are reloaded if missing; when they are still null the save is skipped,
            // but the shared flags below are set anyway.
            if (_applicationPreferences == null)
            {
                _applicationPreferences = _c2IdmlApplication?.GetCurrentApplicationSettings();
            }

            if (_applicationPreferences != null)
            {
                // Blanks the stored license id once activation succeeds, so SetExistingLicenseId
                // shows an empty field the next time this dialog opens.
                _applicationPreferences.ApplicationLic = string.Empty;
                idMarkzSettingsUtilities.SaveSettingsToDisk(_applicationPreferences);
            }
            
            System.Windows.Application.Current.Properties["licenseActivated"] = true;
            // Stores a trimmed copy of the entered id; null text becomes an empty string.
            System.Windows.Application.Current.Properties["licenseID"] = (txtLicenseId.Text?.Trim()) ?? string.Empty;

            RefreshLicenseStatusAfterActivation();

            // Captured before any Show call below, so it reflects whether the main window was
            // already visible when activation finished.
            bool mainWindowWasShown = _mainWindow != null && _mainWindow.IsLoaded && _mainWindow.IsVisible;
            bool initialActivation = false;
            if (System.Windows.Application.Current?.Properties != null &&
                System.Windows.Application.Current.Properties.Contains("initialActivation"))
            {
                // Accepts either a bool or a string that parses as a bool, such as "True"; any
                // other value leaves initialActivation false.
                object raw = System.Windows.Application.Current.Properties["initialActivation"];
                if (raw is bool b)
                    initialActivation = b;
                else if (raw is string s && bool.TryParse(s, out bool parsed))
                    initialActivation = parsed;
            }
            // On initial activation the registration window opens and the main window is shown;
            // otherwise the main window is shown only if it was hidden before.
            if (initialActivation)
            {
                Registration registration = new Registration(_mainWindow);
                registration.Show();
                _mainWindow?.Show();
            }
            else if (!mainWindowWasShown)
            {
                // Restore main before closing the dialog window.
                _mainWindow?.Show();
            }

            // The About window opens only when the main window was not visible beforehand,
            // including the initial-activation case.
            if (!mainWindowWasShown)
            {
                showAboutWindow();
            }

            ApplicationLicenseHelper.RefreshAllPreviewPresentation();
            Convert2IDML.Search.WindowsSearchLicense.SyncCurrentProduct(_mainWindow);
            this.Close();
        }

        /// <summary>
        /// After a successful online activation on disk, <see cref="MzActivationResults"/> can still
        /// describe an earlier failed read (<c>tokenIsReadable = false</c>). Clear stale flags so
        /// <see cref="Search.WindowsSearchLicense.SyncCurrentProduct"/> can take the expired or live
        /// paths accurately on the next call.
        /// </summary>
        private static void RefreshLicenseStatusAfterActivation()
        {
            // Updates the existing status object in place when one is stored, keeping its
            // enterprise flag; otherwise stores a new one marked readable and unexpired.
            if (System.Windows.Application.Current.Properties["licenseStatus"] is MzActivationResults status)
            {
                status.tokenIsReadable = true;
                status.dateIsExpired = false;
                status.isHardExpired = false;
            }
            else
            {
                System.Windows.Application.Current.Properties["licenseStatus"] = new MzActivationResults
                {
                    tokenIsReadable = true,
                    dateIsExpired = false,
                    isHardExpired = false
                };
            }
        }

        private void showAboutWindow()
        {
            About aboutFrame = new About(_mainWindow);
            aboutFrame.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            aboutFrame.Show();
        }

        void DeleteExistingToken()
        {
            // Throws if "tokenPath" is missing (ToString on null) or its folder doesn't exist; the
            // click handler's catch then skips submission entirely.
            string[] filePaths = Directory.GetFiles(System.Windows.Application.Current.Properties["tokenPath"].ToString(), "*.mztok");
            if (filePaths.Length != 0)
            {
                for (int i = 0; i < filePaths.Length; i++)
                {
                    File.Delete(filePaths[i]);
                }
            }
        }

        private void SetDialogCaption()
        {
            txtMainCaption.Text = _c2IdmlApplication.LicenseRegistrationMainCaptionText();
            txtSubCaption.Text = _c2IdmlApplication.LicenseRegistrationSubCaptionText();
        }

        private void SetApplicationImage()
        {
            imgApplication.Source = WindowBranding.TryCreateAboutScreenImageFrame(_c2IdmlApplication);
        }

        /// <summary>
        /// Only checks that both fields are non-empty; text made of whitespace counts as entered.
        /// </summary>
        private bool validateDataEntryReady()
        {
            bool dataValidationPassed = true;

            if (txtLicenseId.Text.Length <= 0)
                dataValidationPassed = false;

            if (txtEmailAddress.Text.Length <= 0)
                dataValidationPassed = false;

            return dataValidationPassed;
        }

        /// <summary>
        /// SelectionChanged also fires as the caret moves while typing.
        /// </summary>
        private void txtEmailAddress_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Keeps the activate button enabled only while both fields contain text.
            btnActivateLicense.IsEnabled = validateDataEntryReady();
        }

        private void txtLicenseId_SelectionChanged(object sender, RoutedEventArgs e)
        {
            btnActivateLicense.IsEnabled = validateDataEntryReady();
        }

        private void SaveRegistrationKeyPreferences()
        {
            // Returns early when no "registrationKey" value is stored.
            if (System.Windows.Application.Current.Properties["registrationKey"] == null)
            {
                return;
            }

            if (System.Windows.Application.Current.Properties["registrationKey"].ToString() != string.Empty)
            {
                var hasRegistrationKey = System.Windows.Application.Current.Properties["registrationKey"].ToString() != "";
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {

            // Ends the whole application only while the flag is set.
            if (shutDownApp)
            {
                Application.Current.Shutdown();
            }

        }
    }
}
