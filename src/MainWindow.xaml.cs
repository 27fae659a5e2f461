using System.Windows;

namespace Convert2IDML.WindowsForms
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void mnuActivateLicense_Click(object sender, RoutedEventArgs e)
        {
            new LicenseRegistration(this, false).Show();
        }

        private void mnuDeactivateLicense_Click(object sender, RoutedEventArgs e)
        {
            new DeactivateLicense(this).Show();
        }

        /// <summary>
        /// Shown as a dialog, because its Cancel button closes only a dialog.
        /// </summary>
        private void mnuOpenIdmlWith_Click(object sender, RoutedEventArgs e)
        {
            new OpenIdmlWithSelection { Owner = this }.ShowDialog();
        }
    }
}
