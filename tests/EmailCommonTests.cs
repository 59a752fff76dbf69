/*
 * Tests the plug-in's mail helper: a test send through a local SMTP server, and the checks and
 * credentials used when building the SMTP client from a configuration. The server listens on
 * loopback at a random free port and is disposed when the using block ends.
 */
using System.Linq;
using System.Net;
using netDumbster.smtp;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail;
using Xunit;

namespace AWPICEmail.Tests
{
    public class EmailCommonTests
    {
        [Fact]
        public void TestMailWithoutSignInReachesEveryRecipient()
        {
            using (SimpleSmtpServer server = Configuration.Configure()
                .WithAddress(IPAddress.Loopback).WithRandomPort().Build())
            {
                AWPICEmailConfiguration configuration = Samples.Configuration();
                configuration.SmtpServerName = "localhost";
                // The port is read back from the server only after Build, because that is when the
                // random port is chosen.
                configuration.SmtpServerPort = server.Configuration.Port;
                configuration.UseAuthentication = false;

                AWPICEmailCommon.TestServerSettings(configuration);

                // Assert.Single expects one mail addressed to every recipient at once, not one
                // mail per recipient.
                SmtpMessage mail = Assert.Single(server.ReceivedEmail);
                // The From header is expected to join the quoted display name and the sender
                // address.
                Assert.Equal("\"Alarm Desk\" <alarm@example.org>", mail.Headers["From"]);
                Assert.Equal(new[] { "first@example.org", "second@example.org" },
                    mail.ToAddresses.Select(address => address.Address));
                Assert.Equal("SelvoVan email test.", mail.Subject);
            }
        }

        /// <summary>
        /// The ports -1 and 65536 lie just below and just above the range a TCP port can take.
        /// </summary>
        [Theory]
        [InlineData("", 25, "Smtp server name invalid or empty.")]
        [InlineData("localhost", -1, "Smtp server port is invalid.")]
        [InlineData("localhost", 65536, "Smtp server port is invalid.")]
        public void ClientIsRefusedForBadServerSettings(string serverName, int port, string message)
        {
            AWPICEmailConfiguration configuration = Samples.Configuration();
            configuration.SmtpServerName = serverName;
            configuration.SmtpServerPort = port;

            AWPICEmailException refused = Assert.Throws<AWPICEmailException>(
                () => AWPICEmailCommon.GetSmtpClient(configuration));

            Assert.Equal(message, refused.Message);
        }

        [Fact]
        public void ClientSignsInWithUserNameAndPassword()
        {
            // The sample turns sign-in on, so the client is expected to carry a NetworkCredential
            // holding the sample's user name and password.
            NetworkCredential credential = (NetworkCredential)AWPICEmailCommon.GetSmtpClient(Samples.Configuration()).Credentials;

            Assert.Equal("alarm", credential.UserName);
            Assert.Equal("secret", credential.Password);
        }
    }
}
