// Stand-in for the host tool's SDK (SelvoVan.AWPIConfiguration.AWPIClientConfiguration), which
// cannot be had here: only the members that the plug-in calls.
using System;
using System.Collections.Generic;
using SelvoVan.AlarmWatchManagerAPI;

namespace SelvoVan.AWPIConfiguration.AWPIClientConfiguration
{
    /// <summary>
    /// The base of a client plug-in's configuration.
    /// </summary>
    [Serializable]
    public abstract class AWPIClientConfiguration : AWPIBaseConfiguration.AWPIBaseConfiguration
    {
        public bool DefaultListener { get; set; }

        public abstract event GetEventQueuesResponseReceivedEvent OnGetEventQueuesResponseReceivedEvent;

        public abstract void awpiClientConfiguration_OnReceivedServerValidationStatus(
            object sender, ServerValidationEventArgs e);

        /// <summary>
        /// Copies the values that this base holds into the clone.
        /// </summary>
        protected void CloneClientConfiguration(AWPIClientConfiguration clone)
        {
            clone.Name = Name;
            clone.UniqueId = UniqueId;
            clone.DisplayName = DisplayName;
            clone.DefaultListener = DefaultListener;
            clone.ModificationRecord = ModificationRecord;
        }
    }

    /// <summary>
    /// Marks a client configuration class for the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AWPIClientConfigurationAttribute : Attribute
    {
    }

    /// <summary>
    /// A client settings panel that the host hands the list of servers.
    /// </summary>
    public interface IClientControl
    {
        void SetServerList(List<AWPIBaseConfiguration.AWPIBaseConfiguration> listServers);
    }

    /// <summary>
    /// Marks a factory of client configurations and their panels.
    /// </summary>
    public interface IAWPIClientConfigurationControlObjectFactory
    {
    }
}
