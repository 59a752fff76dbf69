using System;
using System.Xml.Serialization;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail
{
	/// <summary>
	/// Represents an email recipient.
	/// </summary>
	[Serializable]
	public class EmailRecipient : ICloneable
	{
		/// <summary>
		/// Gets or sets whether the emails should be sent as high
		/// priority.
		/// </summary>
		[XmlAttribute("mailPriority")]
		public bool HighPriority
		{
			get { return highPriority; }
			set { highPriority = value; }
		}
		private bool highPriority;
		
		/// <summary>
		/// Gets or sets whether a keyframe should be bundled with the email
		/// notification.
		/// </summary>
		[XmlAttribute("sendKeyFrame")]
		public bool SendKeyFrame
		{
			get { return sendKeyFrame; }
			set { sendKeyFrame = value; }
		}
		/// <summary>
		/// Recipients created with the parameterless constructor, as the XML serializer does,
		/// default to receiving a keyframe.
		/// </summary>
		private bool sendKeyFrame = true;


		/// <summary>
		/// Gets or sets the email address of the recipient.
		/// </summary>
		[XmlAttribute("emailAddress")]
		public string EmailAddress
		{
			get { return emailAddress; }
			set { emailAddress = value; }
		}
		/// <summary>
		/// Starts empty rather than null, but the three-argument constructor can still store null.
		/// </summary>
		private string emailAddress = string.Empty;

		/// <summary>
		/// Creates a new instance of the <see cref="EmailRecipient"/>
		/// class.
		/// </summary>
		public EmailRecipient()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="EmailRecipient"/>
		/// class.
		/// </summary>
		/// <param name="emailAddress">The recipient's email address.</param>
		/// <param name="highPriority">Whether the emails should be high
		/// priority or not.</param>
		/// <param name="sendKeyFrame">Whether a keyframe should be sent or
		/// not.</param>
		public EmailRecipient(string emailAddress, bool highPriority, bool sendKeyFrame)
		{
			// Set the parameters.
			this.EmailAddress = emailAddress;
			this.HighPriority = highPriority;
			this.SendKeyFrame = sendKeyFrame;
		}
		/// <summary>
		/// Gets a deep copy of the data in this EmailRecipient.
		/// </summary>
		public object Clone()
		{
			// The copy is built through the parameterless constructor, so an empty or null address
			// is left as the default empty string.
			EmailRecipient clonedValue = new EmailRecipient();

			// A null address is skipped here, so a clone of a recipient holding null ends up with
			// an empty string instead.
			if (!string.IsNullOrEmpty(this.EmailAddress))
			{
				clonedValue.EmailAddress = (string)this.EmailAddress.Clone();
			}
			
			clonedValue.HighPriority = this.HighPriority;
			clonedValue.SendKeyFrame = this.SendKeyFrame;

			return clonedValue;
		}
	}
}
