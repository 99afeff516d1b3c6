using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GARROLIN;
using VALDEDEX;
using Xunit;

// The stand-in sensor sits at fixed pty paths, so only one test may use it at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GARROLIN.Tests
{
	/// <summary>
	/// Runs stubs/sensor.sh with the given bus address and registers until disposed.
	/// </summary>
	sealed class StandInSensor : IDisposable
	{
		/// <summary>
		/// The bash process; Dispose kills it by its process id.
		/// </summary>
		readonly Process script;
		/// <summary>
		/// Serial port path, taken from the first line the script writes to standard output.
		/// </summary>
		public readonly string Port;

		public StandInSensor(string arguments)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up one directory at a time from the test binary folder until a folder holding
			// stubs/sensor.sh is found.
			while(!File.Exists(Path.Combine(dir, "stubs/sensor.sh"))){
				dir = Path.GetDirectoryName(dir);
			}
			script = Process.Start(new ProcessStartInfo("bash", Path.Combine(dir, "stubs/sensor.sh") + " " + arguments){
				UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the script prints its port, so the port exists before any test opens
			// it.
			Port = script.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			// Kills the script by id, then waits for it to exit so that the next test can reuse
			// the same pty paths.
			Process.Start("kill", script.Id.ToString()).WaitForExit();
			script.WaitForExit();
		}
	}

	public class MainFormTests
	{
		/// <summary>
		/// Invokes a private instance handler with a null sender and EventArgs.Empty, as a click or
		/// timer tick would.
		/// </summary>
		static void Call(main form, string handler)
		{
			typeof(main).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { null, EventArgs.Empty });
		}

		static Control Find(main form, string name)
		{
			return form.Controls[name];
		}

		/// <summary>
		/// Reads a named item of the form's status strip, which plain Controls lookup does not
		/// reach.
		/// </summary>
		static ToolStripItem Status(main form, string name)
		{
			return ((StatusStrip)form.Controls["statusStrip1"]).Items[name];
		}

		/// <summary>
		/// Sets the port text and selects list index idIndex, then clicks connect; index 0 is ID1,
		/// index 1 is ID2.
		/// </summary>
		static main Connect(StandInSensor sensor, int idIndex)
		{
			var form = new main();
			Find(form, "portComboBox").Text = sensor.Port;
			((ComboBox)Find(form, "IDComboBox")).SelectedIndex = idIndex;
			Call(form, "connectButton_Click");
			return form;
		}

		/// <summary>
		/// Runs the action and closes the message box it shows; returns that box's caption, or null.
		/// </summary>
		static string CloseMessageBox(Action action)
		{
			string caption = null;
			// A Windows Forms timer ticks on the message loop that a modal message box runs, so it
			// fires while action is still blocked.
			var closer = new Timer { Interval = 100 };
			closer.Tick += (sender, e) => {
				// Any open form other than main is taken to be the message box.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is main));
				if(box != null){
					caption = box.Text;
					box.Close();
				}
			};
			closer.Start();
			// Runs synchronously; if no box appears, caption stays null.
			action();
			closer.Dispose();
			return caption;
		}

		[Fact]
		public void StartShowsTheTitleAndListsIDs()
		{
			using(var form = new main()){
				Assert.Equal("ValdeDex MK9 Temperature utility v1.1.9", form.Text);
				var ids = ((ComboBox)Find(form, "IDComboBox")).Items.Cast<string>().ToArray();
				Assert.Equal(Enumerable.Range(1, 32).Select(i => "ID" + i), ids);
			}
		}

		[Fact]
		public void UnitChoiceRelabelsClearsAndIsKeptForTheNextStart()
		{
			// The unit choice is kept in this file under the Personal folder; deleting it first
			// makes the form start from its default unit.
			string unitFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VALDEDEX_TEMPCFG_set.ini");
			Directory.CreateDirectory(Path.GetDirectoryName(unitFile));
			File.Delete(unitFile);
			var form = new main();
			form.Show();
			Find(form, "NewHiTempTextBox").Text = "20";
			((RadioButton)Find(form, "fRadioButton")).Checked = true;
			// The range -22°F to 122°F is -30°C to 50°C converted (°F = °C × 9/5 + 32).
			Assert.Equal("-22°F to 122°F", Find(form, "NewHiTempAlarmUnitLabel").Text);
			Assert.Equal("--.-°F", Find(form, "TEMPLabel").Text);
			Assert.Equal("", Find(form, "NewHiTempTextBox").Text);
			// Closing the form is what writes the chosen unit to the file.
			form.Close();
			Assert.Equal("F", File.ReadAllText(unitFile).Trim());
			using(var next = new main()){
				// The second form has already read the file, so it is deleted to leave later tests
				// on the default unit.
				File.Delete(unitFile);
				Assert.True(((RadioButton)Find(next, "fRadioButton")).Checked);
				Assert.Equal("-22°F to 122°F", Find(next, "NewLoTempAlarmUnitLabel").Text);
			}
		}

		[Fact]
		public void ConnectOpensThePortAndDisconnectResetsTheDisplay()
		{
			using(var sensor = new StandInSensor("1 i7=2150 i16=0x0600"))
			using(var form = Connect(sensor, 0)){
				Assert.Equal("Disconnect", Find(form, "connectButton").Text);
				Call(form, "timer1_Tick");
				Call(form, "timer1_Tick");
				// The reading 2150 is shown with two decimals as 21.50°C.
				Assert.Equal("21.50°C", Find(form, "TEMPLabel").Text);
				Call(form, "connectButton_Click");
				Assert.Equal("Connect", Find(form, "connectButton").Text);
				Assert.Equal("--.-°C", Find(form, "TEMPLabel").Text);
				Assert.Equal("Disconnected", Status(form, "toolStripStatusLabel1").Text);
			}
		}

		[Fact]
		public void ConnectWithoutAnIDOrToAMissingPortSaysSoAndStaysDisconnected()
		{
			using(var form = new main()){
				Find(form, "portComboBox").Text = "/tmp/valdedex-no-such-port";
				// With no ID selected the form refuses before it tries the port.
				Assert.Equal("Port or ID not selected", CloseMessageBox(() => Call(form, "connectButton_Click")));
				((ComboBox)Find(form, "IDComboBox")).SelectedIndex = 0;
				Assert.Equal("Port error", CloseMessageBox(() => Call(form, "connectButton_Click")));
				Assert.Equal("Connect", Find(form, "connectButton").Text);
			}
		}

		[Fact]
		public void LiveReadingsShowTemperatureAndLimitsInEitherUnit()
		{
			using(var sensor = new StandInSensor("1 h14=2350 h15=-500 i7=2150 i16=0x0600"))
			using(var form = Connect(sensor, 0)){
				Call(form, "timer1_Tick");
				Call(form, "timer1_Tick");
				Assert.Equal("21.50°C", Find(form, "TEMPLabel").Text);
				// 2350 becomes 23.5°C and -500 becomes -5.0°C, shown with one decimal.
				Assert.Equal("23.5°C", Find(form, "HiTempAlarmLabel").Text);
				Assert.Equal("-5.0°C", Find(form, "LoTempAlarmLabel").Text);
				Assert.Equal("Connected to CO2 sensor", Status(form, "toolStripStatusLabel1").Text);
				Assert.Equal(20, ((ToolStripProgressBar)Status(form, "toolStripProgressBar1")).Value);
				((RadioButton)Find(form, "fRadioButton")).Checked = true;
				Call(form, "timer1_Tick");
				Call(form, "timer1_Tick");
				// 21.5°C × 9/5 + 32 = 70.7°F; likewise 23.5°C gives 74.3°F and -5°C gives 23.0°F.
				Assert.Equal("70.7°F", Find(form, "TEMPLabel").Text);
				Assert.Equal("74.3°F", Find(form, "HiTempAlarmLabel").Text);
				Assert.Equal("23.0°F", Find(form, "LoTempAlarmLabel").Text);
				Call(form, "connectButton_Click");
			}
		}

		[Fact]
		public void AGatewayIsMarkedIncompatibleAndTemperature9999IsNotEnabled()
		{
			using(var sensor = new StandInSensor("1 i0=0x1000 i14=1 i7=9999"))
			using(var form = Connect(sensor, 0)){
				Call(form, "timer1_Tick");
				Call(form, "timer1_Tick");
				Assert.Equal("Connected to gateway (Incompatible device)", Status(form, "toolStripStatusLabel1").Text);
				Assert.Equal(Color.Red, Status(form, "toolStripStatusLabel1").ForeColor);
				Assert.False(Find(form, "NewHiTempTextBox").Enabled);
				Assert.False(Find(form, "NewLoTempTextBox").Enabled);
				Assert.Equal("Not enabled", Find(form, "TEMPLabel").Text);
				Call(form, "connectButton_Click");
			}
		}

		[Fact]
		public void TheFourthFailedReadInARowDisconnects()
		{
			using(var sensor = new StandInSensor("1"))
			using(var form = Connect(sensor, 1)){
				for(int i=0;i<3;i++){
					Call(form, "timer1_Tick");
				}
				Assert.Equal("Disconnect", Find(form, "connectButton").Text);
				// Three failed ticks leave the connection up; the fourth shows the error box and
				// disconnects.
				Assert.Equal("Communication error", CloseMessageBox(() => Call(form, "timer1_Tick")));
				Assert.Equal("Connect", Find(form, "connectButton").Text);
				Assert.Equal("Disconnected", Status(form, "toolStripStatusLabel1").Text);
			}
		}

		[Fact]
		public void NewLimitsInEitherUnitReachTheSensor()
		{
			using(var sensor = new StandInSensor("1 h14=2350 h15=-500"))
			using(var form = Connect(sensor, 0)){
				Find(form, "NewHiTempTextBox").Text = "30";
				// A comma is accepted as decimal separator, so this is sent as -10.5°C.
				Find(form, "NewLoTempTextBox").Text = "-10,5";
				Call(form, "writeButton_Click");
				Call(form, "timer1_Tick");
				Assert.Equal("30.0°C", Find(form, "HiTempAlarmLabel").Text);
				Assert.Equal("-10.5°C", Find(form, "LoTempAlarmLabel").Text);
				((RadioButton)Find(form, "fRadioButton")).Checked = true;
				Find(form, "NewHiTempTextBox").Text = "50";
				Call(form, "writeButton_Click");
				Call(form, "timer1_Tick");
				Call(form, "timer1_Tick");
				Assert.Equal("50.0°F", Find(form, "HiTempAlarmLabel").Text);
				// The low limit still held on the sensor, -10.5°C, reads as -10.5 × 9/5 + 32 =
				// 13.1°F.
				Assert.Equal("13.1°F", Find(form, "LoTempAlarmLabel").Text);
				Call(form, "connectButton_Click");
			}
		}

		[Fact]
		public void AnEntryOutOfRangeOrNotANumberTurnsRedAndIsNotSent()
		{
			using(var sensor = new StandInSensor("1 h14=2350 h15=-500"))
			using(var form = Connect(sensor, 0)){
				// 50.5°C lies above the 50°C upper end of the allowed range.
				Find(form, "NewHiTempTextBox").Text = "50.5";
				Find(form, "NewLoTempTextBox").Text = "cold";
				Call(form, "writeButton_Click");
				Call(form, "timer1_Tick");
				Assert.Equal(Color.Red, Find(form, "NewHiTempTextBox").ForeColor);
				Assert.Equal(Color.Red, Find(form, "NewLoTempTextBox").ForeColor);
				Assert.Equal("23.5°C", Find(form, "HiTempAlarmLabel").Text);
				Assert.Equal("-5.0°C", Find(form, "LoTempAlarmLabel").Text);
				Call(form, "connectButton_Click");
			}
		}

		[Fact]
		public void AnExceptionReplyFailsTheReadAndTheNextReadStillWorks()
		{
			using(var sensor = new StandInSensor("1 h14=2350")){
				var mb = new modbus();
				short[] values = new short[20];
				mb.Open(sensor.Port, 9600, 8, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.Two);
				// The reply's function byte differs from 3, so transfer returns false as soon as
				// two bytes have arrived.
				Assert.False(mb.ReadHoldingRegisters(1, 30, 10, ref values));
				// DiscardInBuffer in transfer drops any leftover bytes of the failed reply, so
				// this read succeeds; 19 registers fit in the 20-element array.
				Assert.True(mb.ReadHoldingRegisters(1, 0, 19, ref values));
				// h14=2350 sets holding register 14, which lands in values[14] because the read
				// starts at 0.
				Assert.Equal(2350, values[14]);
				mb.Close();
			}
		}
	}
}
