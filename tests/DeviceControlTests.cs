/*
 * Tests the driver's device address panel for the bit, word and system device groups, through the
 * shared DriverAPI of driver id 1. Each test opens the panel as the host does: it stores the
 * series in "dev,model", builds the panel with NewGUI, then calls ControlInitialize with the
 * stored "dev,address". It then loads with DoDataExchange(false) or saves with
 * DoDataExchange(true) and reads the named child controls or "dev,address". A save returns 0 and
 * stores text such as "2M1A". A refused save or an unknown series returns uint.MaxValue and leaves
 * the property unchanged.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.BaseClasses.Tools;
using Xunit;

namespace BradeVel.Drivers.TOY_LSIO.Tests
{
	public class DeviceControlTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test starts with a new driver and an
		/// empty API.
		/// </summary>
		private readonly DriverProperty driver = new DriverProperty();
		private readonly DriverAPI api;

		public DeviceControlTests()
		{
			api = driver.DriverAPIs(1);
		}

		// As the host opens the panel: the series first, then ControlInitialize.
		private DeviceControl Open(string strGroup, ushort usModel)
		{
			api["dev,model"] = usModel.ToString();
			// The series must already be stored before the panel is built and initialised.
			var panel = (DeviceControl)driver.NewGUI(1, strGroup);
			panel.ControlInitialize(strGroup, usModel, (string)api["dev,address"]);
			return panel;
		}

		private static string Text(DeviceControl panel, string strName)
		{
			return panel.ControlGet(strName).Text;
		}

		[Fact]
		public void SavesAndLoadsAnAddressWithItsProgramNumber()
		{
			// Series 0 with the word group takes a program number for M, which is why the program
			// box is used here.
			var panel = Open("guiworddevice", 0);
			Assert.Equal(0u, panel.DoDataExchange(false));
			((ComboBox)panel.ControlGet("ComboDeviceType")).Text = "M";
			((NumericUpDown)panel.ControlGet("nuProgNo")).Value = 2;
			panel.ControlGet("EditAddress").Text = "1a";
			Assert.Equal(0u, panel.DoDataExchange(true));
			// The stored text is the program digit, the device name and the address in upper case:
			// program 2, M and "1a" give "2M1A".
			Assert.Equal("2M1A", api["dev,address"]);

			// A second panel opened on the same API must split the stored text back into its three
			// controls.
			var again = Open("guiworddevice", 0);
			Assert.Equal(0u, again.DoDataExchange(false));
			Assert.Equal(new[] { "2", "M", "1A" }, new[] { Text(again, "nuProgNo"), Text(again, "ComboDeviceType"), Text(again, "EditAddress") });
			Assert.True(again.ControlGet("nuProgNo").Visible);
		}

		/// <summary>
		/// Series 1 is PC2 and 3 is PC10G. Only PC10G lists the names that end in a digit, such as
		/// M1. The system group on PC10G offers D alone.
		/// </summary>
		[Theory]
		[InlineData("guidsystemdevice", 3, "D")]
		[InlineData("guibitdevice", 1, "X Y M K L V P T C S N D R B")]
		[InlineData("guiworddevice", 2, "X Y M K L V T C S N D R B H U EX EY EM EK EL EV ET EC ES EN WT")]
		[InlineData("guibitdevice", 3, "X Y M K L V P T C S N D R B H U EX EY EM EK EL EV EP ET EC ES EN GX GY GM EB FR M1 L1 L2 V1 P1 T1 C1 S1 N1")]
		public void OffersTheDevicesOfTheGroupAndSeries(string strGroup, ushort usModel, string strDevices)
		{
			var cb = (ComboBox)Open(strGroup, usModel).ControlGet("ComboDeviceType");
			Assert.Equal(strDevices, string.Join(" ", cb.Items.Cast<string>()));
		}

		[Fact]
		public void ASeriesOutsideTheFourOffersNothing()
		{
			// Series 4 is outside 0 to 3, so the list stays empty and both load and save return
			// uint.MaxValue.
			var panel = Open("guiworddevice", 4);
			Assert.Empty(((ComboBox)panel.ControlGet("ComboDeviceType")).Items);
			Assert.Equal(uint.MaxValue, panel.DoDataExchange(false));
			Assert.Equal(uint.MaxValue, panel.DoDataExchange(true));
		}

		/// <summary>
		/// On PC2 (series 1), X shows no program box. On series 0 in the bit group, D and B get a
		/// "-" separator button, while in the word group X gets "W".
		/// </summary>
		[Theory]
		[InlineData("guibitdevice", 0, "D", true, "-")]
		[InlineData("guibitdevice", 0, "X", true, "")]
		[InlineData("guibitdevice", 0, "B", false, "-")]
		[InlineData("guiworddevice", 0, "X", true, "W")]
		[InlineData("guiworddevice", 1, "X", false, "")]
		[InlineData("guidsystemdevice", 0, "D", true, "")]
		public void ChoosingADeviceShowsItsProgramBoxAndSeparator(string strGroup, ushort usModel, string strDevice, bool bProgram, string strSep)
		{
			var panel = Open(strGroup, usModel);
			((ComboBox)panel.ControlGet("ComboDeviceType")).Text = strDevice;
			var nuProgNo = panel.ControlGet("nuProgNo");
			Assert.Equal(bProgram, nuProgNo.Visible);
			// With the program box shown, the device list starts at the box's right edge; with it
			// hidden, the list takes the box's left position.
			Assert.Equal(bProgram ? nuProgNo.Right : nuProgNo.Left, panel.ControlGet("ComboDeviceType").Left);
			var btnSep = (Button)panel.ControlGet("BtnSep");
			Assert.Equal(strSep != "", btnSep.Visible);
			if (strSep != "")
			{
				Assert.Equal(strSep, btnSep.Text);
				panel.ControlGet("EditAddress").Text = "10";
				// The separator button appends its text to the address: "10" and "-" give "10-".
				btnSep.PerformClick();
				Assert.Equal("10" + strSep, Text(panel, "EditAddress"));
			}
		}

		/// <summary>
		/// On PC10G the word group pads a numbered device's address to two digits ("5" gives
		/// "1M105") and refuses three. The bit group pads to three ("12" gives "1N10012").
		/// </summary>
		[Theory]
		[InlineData("guiworddevice", "M1", "5", "1M105")]
		[InlineData("guibitdevice", "M1", "5", "1M1005")]
		[InlineData("guibitdevice", "N1", "12", "1N10012")]
		[InlineData("guiworddevice", "M1", "123", null)]
		public void PC10GPadsOrRefusesTheAddressOfNumberedDevices(string strGroup, string strDevice, string strAddress, string strStored)
		{
			var panel = Open(strGroup, 3);
			((ComboBox)panel.ControlGet("ComboDeviceType")).Text = strDevice;
			panel.ControlGet("EditAddress").Text = strAddress;
			Assert.Equal(strStored == null ? uint.MaxValue : 0u, panel.DoDataExchange(true));
			Assert.Equal(strStored, api["dev,address"]);
		}

		[Theory]
		[InlineData("")]
		[InlineData("5")]
		public void SaveRefusesAWrongProgramNumber(string strProgNo)
		{
			var panel = Open("guiworddevice", 0);
			((ComboBox)panel.ControlGet("ComboDeviceType")).Text = "D";
			panel.ControlGet("EditAddress").Text = "10";
			var nuProgNo = (NumericUpDown)panel.ControlGet("nuProgNo");
			nuProgNo.Value = 2;
			// As the user leaves it, by backspace or by pasting.
			nuProgNo.Controls.OfType<TextBox>().Single().Text = strProgNo;
			Assert.Equal(uint.MaxValue, panel.DoDataExchange(true));
			Assert.Equal("1", nuProgNo.Text);
			Assert.Null(api["dev,address"]);
		}

		[Fact]
		public void SaveRefusesAnAddressTheDeviceDoesNotTake()
		{
			var panel = Open("guiworddevice", 1);
			((ComboBox)panel.ControlGet("ComboDeviceType")).Text = "D";
			// G is not a hex digit, so the address is refused.
			panel.ControlGet("EditAddress").Text = "1G";
			Assert.Equal(uint.MaxValue, panel.DoDataExchange(true));
			Assert.Null(api["dev,address"]);
		}

		/// <summary>
		/// In each row the load replaces the stored text with the group's default and writes it
		/// back: nothing stored, an unknown device Q, P in the word group and X in the system
		/// group. The default is "1D0000" where the series takes a program number and "X0000" for
		/// the bit group on PC2.
		/// </summary>
		[Theory]
		[InlineData("guiworddevice", 0, null, "1D0000")]
		[InlineData("guibitdevice", 1, "Q12", "X0000")]
		[InlineData("guiworddevice", 0, "1P0010", "1D0000")]
		[InlineData("guidsystemdevice", 3, "1X0010", "1D0000")]
		public void LoadFallsBackToTheGroupsDefaultAddress(string strGroup, ushort usModel, string strStored, string strDefault)
		{
			api["dev,address"] = strStored;
			var panel = Open(strGroup, usModel);
			Assert.Equal(0u, panel.DoDataExchange(false));
			Assert.Equal(strDefault, api["dev,address"]);
			// TrimStart drops the program digit, so "1D0000" expects D in the device list.
			Assert.Equal(strDefault.TrimStart('1').Substring(0, 1), Text(panel, "ComboDeviceType"));
			Assert.Equal("0000", Text(panel, "EditAddress"));
		}

		[Fact]
		public void ProgramBoxTakesOneToThreeAndBackspaceOnly()
		{
			var nuProgNo = (NumericUpDown)Open("guiworddevice", 0).ControlGet("nuProgNo");
			// OnKeyPress is protected on Control, so reflection calls it directly. Trace: '3' is
			// handled and sets 3, backspace is passed on, and '5' and 'a' are swallowed, leaving 3
			// each time.
			MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (char ch in "3\b5a")
			{
				var e = new KeyPressEventArgs(ch);
				onKeyPress.Invoke(nuProgNo, new object[] { e });
				Assert.Equal(ch != '\b', e.Handled);
				Assert.Equal(3m, nuProgNo.Value);
			}
		}
	}
}
