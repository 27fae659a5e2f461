using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Convert2IDML.WindowsForms;
using MarkzwareRSACryptoLibrary;

namespace Convert2IDML.Markzcontrol
{
    public class MzUtilities
    {
        public MzUtilities(MainWindow mainWindow)
        {
        }

        /// <summary>
        /// Reads the newest token in the token folder. With no token every flag is false.
        /// </summary>
        public MzActivationResults ReadTokenOnDisk()
        {
            MzActivationResults results = new MzActivationResults();
            FileInfo tokenFile = new DirectoryInfo(System.Windows.Application.Current.Properties["tokenPath"].ToString())
                .GetFiles("*.mztok").OrderByDescending(file => file.LastWriteTimeUtc).FirstOrDefault();
            if (tokenFile == null)
            {
                return results;
            }

            try
            {
                LicenseToken token = TokenCrypto.ReadToken(tokenFile.FullName);
                results.tokenIsReadable = true;
                results.dateIsExpired = token.ExpirationDate < DateTime.Now;
                results.isHardExpired = token.HardExpirationDate < DateTime.Now;
                results.isEnterpriseLicense = token.IsEnterpriseLicense;
            }
            catch (CryptographicException)
            {
                // A token that can't be read leaves every flag false.
            }
            return results;
        }

        public bool IsCurrentTokenOnDiskActive()
        {
            return IsActive(ReadTokenOnDisk());
        }

        /// <summary>
        /// A license is active when its token is readable and neither expired.
        /// </summary>
        public static bool IsActive(MzActivationResults results)
        {
            return results.tokenIsReadable && !results.dateIsExpired && !results.isHardExpired;
        }
    }
}
