using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.Security;
using System.Xml.Schema;

using System.Drawing;
using SelvoVan.AWPIConfiguration.AWPIBaseConfiguration;
using SelvoVan.CommonControls;
using SelvoVan.CommonClasses;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.Properties;
using SelvoVan.AWPIConfiguration.AWPIClientConfiguration;
using System.Text.RegularExpressions;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmail
{
	/// <summary>
	/// Provides the user interface to configure the <see cref="AWPICEmail"/>
	/// plug-in.
	/// </summary>
	public class AWPICEmailConfigurationControl : UserControl, IConfigurationControl, ISettingsChangeSourceControl, IClientControl
	{
		#region Events

		/// <summary>
		/// Occurs when the settings of the control have changed.
		/// </summary>
		public event SettingsChangedEvent OnSettingsChanged;

		#endregion

		#region Variables and constants.

		/// <summary>
		/// The minimum allowed port value for the smtp server.
		/// </summary>
		public const int MinimumPortValue = 0;

		/// <summary>
		/// The maximum allowed port value for the smtp server.
		/// </summary>
		public const int MaximumPortValue = 65535;

		/// <summary>
		/// The unique identifier of this instance.
		/// </summary>
		public Guid uniqueId = Guid.Empty;
	
		#endregion

		#region Designer

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private GroupBox groupBoxEmailConfiguration;
		private DataGridView dataGridViewRecipientList;
		private Label labelRecipientList;
		private TextBox textBoxEmailAddress;
		private Label labelEmailAddress;
		private GroupBox groupBoxEmailServerConfiguration;
		private TextBox textBoxPassword;
		private Label labelPassword;
		private TextBox textBoxUserName;
		private Label labelUserName;
		private CheckBox checkBoxUseAuthentication;
		private TextBox textBoxSmtpServer;
		private Label labelSmtpServer;
		private Button buttonTestServerSettings;
		private Label labelSmtpPort;
		private NumericTextBox numericTextBoxPort;
		private TextBox textBoxDisplayName;
		private Label labelDisplayName;
		private DataGridViewTextBoxColumn ColumnEmailAddress;
		private DataGridViewCheckBoxColumn ColumnSetHighPriority;
		private DataGridViewCheckBoxColumn ColumnSendKeyFrame;
		/// <summary>
		/// This column is never added to the grid; the grid only has the address, priority and
		/// keyframe columns, whose order is what cell indexes 0, 1 and 2 rely on elsewhere.
		/// </summary>
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">Whether managed resources should be
		/// disposed.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for designer support.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AWPICEmailConfigurationControl));
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.groupBoxEmailConfiguration = new GroupBox();
			this.dataGridViewRecipientList = new DataGridView();
			this.ColumnEmailAddress = new DataGridViewTextBoxColumn();
			this.ColumnSetHighPriority = new DataGridViewCheckBoxColumn();
			this.ColumnSendKeyFrame = new DataGridViewCheckBoxColumn();
			this.labelRecipientList = new Label();
			this.textBoxEmailAddress = new TextBox();
			this.labelEmailAddress = new Label();
			this.groupBoxEmailServerConfiguration = new GroupBox();
			this.textBoxDisplayName = new TextBox();
			this.labelDisplayName = new Label();
			this.numericTextBoxPort = new NumericTextBox();
			this.labelSmtpPort = new Label();
			this.buttonTestServerSettings = new Button();
			this.textBoxPassword = new TextBox();
			this.labelPassword = new Label();
			this.textBoxUserName = new TextBox();
			this.labelUserName = new Label();
			this.checkBoxUseAuthentication = new CheckBox();
			this.textBoxSmtpServer = new TextBox();
			this.labelSmtpServer = new Label();
			this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			this.groupBoxEmailConfiguration.SuspendLayout();
			((ISupportInitialize)(this.dataGridViewRecipientList)).BeginInit();
			this.groupBoxEmailServerConfiguration.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxEmailConfiguration
			// 
			this.groupBoxEmailConfiguration.AccessibleDescription = null;
			this.groupBoxEmailConfiguration.AccessibleName = null;
			resources.ApplyResources(this.groupBoxEmailConfiguration, "groupBoxEmailConfiguration");
			this.groupBoxEmailConfiguration.BackgroundImage = null;
			this.groupBoxEmailConfiguration.Controls.Add(this.dataGridViewRecipientList);
			this.groupBoxEmailConfiguration.Controls.Add(this.labelRecipientList);
			this.groupBoxEmailConfiguration.Font = null;
			this.groupBoxEmailConfiguration.Name = "groupBoxEmailConfiguration";
			this.groupBoxEmailConfiguration.TabStop = false;
			// 
			// dataGridViewRecipientList
			// 
			this.dataGridViewRecipientList.AccessibleDescription = null;
			this.dataGridViewRecipientList.AccessibleName = null;
			resources.ApplyResources(this.dataGridViewRecipientList, "dataGridViewRecipientList");
			this.dataGridViewRecipientList.BackgroundImage = null;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Control;
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			this.dataGridViewRecipientList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewRecipientList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewRecipientList.Columns.AddRange(new DataGridViewColumn[] {
				this.ColumnEmailAddress,
				this.ColumnSetHighPriority,
				this.ColumnSendKeyFrame});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dataGridViewRecipientList.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewRecipientList.Font = null;
			this.dataGridViewRecipientList.Name = "dataGridViewRecipientList";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.dataGridViewRecipientList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			// 
			// ColumnEmailAddress
			// 
			resources.ApplyResources(this.ColumnEmailAddress, "ColumnEmailAddress");
			this.ColumnEmailAddress.Name = "ColumnEmailAddress";
			// 
			// ColumnSetHighPriority
			// 
			resources.ApplyResources(this.ColumnSetHighPriority, "ColumnSetHighPriority");
			this.ColumnSetHighPriority.Name = "ColumnSetHighPriority";
			// 
			// ColumnSendKeyFrame
			// 
			resources.ApplyResources(this.ColumnSendKeyFrame, "ColumnSendKeyFrame");
			this.ColumnSendKeyFrame.Name = "ColumnSendKeyFrame";
			// 
			// labelRecipientList
			// 
			this.labelRecipientList.AccessibleDescription = null;
			this.labelRecipientList.AccessibleName = null;
			resources.ApplyResources(this.labelRecipientList, "labelRecipientList");
			this.labelRecipientList.Font = null;
			this.labelRecipientList.Name = "labelRecipientList";
			// 
			// textBoxEmailAddress
			// 
			this.textBoxEmailAddress.AccessibleDescription = null;
			this.textBoxEmailAddress.AccessibleName = null;
			resources.ApplyResources(this.textBoxEmailAddress, "textBoxEmailAddress");
			this.textBoxEmailAddress.BackgroundImage = null;
			this.textBoxEmailAddress.Font = null;
			this.textBoxEmailAddress.Name = "textBoxEmailAddress";
			// 
			// labelEmailAddress
			// 
			this.labelEmailAddress.AccessibleDescription = null;
			this.labelEmailAddress.AccessibleName = null;
			resources.ApplyResources(this.labelEmailAddress, "labelEmailAddress");
			this.labelEmailAddress.Font = null;
			this.labelEmailAddress.Name = "labelEmailAddress";
			// 
			// groupBoxEmailServerConfiguration
			// 
			this.groupBoxEmailServerConfiguration.AccessibleDescription = null;
			this.groupBoxEmailServerConfiguration.AccessibleName = null;
			resources.ApplyResources(this.groupBoxEmailServerConfiguration, "groupBoxEmailServerConfiguration");
			this.groupBoxEmailServerConfiguration.BackgroundImage = null;
			this.groupBoxEmailServerConfiguration.Controls.Add(this.textBoxDisplayName);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.labelDisplayName);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.numericTextBoxPort);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.textBoxEmailAddress);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.labelSmtpPort);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.labelEmailAddress);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.buttonTestServerSettings);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.textBoxPassword);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.labelPassword);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.textBoxUserName);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.labelUserName);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.checkBoxUseAuthentication);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.textBoxSmtpServer);
			this.groupBoxEmailServerConfiguration.Controls.Add(this.labelSmtpServer);
			this.groupBoxEmailServerConfiguration.Font = null;
			this.groupBoxEmailServerConfiguration.Name = "groupBoxEmailServerConfiguration";
			this.groupBoxEmailServerConfiguration.TabStop = false;
			// 
			// textBoxDisplayName
			// 
			this.textBoxDisplayName.AccessibleDescription = null;
			this.textBoxDisplayName.AccessibleName = null;
			resources.ApplyResources(this.textBoxDisplayName, "textBoxDisplayName");
			this.textBoxDisplayName.BackgroundImage = null;
			this.textBoxDisplayName.Font = null;
			this.textBoxDisplayName.Name = "textBoxDisplayName";
			// 
			// labelDisplayName
			// 
			this.labelDisplayName.AccessibleDescription = null;
			this.labelDisplayName.AccessibleName = null;
			resources.ApplyResources(this.labelDisplayName, "labelDisplayName");
			this.labelDisplayName.Font = null;
			this.labelDisplayName.Name = "labelDisplayName";
			// 
			// numericTextBoxPort
			// 
			this.numericTextBoxPort.AccessibleDescription = null;
			this.numericTextBoxPort.AccessibleName = null;
			resources.ApplyResources(this.numericTextBoxPort, "numericTextBoxPort");
			this.numericTextBoxPort.BackgroundImage = null;
			this.numericTextBoxPort.Font = null;
			this.numericTextBoxPort.MaxValue = 0;
			this.numericTextBoxPort.MinValue = 0;
			this.numericTextBoxPort.Name = "numericTextBoxPort";
			this.numericTextBoxPort.Value = int.MinValue;
			// 
			// labelSmtpPort
			// 
			this.labelSmtpPort.AccessibleDescription = null;
			this.labelSmtpPort.AccessibleName = null;
			resources.ApplyResources(this.labelSmtpPort, "labelSmtpPort");
			this.labelSmtpPort.Font = null;
			this.labelSmtpPort.Name = "labelSmtpPort";
			// 
			// buttonTestServerSettings
			// 
			this.buttonTestServerSettings.AccessibleDescription = null;
			this.buttonTestServerSettings.AccessibleName = null;
			resources.ApplyResources(this.buttonTestServerSettings, "buttonTestServerSettings");
			this.buttonTestServerSettings.BackgroundImage = null;
			this.buttonTestServerSettings.Font = null;
			this.buttonTestServerSettings.Name = "buttonTestServerSettings";
			this.buttonTestServerSettings.UseVisualStyleBackColor = true;
			this.buttonTestServerSettings.Click += new EventHandler(this.buttonTestServerSettings_Click);
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.AccessibleDescription = null;
			this.textBoxPassword.AccessibleName = null;
			resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
			this.textBoxPassword.BackgroundImage = null;
			this.textBoxPassword.Font = null;
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// labelPassword
			// 
			this.labelPassword.AccessibleDescription = null;
			this.labelPassword.AccessibleName = null;
			resources.ApplyResources(this.labelPassword, "labelPassword");
			this.labelPassword.Font = null;
			this.labelPassword.Name = "labelPassword";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.AccessibleDescription = null;
			this.textBoxUserName.AccessibleName = null;
			resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
			this.textBoxUserName.BackgroundImage = null;
			this.textBoxUserName.Font = null;
			this.textBoxUserName.Name = "textBoxUserName";
			// 
			// labelUserName
			// 
			this.labelUserName.AccessibleDescription = null;
			this.labelUserName.AccessibleName = null;
			resources.ApplyResources(this.labelUserName, "labelUserName");
			this.labelUserName.Font = null;
			this.labelUserName.Name = "labelUserName";
			// 
			// checkBoxUseAuthentication
			// 
			this.checkBoxUseAuthentication.AccessibleDescription = null;
			this.checkBoxUseAuthentication.AccessibleName = null;
			resources.ApplyResources(this.checkBoxUseAuthentication, "checkBoxUseAuthentication");
			this.checkBoxUseAuthentication.BackgroundImage = null;
			this.checkBoxUseAuthentication.Font = null;
			this.checkBoxUseAuthentication.Name = "checkBoxUseAuthentication";
			this.checkBoxUseAuthentication.UseVisualStyleBackColor = true;
			// 
			// textBoxSmtpServer
			// 
			this.textBoxSmtpServer.AccessibleDescription = null;
			this.textBoxSmtpServer.AccessibleName = null;
			resources.ApplyResources(this.textBoxSmtpServer, "textBoxSmtpServer");
			this.textBoxSmtpServer.BackgroundImage = null;
			this.textBoxSmtpServer.Font = null;
			this.textBoxSmtpServer.Name = "textBoxSmtpServer";
			// 
			// labelSmtpServer
			// 
			this.labelSmtpServer.AccessibleDescription = null;
			this.labelSmtpServer.AccessibleName = null;
			resources.ApplyResources(this.labelSmtpServer, "labelSmtpServer");
			this.labelSmtpServer.Font = null;
			this.labelSmtpServer.Name = "labelSmtpServer";
			// 
			// dataGridViewTextBoxColumn1
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			// 
			// AWPICEmailConfigurationControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBoxEmailConfiguration);
			this.Controls.Add(this.groupBoxEmailServerConfiguration);
			this.Font = null;
			this.Name = "AWPICEmailConfigurationControl";
			this.groupBoxEmailConfiguration.ResumeLayout(false);
			this.groupBoxEmailConfiguration.PerformLayout();
			((ISupportInitialize)(this.dataGridViewRecipientList)).EndInit();
			this.groupBoxEmailServerConfiguration.ResumeLayout(false);
			this.groupBoxEmailServerConfiguration.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a new instance of the plug-in's configuration user 
		/// interface class, <see cref="AWPICEmailConfigurationControl"/>.
		/// </summary>
		public AWPICEmailConfigurationControl()
		{
			// Required for designer support.
			InitializeComponent();
		}

		/// <summary>
		/// Sets the plug-in user interface with the specified configuration.
		/// </summary>
		/// <param name="awpiConfiguration">The configuration whose values will
		/// be used to set the choices of the plug-in user interface.</param>
		public void SetControlFromConfiguration(AWPIBaseConfiguration awpiConfiguration)
		{
			// Get the email configuration.
			AWPICEmailConfiguration configuration = awpiConfiguration as AWPICEmailConfiguration;

			// Is the configuration null?
			if (configuration == null)
			{
				// A configuration of another type leaves every control untouched, and no change
				// handlers are attached.
				return;
			}
			
			// Save the unique id.
			this.uniqueId = configuration.UniqueId;

			// Set the controls.
			textBoxSmtpServer.Text = configuration.SmtpServerName;
			textBoxUserName.Text = configuration.UserName;
			textBoxPassword.Text = configuration.Password;
			textBoxEmailAddress.Text = configuration.EmailAddress;
			textBoxDisplayName.Text = configuration.DisplayName;
			// The designer sets MinValue and MaxValue to 0 and Value to int.MinValue, so the port
			// range is enforced only by Validate, not by the box.
			numericTextBoxPort.Value = configuration.SmtpServerPort;
			checkBoxUseAuthentication.Checked = configuration.UseAuthentication;

			// Do we have an email recipient list?
			if (configuration.EmailRecipients == null)
			{
				// Replacing a null list writes into the caller's configuration object, not just
				// the grid.
				configuration.EmailRecipients = new List<EmailRecipient>();
			}

			// Clear out the data grid view.
			this.dataGridViewRecipientList.Rows.Clear();

			// Add the recipients to the data grid view
			foreach (EmailRecipient recipient in configuration.EmailRecipients)
			{
				// Cell values go in the column order email, high priority, keyframe;
				// GetConfigurationFromControl and Validate read them back by the same indexes.
				this.dataGridViewRecipientList.Rows.Add(recipient.EmailAddress,
					recipient.HighPriority, recipient.SendKeyFrame);
			}

			// Update the gui based on all the checkbox states.
			UpdateGUI();

			// Set the event handlers for detecting when settings change.
			this.textBoxSmtpServer.TextChanged += new EventHandler(OnChangedSettings);
			// Handlers are attached only after the controls are filled, so loading values does not
			// raise OnSettingsChanged. Each call attaches another set, so loading twice fires the
			// event twice per edit.
			this.textBoxUserName.TextChanged += new EventHandler(OnChangedSettings);
			this.textBoxPassword.TextChanged += new EventHandler(OnChangedSettings);
			this.textBoxEmailAddress.TextChanged += new EventHandler(OnChangedSettings);
			this.textBoxDisplayName.TextChanged += new EventHandler(OnChangedSettings);
			this.numericTextBoxPort.TextChanged += new EventHandler(OnChangedSettings);
			// The checkbox goes through CheckedChanged so the sign-in fields are enabled or
			// disabled before listeners are told.
			this.checkBoxUseAuthentication.CheckedChanged += new EventHandler(CheckedChanged);
			this.dataGridViewRecipientList.CellValueChanged += new DataGridViewCellEventHandler(CellValueChanged);
		}

		/// <summary>
		/// Updates the GUI based on the states of the various controls.
		/// </summary>
		private void UpdateGUI()
		{
			// Check if we need to invoke.
			if (this.InvokeRequired)
			{
				// Invoke blocks until the UI thread has run the update, so callers on other
				// threads see the new enabled state on return.
				this.Invoke(new GenericDelegate(UpdateGUI));

				// Return from here because the code will be performed
				// on the user interface thread.
				return;
			}

			// Update all the controls.
			this.labelUserName.Enabled = this.textBoxUserName.Enabled
				= this.labelPassword.Enabled = this.textBoxPassword.Enabled
				= this.checkBoxUseAuthentication.Checked;
		}

		/// <summary>
		/// Gets a configuration representing the current settings of the plug-in
		/// user interface.
		/// </summary>
		/// <returns>An <see cref="AWPIBaseConfiguration"/> instance representing
		/// the current settings of the plug-in user interface.</returns>
		public AWPIBaseConfiguration GetConfigurationFromControl()
		{
			// Create the new configuration object.
			AWPICEmailConfiguration configuration = new AWPICEmailConfiguration();

			// Set the unique id.
			configuration.UniqueId = this.uniqueId;

			// Set the other properties.
			configuration.UseAuthentication = this.checkBoxUseAuthentication.Checked;
			// Values are copied as typed; nothing is trimmed or checked here, so callers needing
			// valid data must call Validate first.
			configuration.SmtpServerName = this.textBoxSmtpServer.Text;
			configuration.SmtpServerPort = this.numericTextBoxPort.Value;
			configuration.UserName = this.textBoxUserName.Text;
			configuration.Password = this.textBoxPassword.Text;
			configuration.EmailAddress = this.textBoxEmailAddress.Text;
			configuration.DisplayName = this.textBoxDisplayName.Text;

			// Recreate the email recipient list.
			configuration.EmailRecipients.Clear();

			// Add all the rows.
			foreach(DataGridViewRow row in this.dataGridViewRecipientList.Rows)
			{
				// Do not do anything on the new row.
				if (row.IsNewRow)
				{
					// The grid's empty row for adding entries holds no recipient and must not be
					// saved.
					continue;
				}

				// The address cast gives null for a row whose address cell was never filled.
				configuration.EmailRecipients.Add(new
					EmailRecipient((string)row.Cells[0].Value,
					GetBoolFromCell(row.Cells[1].Value),
					GetBoolFromCell(row.Cells[2].Value)));
			}

			return configuration;
		}

		/// <summary>
		/// Gets a boolean value from the value in a data grid cell.
		/// </summary>
		/// <param name="value">The value of the cell's true or false
		/// value.</param>
		/// <returns>Returns <b>true</b> if the cell value returns
		/// <b>true</b>.</returns>
		private bool GetBoolFromCell(object value)
		{
			// Check if the cell is null.
			if (value == null)
			{
				// A checkbox cell the user never touched holds null, which counts as unchecked.
				return false;
			}

			// This cast assumes the checkbox columns hold plain booleans, not tri-state values.
			return (bool)value;
		}

		/// <summary>
		/// Validates settings in the user interface.
		/// </summary>
		public void Validate()
		{
			// Do we have an smtp server name?
			if (this.textBoxSmtpServer.Text == string.Empty)
			{
				// Set the focus.
				this.textBoxSmtpServer.Focus();

				// Throw an exception.
				throw new
					EventsHelperPassThroughException(
					ResourcesAWPICEmailConfiguration.SmtpServerNameBlankMessage);
			}

			// Is the port in the correct range?
			if (this.numericTextBoxPort.Value < MinimumPortValue ||
				this.numericTextBoxPort.Value > MaximumPortValue)
			{
				// Set the focus.
				this.numericTextBoxPort.Focus();

				// Throw an exception.
				throw new
					EventsHelperPassThroughException(
					string.Format(ResourcesAWPICEmailConfiguration.SmtpPortInvalidMessage,
					MinimumPortValue, MaximumPortValue));
			}

			// Do we have an email address for sending the email from?
			if (this.textBoxEmailAddress.Text == string.Empty)
			{
				// Set the focus.
				this.textBoxEmailAddress.Focus();

				// Throw an exception.
				throw new
					EventsHelperPassThroughException(
					ResourcesAWPICEmailConfiguration.EmailAddressBlankMessage);
			}

			// Is the email address valid?
			if (!IsEmailAddressValid(this.textBoxEmailAddress.Text))
			{
				// Set the focus.
				this.textBoxEmailAddress.Focus();

				// Throw an exception.
				throw new
					EventsHelperPassThroughException(
					string.Format(ResourcesAWPICEmailConfiguration.EmailAddressInvalid,
					this.textBoxEmailAddress.Text));
			}

			// Do we have the display name?
			if (this.textBoxDisplayName.Text == string.Empty)
			{
				// Set the focus.
				this.textBoxDisplayName.Focus();

				// Throw an exception.
				throw new
					EventsHelperPassThroughException(
					ResourcesAWPICEmailConfiguration.DispayNameBlankMessage);
			}

			// Do we need to check authentication parameters?
			if (this.checkBoxUseAuthentication.Checked)
			{
				// Do we have the user name?
				if (this.textBoxUserName.Text == string.Empty)
				{
					// Set the focus.
					this.textBoxUserName.Focus();

					// Throw an exception.
					throw new
						EventsHelperPassThroughException(
						ResourcesAWPICEmailConfiguration.UserNameBlankMessage);
				}

				// Do we have the password?
				if (this.textBoxPassword.Text == string.Empty)
				{
					// Set the focus.
					this.textBoxPassword.Focus();

					// Throw an exception.
					throw new
						EventsHelperPassThroughException(
						ResourcesAWPICEmailConfiguration.PasswordBlankMessage);
				}
			}

			// Check all the recipients in the grid.
			foreach(DataGridViewRow row in this.dataGridViewRecipientList.Rows)
			{
				// Is it not a new row?
				if (!row.IsNewRow)
				{
					// Get the email address.
					string emailAddress = (row.Cells[0].Value == null ?
						string.Empty : row.Cells[0].Value.ToString());

					// Do we have an email address in the row?
					if (emailAddress == string.Empty)
					{
						// Set the focus.
						this.dataGridViewRecipientList.Focus();
						// Only the first bad row is selected and reported; later rows are not
						// checked until this one is corrected.
						row.Cells[0].Selected = true;

						// An email address was not found.
						throw new
							EventsHelperPassThroughException(
							ResourcesAWPICEmailConfiguration.EmailAddressBlankMessage);
					}

					// Is the email address valid?
					if(!IsEmailAddressValid(emailAddress))
					{
						// Set the focus.
						this.dataGridViewRecipientList.Focus();
						row.Cells[0].Selected = true;

						// The email address is not valid.
						throw new
							EventsHelperPassThroughException(
							string.Format(ResourcesAWPICEmailConfiguration.EmailAddressInvalid,
							emailAddress));
					}
				}
			}
            
            // Enable the test button.
            this.buttonTestServerSettings.Enabled = true;
         }

        /// <summary>
        /// Checks if the email address specified is a valid email address or 
        /// not.
        /// </summary>
        /// <param name="emailAddress">The email address to check.</param>
        /// <returns><b>True</b> if the email address is valid, otherwise
        /// <b>false</b>.</returns>
        private bool IsEmailAddressValid(string emailAddress)
        {
            // Create the match.
            Match match = Regex.Match(emailAddress, emailAddressValidationString);

            return (match.Success);
        }

		/// <summary>
		/// Sets the object as a new object.
		/// </summary>
		public void SetAsNewObject()
		{
		}

		/// <summary>
		/// Gets whether the object is a new instance or not.
		/// </summary>
		public bool NewObject
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Fires the <see cref="OnSettingsChanged"/> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="dirty">Whether the settings have changed or not.</param>
		private void FireOnSettingsChanged(object sender, bool dirty)
		{
			// Disable the test button.
			this.buttonTestServerSettings.Enabled = false;
            
            // Fire the event.
			EventsHelper.FireAsync(OnSettingsChanged,
				new object[] { sender, new SettingsChangedEventArgs(dirty)});
		}

		/// <summary>
		/// Called when a cell has changed value.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Fire the event.
			FireOnSettingsChanged(this, true);
		}

		/// <summary>
		/// Called when a checkbox is checked or unchecked.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void CheckedChanged(object sender, EventArgs e)
		{
			// Update the gui first.
			UpdateGUI();

			// Fire the event.
			FireOnSettingsChanged(this, true);
		}

		/// <summary>
		/// Called when a value has changed.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnChangedSettings(object sender, EventArgs e)
		{
			// Fire the event.
			FireOnSettingsChanged(this, true);
		}

		/// <summary>
		/// Sets the server list into the current control. 
		/// </summary>
		/// <param name="listServers">The list of servers.</param>
		public void SetServerList(List<AWPIBaseConfiguration> listServers)
		{
			// Not required since there is no email addresses needed to be
			// picked from the servers.
		}

		/// <summary>
		/// Called when the user is testing the configuration settings on the
		/// client.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void buttonTestServerSettings_Click(object sender, EventArgs e)
		{
			// Test the server settings.
			TestServerSettings();
		}

		/// <summary>
		/// Tests server settings.
		/// </summary>
		private void TestServerSettings()
		{
			// Wrap in a try/catch block.
			try
			{
				// Validate the controls.
				this.Validate();

				// Test the server settings.
				AWPICEmailCommon.TestServerSettings((AWPICEmailConfiguration)this.GetConfigurationFromControl());

				// Show a message.
				MessageBox.Show(ResourcesAWPICEmailConfiguration.ServerTestCompletedMessage,
					ResourcesAWPICEmailConfiguration.ServerTestCompletedCaption,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				// Get the inner exception detail if there is one.
				string message = (ex.InnerException != null ?
					ex.InnerException.Message : ex.Message);

				// Show the error message.
				MessageBox.Show(string.Format(ResourcesAWPICEmailConfiguration.ServerTestErrorMessage, message),
					ResourcesAWPICEmailConfiguration.ServerTestErrorCaption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		/// <summary>
		/// The regular expression used to validate the email address.
		/// </summary>
		private static string emailAddressValidationString =
			@"^([a-zA-Z0-9_\-\.\+]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";
	}
}
