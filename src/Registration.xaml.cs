using System.Windows;

namespace Convert2IDML.WindowsForms
{
    /// <summary>
    /// Interaction logic for Registration.xaml
    /// </summary>
    public partial class Registration : Window
    {
        /// <summary>
        /// Sets no Owner: it opens before the main window is shown.
        /// </summary>
        public Registration(MainWindow mainWindow)
        {
            InitializeComponent();
            txtRegisteredTo.Text = "Convert2IDML is registered to " + Application.Current.Properties["activationEmail"] + ".";
        }
    }
}
