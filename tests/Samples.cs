/*
 * Builds what the tests share: the plug-in's factory, found as the host finds it, a fully filled
 * configuration, the XML text of a configuration, and a lookup of a named child control. Test
 * parallelization is turned off for the whole assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelvoVan.AWPIConfiguration.AWPIConfigurationControls;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail;

// WinForms under Mono (libgdiplus) is not safe to use from several test threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AWPICEmail.Tests
{
    /// <summary>
    /// The factory and configurations as the host takes and makes them.
    /// </summary>
    internal static class Samples
    {
        public static AWPIConfigurationControlObjectFactory Factory()
        {
            // Single fails if the assembly marks no factory type, or more than one.
            Type factoryType = typeof(AWPICEmailConfiguration).Assembly.GetTypes().Single(type =>
                type.IsDefined(typeof(AWPIConfigurationControlObjectFactoryAttribute), false));
            return (AWPIConfigurationControlObjectFactory)Activator.CreateInstance(factoryType);
        }

        public static AWPICEmailConfiguration Configuration()
        {
            // Starting from the factory's blank configuration keeps defaults such as Name and
            // DefaultListener; its recipient list starts empty, so the sample ends with exactly
            // two recipients.
            AWPICEmailConfiguration configuration = (AWPICEmailConfiguration)Factory().CreateConfigurationObject();
            // Each call gets a new Guid, so the XML of two samples matches only when one was
            // derived from the other.
            configuration.UniqueId = Guid.NewGuid();
            configuration.SmtpServerName = "mail.example.org";
            configuration.SmtpServerPort = 587;
            configuration.UseAuthentication = true;
            configuration.UserName = "alarm";
            configuration.Password = "secret";
            configuration.EmailAddress = "alarm@example.org";
            configuration.DisplayName = "Alarm Desk";
            configuration.EmailRecipients.Add(new EmailRecipient("first@example.org", true, false));
            configuration.EmailRecipients.Add(new EmailRecipient("second@example.org", false, true));
            return configuration;
        }

        /// <summary>
        /// The parameter is object so results typed as the base class can be passed without a cast,
        /// but the serializer is always built for the email configuration type.
        /// </summary>
        public static string Xml(object configuration)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(AWPICEmailConfiguration)).Serialize(writer, configuration);
            return writer.ToString();
        }

        /// <summary>
        /// The true argument searches nested children too; Single throws if no control has that
        /// name or more than one does.
        /// </summary>
        public static T Find<T>(Control panel, string name) where T : Control
        {
            return (T)panel.Controls.Find(name, true).Single();
        }
    }
}
