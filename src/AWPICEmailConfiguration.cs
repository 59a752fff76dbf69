/*
 * Holds the settings used to send alert emails: the SMTP server name and port, the optional user
 * name and password, the sender address and display name, and the recipient list. XML attributes
 * map each setting to an element of the saved configuration. The constructor and field
 * initializers give the defaults: empty strings, port 25, no authentication and DefaultListener
 * false. Clone builds a new instance with those defaults, lets the base class copy the shared
 * client settings, and then copies the email-specific fields over it.
 */
using System;

using System.Xml.Serialization;
using SelvoVan.AWPIConfiguration.AWPIClientConfiguration;
using System.Collections.Generic;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.AlarmWatchManagerAPI;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.Properties;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail
{
    [Serializable]
    [AWPIClientConfiguration]
    public class AWPICEmailConfiguration : AWPIClientConfiguration, ICloneable
    {
        #region AWPICEmailConfiguration events and event handlers
        public override event GetEventQueuesResponseReceivedEvent OnGetEventQueuesResponseReceivedEvent;

        public override void awpiClientConfiguration_OnReceivedServerValidationStatus(
            object sender, ServerValidationEventArgs e)
        {
            // This awpiClientConfiguration does not require server validation status.
            return;
        }

        #endregion

        /// <summary>
        /// The list starts empty, so a new instance can be enumerated at once. The setter accepts
        /// null, which is why Clone checks for it.
        /// </summary>
        private List<EmailRecipient> emailRecipients = new List<EmailRecipient>();
        private string userName = string.Empty;
        private string password = string.Empty;
        private string smtpServerName = string.Empty;
        /// <summary>
        /// Port 25 is the standard SMTP port. The setter does no range check;
        /// AWPICEmailCommon.GetSmtpClient rejects ports outside the configuration control's minimum
        /// and maximum when it builds the client.
        /// </summary>
        private int smtpServerPort = 25;
        private string emailAddress = string.Empty;
        private bool useAuthentication = false;
        /// <summary>
        /// Used together with EmailAddress as the sender's display name on outgoing mail.
        /// </summary>
        private string displayName = ResourcesAWPICEmailConfiguration.DefaultEmailDisplayName;

        /// <summary>
        /// AWPICEmailConfiguration constructor.
        /// </summary>
        public AWPICEmailConfiguration()
        {
            // Set the default name.
            Name = ResourcesAWPICEmailConfiguration.DefaultName;

            // This plugin component is not used for active alert reception,
            // but as a recipient of alerts from Manager.
            DefaultListener = false;
        }

        #region User configurable properties

        /// <summary>
        /// Serializes as an emailRecipients element, with one emailRecipient child element for each
        /// entry.
        /// </summary>
        [XmlArray("emailRecipients")]
        [XmlArrayItem("emailRecipient")]
        public List<EmailRecipient> EmailRecipients
        {
            get
            {
                return emailRecipients;
            }
            set
            {
                emailRecipients = value;
            }
        }

        /// <summary>
        /// When true, UserName and Password become a NetworkCredential on the SMTP client. When
        /// false, the process's default network credentials are used and both values are ignored.
        /// </summary>
        [XmlElement("useAuthentication")]
        public bool UseAuthentication
        {
            get
            {
                return useAuthentication;
            }
            set
            {
                useAuthentication = value;
            }
        }
        [XmlElement("userName")]
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }
        [XmlElement("password")]
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }
        [XmlElement("smtpServerName")]
        public string SmtpServerName
        {
            get
            {
                return smtpServerName;
            }
            set
            {
                smtpServerName = value;
            }
        }
        [XmlElement("smtpServerPort")]
        public int SmtpServerPort
        {
            get
            {
                return smtpServerPort;
            }
            set
            {
                smtpServerPort = value;
            }
        }
        [XmlElement("emailAddress")]
        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
            }
        }

        /// <summary>
        /// Overrides the base member, so this class keeps the sender display name in its own field.
        /// </summary>
        [XmlElement("displayName")]
        public override string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

    #endregion

        #region AWPICEmailConfiguration methods

        /// <summary>
        /// Overwrites the password with a fixed, non-empty placeholder instead of clearing it, so a
        /// later Clone copies the placeholder.
        /// </summary>
        public override void DeletePasswords()
        {
            Password = "HIDDEN PASSWORD";
        }

        /// <summary>
        /// String fields are copied only when they are non-empty. A null or empty value leaves the
        /// clone with the constructor's empty-string default. The port and the authentication flag
        /// are always copied.
        /// </summary>
        public object Clone()
        {
            AWPICEmailConfiguration clone = new AWPICEmailConfiguration();

            base.CloneClientConfiguration(clone);

            if (!string.IsNullOrEmpty(EmailAddress))
            {
                clone.EmailAddress = (string)EmailAddress.Clone();
            }

            // Cloning each recipient means that edits made through the clone's list do not affect
            // this instance's entries. When the list is null, the clone keeps the empty list from
            // its field initializer.
            if (EmailRecipients != null)
            {
                clone.EmailRecipients = new List<EmailRecipient>();
                foreach (EmailRecipient emailRecipient in EmailRecipients)
                {
                    clone.EmailRecipients.Add((EmailRecipient)emailRecipient.Clone());
                }
            }

            // Replaces whatever the base copy set with a separate copy of the record, when one
            // exists.
            if (ModificationRecord != null)
            {
                clone.ModificationRecord = (ModificationRecord)ModificationRecord.Clone();
            }

            if (!string.IsNullOrEmpty(Password))
            {
                clone.Password = (string)Password.Clone();
            }

            if (!string.IsNullOrEmpty(SmtpServerName))
            {
                clone.SmtpServerName = (string)SmtpServerName.Clone();
            }

            clone.SmtpServerPort = SmtpServerPort;
            clone.UseAuthentication = UseAuthentication;

            if (!string.IsNullOrEmpty(UserName))
            {
                clone.UserName = UserName;
            }

            return clone;
        }

        #endregion
    }
}
