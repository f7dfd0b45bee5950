/*
 * Base form of the step-by-step dialogs such as ExportWizard. The derived form puts one tab page
 * per step into tabControl and hands it, with panel, to a WizardBase.TabsHelper, which moves the
 * pages' controls onto panel and hides the tab control. Go shows a step by its page caption and
 * lets the derived Do react to Activate; the Next and Prev buttons pass Next and Back to Do for
 * the step now shown. Cancel closes the dialog with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmailExtractor.Properties;

namespace EmailExtractor
{
	public partial class WizardBase : DialogBase
	{
		public enum ActionType
		{
			Activate,
			Back,
			Next
		}

		/// <summary>
		/// Caption of the Next button on the last step.
		/// </summary>
		public static string FinishText
		{
			get { return messages.Finish; }
		}

		protected System.Windows.Forms.Label labelStep;
		protected System.Windows.Forms.Label labelDescription;
		protected System.Windows.Forms.Panel panel;
		protected System.Windows.Forms.TabControl tabControl;
		protected DevExpress.XtraEditors.PanelControl panelButtons;
		protected DevExpress.XtraEditors.SimpleButton simpleButtonPrev;
		protected DevExpress.XtraEditors.SimpleButton simpleButtonNext;
		protected DevExpress.XtraEditors.SimpleButton simpleButtonCancel;

		/// <summary>
		/// Created by the derived form after its InitializeComponent has filled tabControl.
		/// </summary>
		protected TabsHelper tabsHelper;

		public WizardBase()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( WizardBase ) );
			this.labelStep = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.panel = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.panelButtons = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonPrev = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonNext = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelStep
			// 
			resources.ApplyResources( this.labelStep, "labelStep" );
			this.labelStep.Name = "labelStep";
			// 
			// labelDescription
			// 
			resources.ApplyResources( this.labelDescription, "labelDescription" );
			this.labelDescription.Name = "labelDescription";
			// 
			// panel
			// 
			resources.ApplyResources( this.panel, "panel" );
			this.panel.Controls.Add( this.tabControl );
			this.panel.Name = "panel";
			// 
			// tabControl
			// 
			resources.ApplyResources( this.tabControl, "tabControl" );
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add( this.simpleButtonPrev );
			this.panelButtons.Controls.Add( this.simpleButtonNext );
			this.panelButtons.Controls.Add( this.simpleButtonCancel );
			resources.ApplyResources( this.panelButtons, "panelButtons" );
			this.panelButtons.Name = "panelButtons";
			// 
			// simpleButtonPrev
			// 
			resources.ApplyResources( this.simpleButtonPrev, "simpleButtonPrev" );
			this.simpleButtonPrev.Name = "simpleButtonPrev";
			this.simpleButtonPrev.Click += new System.EventHandler( this.simpleButtonPrev_Click );
			// 
			// simpleButtonNext
			// 
			resources.ApplyResources( this.simpleButtonNext, "simpleButtonNext" );
			this.simpleButtonNext.Name = "simpleButtonNext";
			this.simpleButtonNext.Click += new System.EventHandler( this.simpleButtonNext_Click );
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources( this.simpleButtonCancel, "simpleButtonCancel" );
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			// 
			// WizardBase
			// 
			this.CancelButton = this.simpleButtonCancel;
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.panel );
			this.Controls.Add( this.labelDescription );
			this.Controls.Add( this.labelStep );
			this.Controls.Add( this.panelButtons );
			this.Name = "WizardBase";
			this.panel.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
			this.panelButtons.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Shows the step whose tab page has this caption, gives the Next button back the caption
		/// a last step may have changed to FinishText, and lets the derived form activate the step.
		/// </summary>
		protected void Go( string tabName )
		{
			tabsHelper.ShowTab( tabName );
			simpleButtonNext.Text = messages.Next__;
			Do( ActionType.Activate );
		}

		/// <summary>
		/// Overridden by each wizard; tabsHelper.curTabName tells which step the action is for.
		/// </summary>
		protected virtual void Do( ActionType actionType )
		{
		}

		private void simpleButtonPrev_Click( object sender, EventArgs e )
		{
			Do( ActionType.Back );
		}

		private void simpleButtonNext_Click( object sender, EventArgs e )
		{
			Do( ActionType.Next );
		}
	}
}
