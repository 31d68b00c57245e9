/*
 * Tests the driver's serial port panel. Before any load, only Even parity is enabled, the station
 * row is hidden, the panel is one label height shorter and Default sits in the bottom-right
 * corner. The speed list runs from 2400 to 115200. The tests then load, save and summarise through
 * driver id 1, and check that Default resets only the serial keys.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.Tools;
using Xunit;

namespace BradeVel.Drivers.TOY_LSIO.Tests
{
	public class PortControlTests
	{
		private readonly DriverProperty driver = new DriverProperty();
		private readonly DriverAPI api;
		private readonly PortControl panel;

		public PortControlTests()
		{
			api = driver.DriverAPIs(1);
			panel = (PortControl)driver.NewGUI(1, "guiportsio");
		}

		[Fact]
		public void SavesLoadsAndSummarisesTheSerialPort()
		{
			Assert.False(panel.ControlGet("rdParityNone").Enabled);
			Assert.False(panel.ControlGet("rdParityOdd").Enabled);
			Assert.True(panel.ControlGet("rdParityEven").Enabled);
			Assert.False(panel.ControlGet("lbStation").Visible);
			Assert.False(panel.ControlGet("udStation").Visible);
			// The hidden station row is taken off the panel height, so the size depends on the
			// label's height.
			Assert.Equal(new Size(300, 120 - panel.ControlGet("lbStation").Height), panel.Size);
			var bnDefault = panel.ControlGet("bnDefault");
			Assert.Equal(new Point(panel.Width - bnDefault.Width, panel.Height - bnDefault.Height), bnDefault.Location);
			var cbSpeed = (ComboBox)panel.ControlGet("cbSpeed");
			Assert.Equal(new[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" }, cbSpeed.Items.Cast<string>());

			Assert.Equal(0u, panel.DoDataExchange(false));
			Assert.Equal("9600", cbSpeed.Text);
			Assert.True(((RadioButton)panel.ControlGet("rdParityEven")).Checked);
			// Index 6 is 115200.
			cbSpeed.SelectedIndex = 6;
			Assert.Equal(0u, panel.DoDataExchange(true));
			// Parity is stored as the radio index, so Even gives "2". The hidden station box still
			// saves "0".
			Assert.Equal(new object[] { "115200", "2", "0" }, new[] { api["[sio],Speed"], api["[sio],Parity"], api["[sio],Station"] });

			var again = (PortControl)driver.NewGUI(1, "guiportsio");
			again.DoDataExchange(false);
			Assert.Equal("115200", again.ControlGet("cbSpeed").Text);
			// The summary has no Station line because its row is hidden.
			Assert.Equal("Speed: 115200\nParity: Even\n", ((string)driver.GetPropertySummary(1, "[sio,summary]")).Replace("\r", ""));
		}

		[Fact]
		public void DefaultButtonPutsTheDefaultsBack()
		{
			api["[sio],Speed"] = "57600";
			api["[node],Station"] = "15";
			panel.DoDataExchange(false);
			((Button)panel.ControlGet("bnDefault")).PerformClick();

			Assert.Equal("9600", panel.ControlGet("cbSpeed").Text);
			Assert.Equal("9600", api["[sio],Speed"]);
			// Default resets the speed to 9600 and leaves the node's station key as it was.
			Assert.Equal("15", api["[node],Station"]);
		}
	}
}
