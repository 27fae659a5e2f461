using System.ComponentModel;
using System.Windows;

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
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Closing the window by any route, not only the OK button, ends the application.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
