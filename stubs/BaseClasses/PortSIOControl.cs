// Stand-in for the host editor's driver SDK (BradeVel.BaseClasses.EditDriver), not the host's own code.
// The serial port panel: speed, parity and station rows, and a Default button that the driver wires.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class PortSIOControl : DriverControl
	{
		private ComboBox cbSpeed;
		private RadioButton[] rdParity;
		private Label lbStation;
		private NumericUpDown udStation;

		public PortSIOControl()
		{
			Place(new Label(), "lbSpeed", "Speed", 8, 8, 80);
			cbSpeed=(ComboBox)Place(new ComboBox(), "cbSpeed", "", 96, 8, 100);
			cbSpeed.DropDownStyle=ComboBoxStyle.DropDownList;
			cbSpeed.Items.AddRange(new object[] {"1200","2400","4800","9600","19200","38400"});
			Place(new Label(), "lbParity", "Parity", 8, 36, 80);
			rdParity=new RadioButton[] {
				(RadioButton)Place(new RadioButton(), "rdParityNone", "None", 96, 36, 60),
				(RadioButton)Place(new RadioButton(), "rdParityOdd", "Odd", 160, 36, 60),
				(RadioButton)Place(new RadioButton(), "rdParityEven", "Even", 224, 36, 70)};
			lbStation=(Label)Place(new Label(), "lbStation", "Station", 8, 64, 80);
			udStation=(NumericUpDown)Place(new NumericUpDown(), "udStation", "", 96, 64, 60);
			this.Size=new Size(300, 120);
			Place(new Button(), "bnDefault", "Default", 225, 97, 75);

			m_TitleTbl["[sio],Speed"]="Speed";
			m_TitleTbl["[sio],Parity"]="Parity";
			m_TitleTbl["[sio],Station"]=lbStation.Text;
		}

		/// <summary>
		/// [sio],Parity holds "0" none, "1" odd, "2" even.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			DDX_Text(bSave, cbSpeed, "[sio],Speed");
			if(bSave)
			{
				for(int i=0; i<rdParity.Length; ++i)
				{
					if(rdParity[i].Checked)
						m_api["[sio],Parity"]=i.ToString();
				}
			}
			else
			{
				string strParity=LoadProperty(rdParity[0], "[sio],Parity");
				if(strParity!=null)
				{
					RadioButton rd=rdParity[Convert.ToInt32(strParity)];
					rd.Checked=true;
					LoadSummary(rd, "[sio],Parity", rd.Text);
				}
			}
			DDX_Text(bSave, udStation, "[sio],Station");
			return 0;
		}
	}
}
