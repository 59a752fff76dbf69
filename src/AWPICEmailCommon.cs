using System.Net.Mail;
using System.Net;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmail;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.Properties;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail
{
    public static class AWPICEmailCommon
    {
        /// <summary>
        /// Validates the server name and port before building the client; each failure throws
        /// AWPICEmailException with a resource message.
        /// </summary>
        public static SmtpClient GetSmtpClient(AWPICEmailConfiguration awpicEmailConfiguration)
        {
            // Verify that the SmtpServerName is not blank.
            if (awpicEmailConfiguration.SmtpServerName == string.Empty)
            {
                // Only an exact empty string is rejected here; a null name reaches the SmtpClient
                // constructor.
                throw new AWPICEmailException(ResourcesAWPICEmailConfiguration.SmtpServerNameBlankMessage);
            }
            // Verify that the SmtpServerPort is in a valid range.
            if (awpicEmailConfiguration.SmtpServerPort < AWPICEmailConfigurationControl.MinimumPortValue ||
                awpicEmailConfiguration.SmtpServerPort > AWPICEmailConfigurationControl.MaximumPortValue)
            {
                // The bounds 0 and 65535 are passed as format arguments; they only show if the
                // resource text has placeholders for them.
                throw new AWPICEmailException(string.Format(ResourcesAWPICEmailConfiguration.SmtpPortInvalidMessage,
                    AWPICEmailConfigurationControl.MinimumPortValue, AWPICEmailConfigurationControl.MaximumPortValue));
            }

            // Create the SmtpClient instance.
            SmtpClient smtpClient = new SmtpClient(
                awpicEmailConfiguration.SmtpServerName,
                awpicEmailConfiguration.SmtpServerPort);

            // Set the Credentials property appropriately.
            if (awpicEmailConfiguration.UseAuthentication)
            {
                // Credentials are used only when UseAuthentication is set; empty user name or
                // password are passed as they are.
                smtpClient.Credentials = new NetworkCredential(
                    awpicEmailConfiguration.UserName,
                    awpicEmailConfiguration.Password);
            }
            else
            {
                // Without authentication the client falls back to the default credentials of the
                // process, as UseDefaultCredentials = true does (Mono does not implement that setter).
                smtpClient.Credentials = CredentialCache.DefaultNetworkCredentials;
            }
            return smtpClient;
        }

        /// <summary>
        /// Sends a real message to every configured recipient, so a successful test means the
        /// server accepted the mail.
        /// </summary>
        public static void TestServerSettings(AWPICEmailConfiguration awpicEmailConfiguration)
        {
            // Create the SmtpClient instance.
            using (SmtpClient smtpClient = GetSmtpClient(awpicEmailConfiguration))
            {
                // Create a test message.
                using (MailMessage email = new MailMessage())
                {
                    // An empty or malformed sender address makes MailAddress throw before anything is
                    // sent.
                    email.From = new MailAddress(awpicEmailConfiguration.EmailAddress, 
                        awpicEmailConfiguration.DisplayName);

                    // With no recipients the To list stays empty and Send fails, which reports the missing
                    // recipients as a test error.
                    foreach (EmailRecipient emailRecipient in awpicEmailConfiguration.EmailRecipients)
                    {
                        email.To.Add(emailRecipient.EmailAddress);
                    }

                    email.Subject = ResourcesAWPICEmailConfiguration.ActiveAlertEmailSubjectLineTestMessage;
                    email.Body = ResourcesAWPICEmailConfiguration.ActiveAlertEmailBodyTestMessage;

                    // Send the email.  Any exceptions will be trapped by the parent method and displayed to the user.
                    smtpClient.Send(email);
                }
            }

        }
    }

}
