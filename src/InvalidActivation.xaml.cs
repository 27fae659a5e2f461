/*
 * Shows the invalid-activation text from the shared settings object and calls
 * Application.Current.Shutdown whether the user clicks OK or closes the window, so the app cannot
 * continue past this screen.
 */
using System.ComponentModel;
using System.Windows;
using Convert2IDML.Convert2IdmlBase;

namespace Convert2IDML.WindowsForms
{
    /// <summary>
    /// Interaction logic for InvalidActivation.xaml
    /// </summary>
    public partial class InvalidActivation : Window
    {
        public InvalidActivation()
        {
            InitializeComponent();
            txtDisplayCaption.Text = ((C2IdmlBase)Application.Current.Properties["XXMMAKRZSEAPPSETTINGS"]).InvalidActivationScreenDisplayText();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
