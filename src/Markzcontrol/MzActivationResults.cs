namespace Convert2IDML.Markzcontrol
{
    /// <summary>
    /// What the license token on disk says.
    /// </summary>
    public class MzActivationResults
    {
        public bool tokenIsReadable { get; set; }
        public bool dateIsExpired { get; set; }
        public bool isHardExpired { get; set; }
        public bool isEnterpriseLicense { get; set; }
    }
}
