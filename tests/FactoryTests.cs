/*
 * Checks the factory found in the plug-in assembly: the defaults of a blank configuration, the
 * configuration type and display name, and which control CreateObject returns for a matching and a
 * non-matching configuration.
 */
using System.Windows.Forms;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.AWPIConfiguration.AWPIConfigurationControls;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmail;
using Xunit;

namespace AWPICEmail.Tests
{
    public class FactoryTests
    {
        [Fact]
        public void FactoryMakesBlankConfigurationAndItsPanel()
        {
            AWPIConfigurationControlObjectFactory factory = Samples.Factory();

            AWPICEmailConfiguration configuration = (AWPICEmailConfiguration)factory.CreateConfigurationObject();
            Assert.Equal("Client Email PlugIn", configuration.Name);
            // 25 is the blank default; Samples.Configuration later overrides it with 587.
            Assert.Equal(25, configuration.SmtpServerPort);
            Assert.False(configuration.DefaultListener);
            Assert.Empty(configuration.EmailRecipients);
            Assert.Equal("AlarmWatch PIC", configuration.DisplayName);

            Assert.Equal(typeof(AWPICEmailConfiguration), factory.ConfigurationType);
            Assert.Equal("Email", factory.DisplayName);
            Assert.Equal("Email", factory.ToString());
            Assert.IsType<AWPICEmailConfigurationControl>(factory.CreateObject(configuration));

            // A plain base configuration gets a Label carrying a message instead of the settings
            // panel, and no exception is thrown.
            Control mismatch = factory.CreateObject(new AWPIBaseConfiguration());
            Assert.IsType<Label>(mismatch);
            Assert.Equal("Configuration mismatch.", mismatch.Text);
        }
    }
}
