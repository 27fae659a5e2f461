// Stand-in for the WPF toolkit package's WatermarkTextBox, which no registry here serves.
// LicenseRegistration.xaml uses it as a plain text box, and that is all this is.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class WatermarkTextBox : TextBox
    {
    }
}
