/*
 * Supplies the editor for an email configuration. CreateObject returns an email configuration
 * control when handed an AWPICEmailConfiguration, and otherwise a Label showing a mismatch
 * message. The remaining members create a new AWPICEmailConfiguration, report that type, and give
 * a display name taken from resources. ToString returns that name, so the factory shows up by name
 * wherever it is listed as an object.
 */
using System;
using SelvoVan.AWPIConfiguration.AWPIConfigurationControls;
using SelvoVan.AWPIConfiguration.AWPIClientConfiguration;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using System.Windows.Forms;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmail;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.Properties;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmail
{
  [AWPIConfigurationControlObjectFactory]
    public class AWPICEmailConfigurationControlObjectFactory : AWPIConfigurationControlObjectFactory, IAWPIClientConfigurationControlObjectFactory
    {
        public override Control CreateObject(AWPIBaseConfiguration awpiBaseConfiguration)
        {
            Control control = null;

            // The "is" test also passes for subclasses of AWPICEmailConfiguration, and it is false
            // for null, so a null configuration gets the mismatch label.
            if (awpiBaseConfiguration is AWPICEmailConfiguration)
            {
                control = new AWPICEmailConfigurationControl();
            }
            else
            {
                control = new Label();
                control.Text = ResourcesAWPICEmailConfiguration.ConfigurationMismatchMessage;
            }

            return control;
        }

      public override AWPIBaseConfiguration CreateConfigurationObject()
      {
        return new AWPICEmailConfiguration();
      }

      public override Type ConfigurationType
      {
        get
        {
          return typeof(AWPICEmailConfiguration);
        }
      }

      public override string DisplayName
      {
        get
        {
          return ResourcesAWPICEmailConfiguration.DisplayName;
        }
      }

      /// <summary>
      /// Returning DisplayName lets a list or combo box holding factory objects show their readable
      /// names.
      /// </summary>
      public override string ToString()
      {
        return DisplayName;
      }

    }
}
