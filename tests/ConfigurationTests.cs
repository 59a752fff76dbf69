/*
 * Tests that the email plug-in's configuration keeps its stored XML element and attribute names,
 * survives a write-read-write round trip, clones into a fully separate copy, and masks its
 * password. Samples.Configuration supplies a filled configuration, and Samples.Xml turns one into
 * text. Comparing two such strings is how these tests check that two configurations are equal as a
 * whole.
 */
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail;
using Xunit;

namespace AWPICEmail.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void XmlKeepsTheStoredNamesAndValues()
        {
            AWPICEmailConfiguration configuration = Samples.Configuration();
            string xml = Samples.Xml(configuration);

            XElement root = XElement.Parse(xml);
            // These lookups pin the exact element names, so renaming a property or changing its
            // XML attribute makes them return null and fail.
            Assert.Equal("mail.example.org", (string)root.Element("smtpServerName"));
            Assert.Equal(587, (int)root.Element("smtpServerPort"));
            Assert.True((bool)root.Element("useAuthentication"));
            Assert.Equal("alarm", (string)root.Element("userName"));
            Assert.Equal("secret", (string)root.Element("password"));
            Assert.Equal("alarm@example.org", (string)root.Element("emailAddress"));
            Assert.Equal("Alarm Desk", (string)root.Element("displayName"));
            // Recipients sit as child elements under one list element and keep their fields as XML
            // attributes; the first sample recipient was added with true and then false.
            XElement recipient = root.Element("emailRecipients").Element("emailRecipient");
            Assert.Equal("first@example.org", (string)recipient.Attribute("emailAddress"));
            Assert.True((bool)recipient.Attribute("mailPriority"));
            Assert.False((bool)recipient.Attribute("sendKeyFrame"));

            // Writing the deserialized object again must give the same text, UniqueId included, so
            // no serialized value is lost or altered on load.
            object readBack = new XmlSerializer(typeof(AWPICEmailConfiguration)).Deserialize(new StringReader(xml));
            Assert.Equal(xml, Samples.Xml(readBack));
        }

        [Fact]
        public void CloneIsAnIndependentDeepCopy()
        {
            AWPICEmailConfiguration configuration = Samples.Configuration();
            // The sample leaves ModificationRecord unset, so one is given here to check that the
            // clone gets its own record object.
            configuration.ModificationRecord = new ModificationRecord();

            AWPICEmailConfiguration clone = (AWPICEmailConfiguration)configuration.Clone();

            Assert.Equal(Samples.Xml(configuration), Samples.Xml(clone));
            Assert.NotSame(configuration.ModificationRecord, clone.ModificationRecord);
            // Editing and then clearing the clone's list must leave the original's first recipient
            // untouched, which holds only if both the list and its items were copied.
            clone.EmailRecipients[0].EmailAddress = "changed@example.org";
            clone.EmailRecipients.Clear();
            Assert.Equal("first@example.org", configuration.EmailRecipients[0].EmailAddress);
        }

        [Fact]
        public void DeletePasswordsHidesThePassword()
        {
            AWPICEmailConfiguration configuration = Samples.Configuration();

            configuration.DeletePasswords();

            // The password is expected to become a fixed marker text, not null or empty.
            Assert.Equal("HIDDEN PASSWORD", configuration.Password);
        }
    }
}
