using System;
using System.Windows.Media.Imaging;
using Convert2IDML.Convert2IdmlBase;

namespace Convert2IDML.Utilities
{
    public static class WindowBranding
    {
        /// <summary>
        /// The product's branding image, or null when it can't be created.
        /// </summary>
        public static BitmapFrame TryCreateAboutScreenImageFrame(IC2IdmlBase c2IdmlApplication)
        {
            try
            {
                return BitmapFrame.Create(new Uri("pack://application:,,,/Assets/Images/" + c2IdmlApplication.GetLicenseApplicationName() + ".png"));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
