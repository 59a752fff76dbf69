// Stand-in for the host tool's SDK (SelvoVan.AWPIConfiguration.AWPIBaseConfiguration), which
// cannot be had here: only the members that the plug-in calls.
using System;
using System.Xml.Serialization;

namespace SelvoVan.AWPIConfiguration.AWPIBaseConfiguration
{
    /// <summary>
    /// The base of every configuration that the host stores with XmlSerializer.
    /// </summary>
    [Serializable]
    public class AWPIBaseConfiguration
    {
        public string Name { get; set; }

        public Guid UniqueId { get; set; }

        /// <summary>
        /// XmlSerializer wants an override to carry the same attributes, so the element name is
        /// the one that the overrides give.
        /// </summary>
        [XmlElement("displayName")]
        public virtual string DisplayName { get; set; }

        public ModificationRecord ModificationRecord { get; set; }

        /// <summary>
        /// Removes the passwords from a configuration before it leaves the host.
        /// </summary>
        public virtual void DeletePasswords()
        {
        }
    }

    /// <summary>
    /// Who changed a configuration and when.
    /// </summary>
    [Serializable]
    public class ModificationRecord : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A settings panel that the host fills from a configuration and reads back.
    /// </summary>
    public interface IConfigurationControl
    {
        void SetControlFromConfiguration(AWPIBaseConfiguration awpiConfiguration);

        AWPIBaseConfiguration GetConfigurationFromControl();

        void Validate();

        void SetAsNewObject();

        bool NewObject { get; }
    }
}
