/*
 * Exception type for the email plug-in that adds no members of its own; each of its four
 * constructors passes its arguments straight to Exception.
 */
using System;
using System.Net.Mail;
using System.Net.Mime;
using System.Xml.Serialization;
namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail
{
	[Serializable]
	public class AWPICEmailException : Exception
	{

		public AWPICEmailException() : base() { }
		public AWPICEmailException(string message) : base(message) { }
		public AWPICEmailException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// Rebuilds an instance from serialized data, alongside the Serializable attribute.
		/// </summary>
		protected AWPICEmailException(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context) : base(info,context) { }

	}
}
