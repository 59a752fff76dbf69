// Does the host tool's part, which cannot be had here: takes the plug-in's factory, loads a
// configuration into its panel in a window, and on Save validates the panel and writes the
// configuration back with XmlSerializer.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.AWPIConfiguration.AWPIConfigurationControls;
using SelvoVan.CommonControls;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail;

namespace ExampleHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // The optional first argument is the configuration file's path. Without one, a blank
            // configuration is edited and Save prints the XML to the console instead of writing a
            // file.
            string path = args.Length > 0 ? args[0] : null;

            // The factory is the class of the plug-in assembly marked as one.
            Type factoryType = typeof(AWPICEmailConfiguration).Assembly.GetTypes().First(type =>
                type.IsDefined(typeof(AWPIConfigurationControlObjectFactoryAttribute), false));
            // Activator.CreateInstance needs a public parameterless constructor on the factory,
            // and First throws if no type in the assembly carries the attribute.
            AWPIConfigurationControlObjectFactory factory =
                (AWPIConfigurationControlObjectFactory)Activator.CreateInstance(factoryType);
            // The serializer is built for the factory's concrete configuration type, not the base
            // class, so it reads and writes the derived fields; the same instance serves both
            // loading and saving.
            XmlSerializer serializer = new XmlSerializer(factory.ConfigurationType);

            AWPIBaseConfiguration configuration;
            // A path to a file that does not exist yet starts from a blank configuration, and Save
            // then creates the file there.
            if (path != null && File.Exists(path))
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    // The cast holds only if ConfigurationType derives from AWPIBaseConfiguration.
                    configuration = (AWPIBaseConfiguration)serializer.Deserialize(stream);
                }
            }
            else
            {
                configuration = factory.CreateConfigurationObject();
            }

            Control panel = factory.CreateObject(configuration);
            // This cast and the one below throw InvalidCastException if the control returned by
            // CreateObject does not implement these interfaces.
            IConfigurationControl configurationControl = (IConfigurationControl)panel;
            // The panel's fields are filled here, before it is shown, in the same order the host
            // uses.
            configurationControl.SetControlFromConfiguration(configuration);
            ((ISettingsChangeSourceControl)panel).OnSettingsChanged +=
                (sender, e) => Console.WriteLine("Settings changed.");

            Form form = new Form { Text = factory.DisplayName, AutoSize = true };
            // The position is taken from the panel's bounds, placing the button 6 pixels below it;
            // AutoSize on the form then grows the window to hold both.
            Button buttonSave = new Button { Text = "Save", Top = panel.Bottom + 6, Left = panel.Left + 6 };
            buttonSave.Click += (sender, e) =>
            {
                try
                {
                    // Validate reports a bad setting by throwing, and any exception's message is
                    // shown while the save is abandoned, so an invalid configuration is never
                    // written.
                    configurationControl.Validate();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                AWPIBaseConfiguration saved = configurationControl.GetConfigurationFromControl();
                if (path == null)
                {
                    serializer.Serialize(Console.Out, saved);
                    // Serialize does not end its output with a line break, so this line ends it.
                    Console.WriteLine();
                    return;
                }
                // File.Create truncates an existing file, so the old configuration is replaced in
                // full.
                using (FileStream stream = File.Create(path))
                {
                    serializer.Serialize(stream, saved);
                }
            };
            form.Controls.Add(panel);
            form.Controls.Add(buttonSave);
            // Run blocks until the window closes; the STAThread attribute on Main gives WinForms
            // the single-threaded apartment it needs.
            Application.Run(form);
        }
    }
}
