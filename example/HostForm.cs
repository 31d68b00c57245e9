// The example host: a stand-in for the HMI screen editor that loads the driver. It does the host's
// part and no more: it asks the driver for its panels, loads and saves them, and shows the summaries.
using System;
using System.Drawing;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.BaseClasses.Tools;

namespace Example
{
	public class HostForm : Form
	{
		/// <summary>
		/// The one driver id passed to every driver call, so the form works with a single set of
		/// properties.
		/// </summary>
		private const uint DRIVER_ID=1;
		/// <summary>
		/// The constructor lists only the groups for which InQuiry gives 1. The tests show that
		/// guiportlan gives 0, so it never reaches Group_Changed, where NewGUI would give null.
		/// </summary>
		private static readonly string[] GROUPS={"guimachinesio", "guiportsio", "guiportlan", "guiportgmu", "guiportusb",
			"guibitdevice", "guiworddevice", "guidsystemdevice"};

		private BradeVel.Drivers.TOY_LSIO.DriverProperty m_Driver=new BradeVel.Drivers.TOY_LSIO.DriverProperty();
		private DriverAPI m_api;
		private IDriverControl m_Panel;
		private ListBox lbGroups=new ListBox();
		private Panel pnPanel=new Panel();
		private Button bnOK=new Button();
		private TextBox tbSummary=new TextBox();

		public HostForm()
		{
			// The panels that NewGUI builds hold this same DriverAPI, so a value one panel saves
			// is what ShowSummary and the device panel's model copy read.
			m_api=m_Driver.DriverAPIs(DRIVER_ID);
			this.Text=m_Driver.GetPropertyName(DRIVER_ID)+" - "+m_Driver.GetPropertyMakerName(DRIVER_ID);
			foreach(string strGroup in GROUPS)
			{
				if(m_Driver.InQuiry(DRIVER_ID, strGroup)==1)
					lbGroups.Items.Add(strGroup);
			}
			lbGroups.SetBounds(8, 8, 130, 200);
			lbGroups.SelectedIndexChanged+=new EventHandler(this.Group_Changed);
			pnPanel.SetBounds(146, 8, 330, 200);
			bnOK.Text="OK";
			bnOK.SetBounds(401, 214, 75, 23);
			bnOK.Click+=new EventHandler(this.OK_Click);
			tbSummary.Multiline=true;
			tbSummary.ReadOnly=true;
			tbSummary.SetBounds(8, 244, 468, 110);
			this.Controls.AddRange(new Control[] {lbGroups, pnPanel, bnOK, tbSummary});
			this.ClientSize=new Size(484, 362);
			ShowSummary();
		}

		private void Group_Changed(object sender, EventArgs e)
		{
			string strGroup=(string)lbGroups.SelectedItem;
			// Disposing the old panel also removes it from pnPanel.Controls, so the panel area
			// holds at most one control and Controls[0] is always the previous panel.
			if(pnPanel.Controls.Count>0)
				pnPanel.Controls[0].Dispose();
			m_Panel=m_Driver.NewGUI(DRIVER_ID, strGroup);
			DeviceControl dev=m_Panel as DeviceControl;
			if(dev!=null)
			{
				// The device panel takes its series from "dev,model", so the node's saved model is
				// copied there before ControlInitialize. While "[node],model" is unset,
				// Convert.ToUInt16 of null gives 0.
				m_api["dev,model"]=m_api["[node],model"];
				dev.ControlInitialize(strGroup, Convert.ToUInt16(m_api["[node],model"]), (string)m_api["dev,address"]);
			}
			pnPanel.Controls.Add((Control)m_Panel);
			m_Panel.DoDataExchange(false);
		}

		private void OK_Click(object sender, EventArgs e)
		{
			// A panel that refuses its input returns a nonzero value (the tests see uint.MaxValue
			// and 65535). The summary then stays as it was.
			if(m_Panel!=null && m_Panel.DoDataExchange(true)==0)
				ShowSummary();
		}

		private void ShowSummary()
		{
			// A null "dev,address" adds nothing to the concatenation.
			tbSummary.Text=string.Concat(m_Driver.GetPropertySummary(DRIVER_ID, "[node,summary]"),
				m_Driver.GetPropertySummary(DRIVER_ID, "[sio,summary]"), "dev,address: ", m_api["dev,address"]);
		}

		[STAThread]
		private static void Main()
		{
			Application.Run(new HostForm());
		}
	}
}
