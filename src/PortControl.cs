/*
 * Serial port settings panel for this driver built on the shared SIO control: it disables the None
 * and Odd parity choices, hides the station number and shrinks the panel by its height, limits the
 * speed list to 2400 to 115200, and moves the default button to the new bottom-right corner, where
 * a click restores defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BradeVel.BaseClasses.Tools;
using BradeVel.BaseClasses.EditDriver;
using System.Resources;

namespace BradeVel.Drivers.TOY_LSIO
{
	public class PortControl : BradeVel.BaseClasses.EditDriver.PortSIOControl
	{
		private System.ComponentModel.IContainer components;

		public PortControl()
		{
			InitializeComponent();

			this.ControlEnable("rdParityNone", false);
			this.ControlEnable("rdParityOdd", false);

			this.ControlShow("lbStation", false);
			this.ControlShow("udStation", false);

			Control ctrl=base.ControlGet("lbStation");
			// The height shrinks by the station label's height, so the hidden row leaves no gap.
			this.Size=new Size(this.Size.Width, this.Size.Height-ctrl.Height);

			ComboBox	cb=(ComboBox)base.ControlGet("cbSpeed");
			cb.Items.Clear();
			cb.Items.AddRange(new object[] {"2400","4800","9600","19200","38400","57600","115200"});

			Button	btDefault=(Button)base.ControlGet("bnDefault");
			// The button position uses the size after the shrink above, so these steps must keep
			// this order.
			Point	ptdefault=new Point(this.Size.Width-btDefault.Size.Width, this.Size.Height-btDefault.Size.Height);
			btDefault.Location=ptdefault;
			btDefault.Click+=new System.EventHandler(this.bnDefault_Click);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private void bnDefault_Click(object sender, System.EventArgs e)
		{
			// Passes true to the base class call that restores the default port values.
			this.SetDefaultValue(true);
		}
	}
}
