// Stand-in for the host editor's driver SDK (BradeVel.BaseClasses.EditDriver), not the host's own code.
// The device address panel: device type, address and a separator button; the driver fills the list.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DeviceControl : DriverControl
	{
		protected Hashtable m_Tbl=new Hashtable();
		private TextBox EditAddress;
		private Button BtnSep;

		public DeviceControl()
		{
			((ComboBox)Place(new ComboBox(), "ComboDeviceType", "", 8, 8, 90)).DropDownStyle=ComboBoxStyle.DropDownList;
			EditAddress=(TextBox)Place(new TextBox(), "EditAddress", "", 104, 8, 100);
			BtnSep=(Button)Place(new Button(), "BtnSep", "", 210, 7, 24);
			BtnSep.Visible=false;
			BtnSep.Click+=new EventHandler(this.BtnSep_Click);
			this.Size=new Size(250, 60);
		}

		/// <summary>
		/// The host calls it before the first load.
		/// </summary>
		public virtual void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
		}

		private void BtnSep_Click(object sender, EventArgs e)
		{
			EditAddress.Text+=BtnSep.Text;
		}
	}
}
