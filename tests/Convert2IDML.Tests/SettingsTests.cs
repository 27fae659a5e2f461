/*
 * Checks that settings saved through IDMarkzSettingsUtilities come back unchanged through
 * C2IdmlBase. It also checks that the defaults are returned when no file exists. Each test gets
 * its own temporary folder, which is removed afterwards.
 */
using System;
using System.IO;
using Convert2IDML.Convert2IdmlBase;
using Convert2IDML.Entities;
using Convert2IDML.Utilities;
using Xunit;

namespace Convert2IDML.Tests
{
    /// <summary>
    /// Activation and deactivation save the settings, and every window reads them back through
    /// C2IdmlBase. ApplicationData points at a new folder for each test.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly string _configFolder = Directory.CreateTempSubdirectory().FullName;

        public SettingsTests()
        {
            // On Linux, .NET maps ApplicationData to XDG_CONFIG_HOME, so the settings file lands
            // in the temporary folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _configFolder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the Northwind folder and the settings file that
            // the tests create.
            Directory.Delete(_configFolder, true);
        }

        [Fact]
        public void SavedSettingsAreReadBackByTheNextWindow()
        {
            xxMarkzSE settings = new C2IdmlBase().GetCurrentApplicationSettings();
            // Empty strings check that XmlSerializer reads them back as empty rather than null.
            settings.ApplicationAc = "";
            settings.ApplicationLic = "";
            settings.DoNotDisplayRegistrationForm = true;
            // A non-default port proves the value comes from the file rather than from the
            // property default.
            settings.ActivationServer = "http://localhost:5999/";
            new IDMarkzSettingsUtilities().SaveSettingsToDisk(settings);

            xxMarkzSE read = new C2IdmlBase().GetCurrentApplicationSettings();

            Assert.True(File.Exists(Path.Combine(_configFolder, "Northwind", "xxMarkzSE.xml")));
            Assert.Equal("", read.ApplicationAc);
            Assert.Equal("", read.ApplicationLic);
            Assert.True(read.DoNotDisplayRegistrationForm);
            Assert.Equal("http://localhost:5999/", read.ActivationServer);
        }

        [Fact]
        public void WithoutSavedSettingsTheDefaultsPointAtTheLocalServer()
        {
            xxMarkzSE read = new C2IdmlBase().GetCurrentApplicationSettings();

            Assert.False(read.DoNotDisplayRegistrationForm);
            Assert.Equal("http://localhost:5170/", read.ActivationServer);
        }
    }
}
