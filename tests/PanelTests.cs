/*
 * Tests the email settings panel: reading back the configuration it was loaded with, the sign-in
 * checkbox enabling the credential boxes, change notification, and validation. Each test builds a
 * fresh panel with LoadedPanel. Child controls are found by their names through Samples.Find, so
 * renaming a control on the panel breaks these tests.
 */
using System.Threading;
using System.Windows.Forms;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.CommonClasses;
using SelvoVan.CommonControls;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail;
using Xunit;

namespace AWPICEmail.Tests
{
    public class PanelTests
    {
        /// <summary>
        /// Follows the host's order, CreateObject and then SetControlFromConfiguration; the tests
        /// rely on the second call to fill the panel's fields.
        /// </summary>
        private static Control LoadedPanel(AWPICEmailConfiguration configuration)
        {
            Control panel = Samples.Factory().CreateObject(configuration);
            ((IConfigurationControl)panel).SetControlFromConfiguration(configuration);
            return panel;
        }

        [Fact]
        public void PanelGivesBackTheConfigurationItWasLoadedWith()
        {
            AWPICEmailConfiguration configuration = Samples.Configuration();
            Control panel = LoadedPanel(configuration);

            AWPIBaseConfiguration readBack = ((IConfigurationControl)panel).GetConfigurationFromControl();

            // Comparing XML covers every serialized field at once.
            Assert.Equal(Samples.Xml(configuration), Samples.Xml(readBack));
            Assert.Equal("Alarm Desk", readBack.DisplayName);
        }

        [Fact]
        public void SignInCheckboxEnablesUserNameAndPassword()
        {
            Control panel = LoadedPanel(Samples.Configuration());
            Assert.True(Samples.Find<TextBox>(panel, "textBoxUserName").Enabled);
            Assert.True(Samples.Find<TextBox>(panel, "textBoxPassword").Enabled);

            // Setting Checked in code is expected to disable both boxes with no further call.
            Samples.Find<CheckBox>(panel, "checkBoxUseAuthentication").Checked = false;

            Assert.False(Samples.Find<TextBox>(panel, "textBoxUserName").Enabled);
            Assert.False(Samples.Find<TextBox>(panel, "textBoxPassword").Enabled);
        }

        [Fact]
        public void EditRaisesSettingsChangedAndDisablesTest()
        {
            Control panel = LoadedPanel(Samples.Configuration());
            // The handler may run on another thread, so the test waits up to five seconds on a
            // wait handle, and it reads dirty only after Wait has returned true.
            ManualResetEventSlim raised = new ManualResetEventSlim();
            bool dirty = false;
            ((ISettingsChangeSourceControl)panel).OnSettingsChanged += (sender, e) =>
            {
                dirty = e.Dirty;
                raised.Set();
            };

            Samples.Find<TextBox>(panel, "textBoxSmtpServer").Text = "other.example.org";

            Assert.True(raised.Wait(5000));
            Assert.True(dirty);
            // After an edit the Test button is expected to stay disabled;
            // ValidSettingsPassAndEnableTest shows that a successful Validate enables it again.
            Assert.False(Samples.Find<Button>(panel, "buttonTestServerSettings").Enabled);
        }

        /// <summary>
        /// For the recipient grid, row 1 is the sample's second recipient and cell 0 its address;
        /// the sample adds two recipients, so that row exists. Any other control gets the value as
        /// its Text.
        /// </summary>
        private static void SetField(Control panel, string field, string value)
        {
            Control control = Samples.Find<Control>(panel, field);
            if (control is DataGridView grid)
            {
                grid.Rows[1].Cells[0].Value = value;
            }
            else
            {
                control.Text = value;
            }
        }

        /// <summary>
        /// Each case changes one field to a valid value, such as an address with a plus sign or a
        /// long top-level domain, and expects Validate to pass.
        /// </summary>
        [Theory]
        [InlineData("textBoxSmtpServer", "other.example.org")]
        [InlineData("textBoxEmailAddress", "alarm+desk@example.museum")]
        [InlineData("dataGridViewRecipientList", "second+night@example.solutions")]
        public void ValidSettingsPassAndEnableTest(string field, string value)
        {
            Control panel = LoadedPanel(Samples.Configuration());
            SetField(panel, field, value);

            ((IConfigurationControl)panel).Validate();

            Assert.True(Samples.Find<Button>(panel, "buttonTestServerSettings").Enabled);
        }

        /// <summary>
        /// Each case breaks one field while the rest keep their sample values, so only that field's
        /// message can be thrown. Empty port text reads as int.MinValue through
        /// NumericTextBox.Value. A blank password is refused because the sample has sign-in turned
        /// on.
        /// </summary>
        [Theory]
        [InlineData("textBoxSmtpServer", "", "Smtp server name invalid or empty.")]
        [InlineData("numericTextBoxPort", "", "Smtp server port is invalid.")]
        [InlineData("numericTextBoxPort", "65536", "Smtp server port is invalid.")]
        [InlineData("textBoxEmailAddress", "alarm.example.org", "Email address blank or is invalid.")]
        [InlineData("textBoxDisplayName", "", "Email alert display name blank.")]
        [InlineData("textBoxPassword", "", "Password blank.")]
        [InlineData("dataGridViewRecipientList", "second@", "Email address blank or is invalid.")]
        public void InvalidSettingIsRefusedWithItsMessage(string field, string value, string message)
        {
            Control panel = LoadedPanel(Samples.Configuration());
            SetField(panel, field, value);

            // Validate is expected to report through EventsHelperPassThroughException, whose
            // message the host shows to the user as it is.
            EventsHelperPassThroughException refused = Assert.Throws<EventsHelperPassThroughException>(
                () => ((IConfigurationControl)panel).Validate());

            Assert.Equal(message, refused.Message);
        }
    }
}
