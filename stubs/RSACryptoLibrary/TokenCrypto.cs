// Stand-in for the maker's RSA crypto library, whose namespace LicenseRegistration.xaml.cs imports.
// The maker's key is not here, so the token reader reads no token: it always throws, and the
// license check stays in force.
using System;
using System.Security.Cryptography;

namespace MarkzwareRSACryptoLibrary
{
    /// <summary>
    /// What the user enters to activate a license.
    /// </summary>
    public class ActivationData
    {
        public string EmailAddress { get; set; }
        public string LicenseId { get; set; }
    }

    /// <summary>
    /// A license token as the activation server issues it.
    /// </summary>
    public class LicenseToken
    {
        public DateTime ExpirationDate { get; set; }
        public DateTime HardExpirationDate { get; set; }
        public bool IsEnterpriseLicense { get; set; }
    }

    public static class TokenCrypto
    {
        /// <summary>
        /// Reads a token file. Without the maker's key no token can be read.
        /// </summary>
        public static LicenseToken ReadToken(string tokenFile)
        {
            throw new CryptographicException("The license token " + tokenFile + " cannot be read without the maker's key.");
        }
    }
}
