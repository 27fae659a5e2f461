/*
 * Posts the user's email address and License ID as a form to the activation server named in the
 * saved settings. It writes the response body to a token file, which MzUtilities.ReadTokenOnDisk
 * later picks up as the newest .mztok in the token folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Convert2IDML.Utilities;
using Convert2IDML.WindowsForms;
using MarkzwareRSACryptoLibrary;

namespace Convert2IDML.Markzcontrol
{
    public class MzActivation
    {
        private ActivationData _activationData;

        public MzActivation(ActivationData activationData, MainWindow mainWindow)
        {
            _activationData = activationData;
        }

        /// <summary>
        /// Sends the activation to the activation server and saves the token it answers with in
        /// the token folder. A refusal saves nothing; a server that can't be reached throws.
        /// </summary>
        public void SubmitActivation()
        {
            using (HttpClient client = new HttpClient())
            {
                // The server address is read from disk on each submit, so a changed setting takes
                // effect without a restart.
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new IDMarkzSettingsUtilities().LoadSettingsFromDisk().ActivationServer)
                {
                    Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { "emailAddress", _activationData.EmailAddress },
                        { "licenseId", _activationData.LicenseId }
                    })
                };
                HttpResponseMessage response = client.Send(request);
                if (!response.IsSuccessStatusCode)
                {
                    return;
                }

                // There is one file per License ID, so activating the same ID again overwrites its
                // file through File.Create.
                string tokenFile = Path.Combine(System.Windows.Application.Current.Properties["tokenPath"].ToString(), _activationData.LicenseId + ".mztok");
                using (FileStream stream = File.Create(tokenFile))
                {
                    // The raw bytes are copied unchanged, and decoding is left to
                    // TokenCrypto.ReadToken.
                    response.Content.ReadAsStream().CopyTo(stream);
                }
            }
        }
    }
}
