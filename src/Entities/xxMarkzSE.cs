namespace Convert2IDML.Entities
{
    /// <summary>
    /// The application settings saved to disk.
    /// </summary>
    public class xxMarkzSE
    {
        public string ApplicationAc { get; set; }
        public string ApplicationLic { get; set; }
        public bool DoNotDisplayRegistrationForm { get; set; }

        /// <summary>
        /// The activation server; by default the stand-in on this machine.
        /// </summary>
        public string ActivationServer { get; set; } = "http://localhost:5170/";
    }
}
