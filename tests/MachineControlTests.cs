/*
 * Tests the driver's node panel: a series list, an octal station spin box, a write-mode check box
 * and a Default button. These work on "[node],model", "[node],Station" and "[node],WriteCmd" in
 * the API of driver id 1. The constructor builds one panel per test, and Loaded builds and loads a
 * second panel on the same API to check what a save left. A save returns 0, or 65535 when the
 * station is refused.
 */
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.Tools;
using Xunit;

namespace BradeVel.Drivers.TOY_LSIO.Tests
{
	public class MachineControlTests
	{
		private readonly DriverProperty driver = new DriverProperty();
		private readonly DriverAPI api;
		private readonly MachineControl panel;
		private readonly NumericUpDown nuStation;

		public MachineControlTests()
		{
			api = driver.DriverAPIs(1);
			panel = (MachineControl)driver.NewGUI(1, "guimachinesio");
			nuStation = (NumericUpDown)panel.ControlGet("nuStation");
		}

		private MachineControl Loaded()
		{
			var ctrl = (MachineControl)driver.NewGUI(1, "guimachinesio");
			Assert.Equal(0u, ctrl.DoDataExchange(false));
			return ctrl;
		}

		[Fact]
		public void SavesLoadsAndSummarisesTheNode()
		{
			Assert.Equal(0u, panel.DoDataExchange(false));
			var cbSeries = (ComboBox)panel.ControlGet("cbSeries");
			Assert.Equal(new[] { "PC3 Series", "PC2 Series", "PC3JT Series", "PC10G Series" }, cbSeries.Items.Cast<string>());
			Assert.Equal("Choose the series of the controller.", panel.ControlGet("ModelMsg").Text);

			// Index 3 of the series list is PC10G and is stored as "3".
			cbSeries.SelectedIndex = 3;
			nuStation.Text = "27";
			((CheckBox)panel.ControlGet("ckWriteMode")).Checked = false;
			Assert.Equal(0u, panel.DoDataExchange(true));
			Assert.Equal("3", api["[node],model"]);
			Assert.Equal("27", api["[node],Station"]);
			// The write-mode box is inverted against its property: unchecked stores "1", and "0"
			// loads as checked.
			Assert.Equal("1", api["[node],WriteCmd"]);

			var again = Loaded();
			Assert.Equal(3, ((ComboBox)again.ControlGet("cbSeries")).SelectedIndex);
			Assert.Equal(27m, ((NumericUpDown)again.ControlGet("nuStation")).Value);
			Assert.False(((CheckBox)again.ControlGet("ckWriteMode")).Checked);
			// The summary shows the box state, OFF, not the stored "1". Carriage returns are
			// removed so the check does not depend on Environment.NewLine.
			Assert.Equal("Series: PC10G Series\nStation: 27\nWrite command: OFF\n",
				((string)driver.GetPropertySummary(1, "[node,summary]")).Replace("\r", ""));
		}

		/// <summary>
		/// The station range is 0 to 37 octal. 28 and 38 hold an 8, "007" has three digits, and ""
		/// and "1a" are not numbers. Each is refused with 65535, and both the property and the box
		/// stay at 12.
		/// </summary>
		[Theory]
		[InlineData("28")]
		[InlineData("38")]
		[InlineData("007")]
		[InlineData("")]
		[InlineData("1a")]
		public void SaveRefusesAStationThatIsNotOctal(string strStation)
		{
			api["[node],Station"] = "12";
			panel.DoDataExchange(false);
			nuStation.Text = strStation;
			Assert.Equal(65535u, panel.DoDataExchange(true));
			Assert.Equal("12", api["[node],Station"]);
			Assert.Equal("12", nuStation.Text);
			Assert.Equal(12m, nuStation.Value);
		}

		[Fact]
		public void LeavingTheStationChecksItIsOctal()
		{
			api["[node],Station"] = "12";
			panel.DoDataExchange(false);
			nuStation.Text = "17";
			// 17 is a valid octal value. 18 fails, shows the octal range in the message line and
			// reloads the box from its property.
			Assert.True(panel.EventLeaveSpin(nuStation));

			nuStation.Text = "18";
			Assert.False(panel.EventLeaveSpin(nuStation));
			Assert.Equal("Enter a value from 0 to 37 (octal)", panel.ControlGet("lbComment").Text);
			Assert.True(panel.ControlGet("lbComment").Visible);
			Assert.Equal("12", nuStation.Text);
		}

		[Fact]
		public void TheStationSpinStepsOverEightAndNine()
		{
			panel.DoDataExchange(false);
			nuStation.Value = 7;
			// Stepping up from 7 skips 8 and 9, which are not octal digits, and lands on 10.
			nuStation.UpButton();
			Assert.Equal(10m, nuStation.Value);
			nuStation.DownButton();
			Assert.Equal(7m, nuStation.Value);
		}

		[Fact]
		public void WriteModeLoadsItsDefaultChecked()
		{
			// With nothing stored, loading writes the default "0" into "[node],WriteCmd" and
			// checks the box.
			Assert.True(((CheckBox)Loaded().ControlGet("ckWriteMode")).Checked);
			Assert.Equal("0", api["[node],WriteCmd"]);
		}

		[Fact]
		public void DefaultButtonPutsTheDefaultsBack()
		{
			// Default puts the three node keys back to "0" but leaves "[sio],Speed", set here to
			// 19200, untouched.
			api["[node],model"] = "2";
			api["[node],Station"] = "15";
			api["[node],WriteCmd"] = "1";
			api["[sio],Speed"] = "19200";
			panel.DoDataExchange(false);
			((Button)panel.ControlGet("bDefault")).PerformClick();

			Assert.Equal(0, ((ComboBox)panel.ControlGet("cbSeries")).SelectedIndex);
			Assert.Equal(0m, nuStation.Value);
			Assert.True(((CheckBox)panel.ControlGet("ckWriteMode")).Checked);
			Assert.Equal(new object[] { "0", "0", "0", "19200" },
				new[] { api["[node],model"], api["[node],Station"], api["[node],WriteCmd"], api["[sio],Speed"] });
		}
	}
}
