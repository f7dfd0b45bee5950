using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using EmailExtractor;

namespace EmailExtractor
{
	public partial class ExportWizard : WizardBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabPage tabPageSelectFields;
		private System.Windows.Forms.TabPage tabPageProgress;
		private System.Windows.Forms.GroupBox groupBox3;
		private DevExpress.XtraEditors.SimpleButton simpleButtonViewResults;
		public CheckEdit checkEditEmail;
		public CheckEdit checkEditUrl;
		public CheckEdit checkEditName;
		private ProgressBarControl progressBarControl1;

		private Thread _thread;
		private int _value = 0;
		private bool _execute = false;
		private string _fileName;
		private SavedFields _flds;
		private ExportType _expType;
		private ArrayList _emailData;
		private string[] _columns;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) components.Dispose();
			base.Dispose( disposing );
		}

		#region Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ExportWizard ) );
			this.tabPageSelectFields = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkEditEmail = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditUrl = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditName = new DevExpress.XtraEditors.CheckEdit();
			this.tabPageProgress = new System.Windows.Forms.TabPage();
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.simpleButtonViewResults = new DevExpress.XtraEditors.SimpleButton();
			this.panel.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.tabPageSelectFields.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUrl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditName.Properties)).BeginInit();
			this.tabPageProgress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelStep
			// 
			resources.ApplyResources( this.labelStep, "labelStep" );
			// 
			// panel
			// 
			resources.ApplyResources( this.panel, "panel" );
			// 
			// tabControl
			// 
			resources.ApplyResources( this.tabControl, "tabControl" );
			this.tabControl.Controls.Add( this.tabPageSelectFields );
			this.tabControl.Controls.Add( this.tabPageProgress );
			// 
			// labelDescription
			// 
			resources.ApplyResources( this.labelDescription, "labelDescription" );
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources( this.simpleButtonCancel, "simpleButtonCancel" );
			// 
			// simpleButtonNext
			// 
			resources.ApplyResources( this.simpleButtonNext, "simpleButtonNext" );
			// 
			// simpleButtonPrev
			// 
			resources.ApplyResources( this.simpleButtonPrev, "simpleButtonPrev" );
			// 
			// panelButtons
			// 
			resources.ApplyResources( this.panelButtons, "panelButtons" );
			// 
			// tabPageSelectFields
			// 
			resources.ApplyResources( this.tabPageSelectFields, "tabPageSelectFields" );
			this.tabPageSelectFields.Controls.Add( this.groupBox3 );
			this.tabPageSelectFields.Name = "tabPageSelectFields";
			this.tabPageSelectFields.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			resources.ApplyResources( this.groupBox3, "groupBox3" );
			this.groupBox3.Controls.Add( this.checkEditEmail );
			this.groupBox3.Controls.Add( this.checkEditUrl );
			this.groupBox3.Controls.Add( this.checkEditName );
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// checkEditEmail
			// 
			resources.ApplyResources( this.checkEditEmail, "checkEditEmail" );
			this.checkEditEmail.Name = "checkEditEmail";
			this.checkEditEmail.Properties.AccessibleDescription = resources.GetString( "checkEditEmail.Properties.AccessibleDescription" );
			this.checkEditEmail.Properties.AccessibleName = resources.GetString( "checkEditEmail.Properties.AccessibleName" );
			this.checkEditEmail.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditEmail.Properties.AutoHeight" ) ) );
			this.checkEditEmail.Properties.AutoWidth = true;
			this.checkEditEmail.Properties.Caption = resources.GetString( "checkEditEmail.Properties.Caption" );
			this.checkEditEmail.Properties.DisplayValueChecked = resources.GetString( "checkEditEmail.Properties.DisplayValueChecked" );
			this.checkEditEmail.Properties.DisplayValueGrayed = resources.GetString( "checkEditEmail.Properties.DisplayValueGrayed" );
			this.checkEditEmail.Properties.DisplayValueUnchecked = resources.GetString( "checkEditEmail.Properties.DisplayValueUnchecked" );
			// 
			// checkEditUrl
			// 
			resources.ApplyResources( this.checkEditUrl, "checkEditUrl" );
			this.checkEditUrl.Name = "checkEditUrl";
			this.checkEditUrl.Properties.AccessibleDescription = resources.GetString( "checkEditUrl.Properties.AccessibleDescription" );
			this.checkEditUrl.Properties.AccessibleName = resources.GetString( "checkEditUrl.Properties.AccessibleName" );
			this.checkEditUrl.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditUrl.Properties.AutoHeight" ) ) );
			this.checkEditUrl.Properties.AutoWidth = true;
			this.checkEditUrl.Properties.Caption = resources.GetString( "checkEditUrl.Properties.Caption" );
			this.checkEditUrl.Properties.DisplayValueChecked = resources.GetString( "checkEditUrl.Properties.DisplayValueChecked" );
			this.checkEditUrl.Properties.DisplayValueGrayed = resources.GetString( "checkEditUrl.Properties.DisplayValueGrayed" );
			this.checkEditUrl.Properties.DisplayValueUnchecked = resources.GetString( "checkEditUrl.Properties.DisplayValueUnchecked" );
			// 
			// checkEditName
			// 
			resources.ApplyResources( this.checkEditName, "checkEditName" );
			this.checkEditName.Name = "checkEditName";
			this.checkEditName.Properties.AccessibleDescription = resources.GetString( "checkEditName.Properties.AccessibleDescription" );
			this.checkEditName.Properties.AccessibleName = resources.GetString( "checkEditName.Properties.AccessibleName" );
			this.checkEditName.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditName.Properties.AutoHeight" ) ) );
			this.checkEditName.Properties.AutoWidth = true;
			this.checkEditName.Properties.Caption = resources.GetString( "checkEditName.Properties.Caption" );
			this.checkEditName.Properties.DisplayValueChecked = resources.GetString( "checkEditName.Properties.DisplayValueChecked" );
			this.checkEditName.Properties.DisplayValueGrayed = resources.GetString( "checkEditName.Properties.DisplayValueGrayed" );
			this.checkEditName.Properties.DisplayValueUnchecked = resources.GetString( "checkEditName.Properties.DisplayValueUnchecked" );
			// 
			// tabPageProgress
			// 
			resources.ApplyResources( this.tabPageProgress, "tabPageProgress" );
			this.tabPageProgress.Controls.Add( this.progressBarControl1 );
			this.tabPageProgress.Controls.Add( this.simpleButtonViewResults );
			this.tabPageProgress.Name = "tabPageProgress";
			this.tabPageProgress.UseVisualStyleBackColor = true;
			// 
			// progressBarControl1
			// 
			resources.ApplyResources( this.progressBarControl1, "progressBarControl1" );
			this.progressBarControl1.Name = "progressBarControl1";
			this.progressBarControl1.Properties.AccessibleDescription = resources.GetString( "progressBarControl1.Properties.AccessibleDescription" );
			this.progressBarControl1.Properties.AccessibleName = resources.GetString( "progressBarControl1.Properties.AccessibleName" );
			this.progressBarControl1.Properties.Appearance.GradientMode = ( (System.Drawing.Drawing2D.LinearGradientMode)( resources.GetObject( "progressBarControl1.Properties.Appearance.GradientMode" ) ) );
			this.progressBarControl1.Properties.Appearance.Image = ( (System.Drawing.Image)( resources.GetObject( "progressBarControl1.Properties.Appearance.Image" ) ) );
			this.progressBarControl1.Properties.AppearanceDisabled.GradientMode = ( (System.Drawing.Drawing2D.LinearGradientMode)( resources.GetObject( "progressBarControl1.Properties.AppearanceDisabled.GradientMode" ) ) );
			this.progressBarControl1.Properties.AppearanceDisabled.Image = ( (System.Drawing.Image)( resources.GetObject( "progressBarControl1.Properties.AppearanceDisabled.Image" ) ) );
			this.progressBarControl1.Properties.AppearanceFocused.GradientMode = ( (System.Drawing.Drawing2D.LinearGradientMode)( resources.GetObject( "progressBarControl1.Properties.AppearanceFocused.GradientMode" ) ) );
			this.progressBarControl1.Properties.AppearanceFocused.Image = ( (System.Drawing.Image)( resources.GetObject( "progressBarControl1.Properties.AppearanceFocused.Image" ) ) );
			this.progressBarControl1.Properties.AppearanceReadOnly.GradientMode = ( (System.Drawing.Drawing2D.LinearGradientMode)( resources.GetObject( "progressBarControl1.Properties.AppearanceReadOnly.GradientMode" ) ) );
			this.progressBarControl1.Properties.AppearanceReadOnly.Image = ( (System.Drawing.Image)( resources.GetObject( "progressBarControl1.Properties.AppearanceReadOnly.Image" ) ) );
			this.progressBarControl1.Properties.AutoHeight = ( (bool)( resources.GetObject( "progressBarControl1.Properties.AutoHeight" ) ) );
			this.progressBarControl1.Properties.ShowTitle = true;
			// 
			// simpleButtonViewResults
			// 
			resources.ApplyResources( this.simpleButtonViewResults, "simpleButtonViewResults" );
			this.simpleButtonViewResults.Name = "simpleButtonViewResults";
			this.simpleButtonViewResults.Click += new System.EventHandler( this.buttonViewResults_Click );
			// 
			// ExportWizard
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ExportWizard";
			this.panel.ResumeLayout( false );
			this.tabControl.ResumeLayout( false );
			this.panelButtons.ResumeLayout( false );
			this.tabPageSelectFields.ResumeLayout( false );
			this.groupBox3.ResumeLayout( false );
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUrl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditName.Properties)).EndInit();
			this.tabPageProgress.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			this.ResumeLayout( false );

		}

		#endregion
	}
}
