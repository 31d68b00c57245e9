/*
 * Tests the driver's DriverProperty. Its name and maker come from string resources. NewGUI builds
 * a panel of the right type for each supported group, bound to the API of the id it was given.
 * InQuiry agrees with NewGUI, and groups without a panel give null.
 */
using BradeVel.BaseClasses.EditDriver;
using Xunit;

// Windows Forms controls are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeVel.Drivers.TOY_LSIO.Tests
{
	public class DriverPropertyTests
	{
		[Fact]
		public void NameAndMakerComeFromTheStringResources()
		{
			var driver = new DriverProperty();
			Assert.Equal("TOY_LSIO", driver.GetPropertyName(1));
			Assert.Equal("TOYO", driver.GetPropertyMakerName(1));
		}

		[Theory]
		[InlineData("guiportsio", typeof(PortControl))]
		[InlineData("guimachinesio", typeof(MachineControl))]
		[InlineData("guibitdevice", typeof(DeviceControl))]
		[InlineData("guiworddevice", typeof(DeviceControl))]
		[InlineData("guidsystemdevice", typeof(DeviceControl))]
		public void NewGuiBuildsThePanelOfItsGroup(string strGroup, System.Type type)
		{
			var driver = new DriverProperty();
			var ctrl = (DriverControl)driver.NewGUI(7, strGroup);
			Assert.IsType(type, ctrl);
			Assert.Equal(strGroup, ctrl.Group);
			// The panel holds exactly the API that DriverAPIs returns for its id, while id 8 gets
			// another one, so each driver id keeps its own properties.
			Assert.Same(driver.DriverAPIs(7), ctrl.DriverAPIs);
			Assert.NotSame(driver.DriverAPIs(8), ctrl.DriverAPIs);
			Assert.Equal(1u, driver.InQuiry(7, strGroup));
		}

		[Fact]
		public void NewGuiHasNoPanelForOtherGroups()
		{
			var driver = new DriverProperty();
			// guiportlan has no panel here, so NewGUI gives null and InQuiry gives 0.
			Assert.Null(driver.NewGUI(1, "guiportlan"));
			Assert.Equal(0u, driver.InQuiry(1, "guiportlan"));
		}

		[Theory]
		[InlineData("[driver,summary]")]
		[InlineData("[lan,summary]")]
		[InlineData("[gmu,summary]")]
		[InlineData("[usb,summary]")]
		public void SummariesOfGroupsWithoutAPanelAreNull(string strKey)
		{
			// Summary keys of groups without a panel give null rather than an empty string.
			Assert.Null(new DriverProperty().GetPropertySummary(1, strKey));
		}
	}
}
