/*
 * Fills the About window from the shared application object that startup stores. It shows the
 * branding image, the product name and the license ID, with the main window as owner.
 */
using System.Windows;
using Convert2IDML.Convert2IdmlBase;
using Convert2IDML.Utilities;

namespace Convert2IDML.WindowsForms
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About(MainWindow mainWindow)
        {
            InitializeComponent();
            Owner = mainWindow;
            // App.OnStartup stores this object before any window opens.
            IC2IdmlBase c2IdmlApplication = (C2IdmlBase)Application.Current.Properties["XXMMAKRZSEAPPSETTINGS"];
            imgApplication.Source = WindowBranding.TryCreateAboutScreenImageFrame(c2IdmlApplication);
            txtProductName.Text = c2IdmlApplication.GetLicenseApplicationName().ToString();
            // A missing licenseID entry concatenates as empty and leaves just the label.
            txtLicenseId.Text = "License ID: " + Application.Current.Properties["licenseID"];
        }
    }
}
