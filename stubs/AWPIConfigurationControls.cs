// Stand-in for the host tool's SDK (SelvoVan.AWPIConfiguration.AWPIConfigurationControls), which
// cannot be had here: only the members that the plug-in calls.
using System;
using System.Windows.Forms;

namespace SelvoVan.AWPIConfiguration.AWPIConfigurationControls
{
    /// <summary>
    /// What the host asks a plug-in for: a blank configuration and the panel for one.
    /// </summary>
    public abstract class AWPIConfigurationControlObjectFactory
    {
        public abstract Control CreateObject(AWPIBaseConfiguration.AWPIBaseConfiguration awpiBaseConfiguration);

        public abstract AWPIBaseConfiguration.AWPIBaseConfiguration CreateConfigurationObject();

        public abstract Type ConfigurationType { get; }

        public abstract string DisplayName { get; }
    }

    /// <summary>
    /// Marks the class of a plug-in assembly that the host takes as its factory.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AWPIConfigurationControlObjectFactoryAttribute : Attribute
    {
    }
}
