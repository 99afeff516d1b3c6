/*
 * Polls a temperature device over a serial port and lets the user view and change its high and low
 * temperature alarms. Connecting opens the port through the shared mb object and starts timer1.
 * Each tick then alternates between reading holding registers, which hold the alarm limits, and
 * input registers, which hold status, gateway type and the current temperature. Four failed reads
 * in a row close the port. Writing pauses the timer, converts each valid entry to hundredths of a
 * degree Celsius and sends it to register 14 or 15. The Celsius or Fahrenheit choice is loaded
 * from a file in the documents folder at startup and saved there on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using VALDEDEX;
using System.Threading;
using GARROLIN.Properties;
using System.Globalization;
using System.IO;

namespace GARROLIN
{
	public class main:Form
	{
		private System.ComponentModel.IContainer components;
		private Button connectButton;
		private ComboBox IDComboBox;
		private Label IDlabel;
		private Label portLabel;
		private ComboBox portComboBox;
		private Label TEMPLabel;
		private Label label3;
		private Label LoTempAlarmLabel;
		private Label HiTempAlarmLabel;
		private Label label22;
		private Label label21;
		private Label NewLoTempAlarmUnitLabel;
		private Label NewHiTempAlarmUnitLabel;
		private TextBox NewLoTempTextBox;
		private TextBox NewHiTempTextBox;
		private Label label58;
		private Label label59;
		private StatusStrip statusStrip1;
		private ToolStripProgressBar toolStripProgressBar1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.Timer timer1;
		modbus mb = new modbus();
		private Button writeButton;
		private RadioButton fRadioButton;
		private RadioButton cRadioButton;
		/// <summary>
		/// Selects which read the next tick performs: 0 reads holding registers, 1 reads input
		/// registers and sets it back to 0.
		/// </summary>
		int readSequence=0;
		bool connected=false;
		/// <summary>
		/// Consecutive failed reads across both sequences; any successful read resets it.
		/// </summary>
		int errorCnt = 0;
		int gateWayType = 0;
		enum gateWayTypes {CO2,O2};
		
		public main()
		{
			InitializeComponent();
			// The saved unit is read from the user's documents folder. A first line of "C" selects
			// Celsius; anything else selects Fahrenheit. An empty file and read errors leave the
			// designer default, Celsius.
			if(File.Exists(Environment.GetFolderPath(
		        System.Environment.SpecialFolder.Personal)+"\\VALDEDEX_TEMPCFG_set.ini")){
				try{
					FileStream unitStream = new FileStream(Environment.GetFolderPath(
		                System.Environment.SpecialFolder.Personal)+"\\VALDEDEX_TEMPCFG_set.ini"
			                                  , FileMode.Open,FileAccess.Read);
					StreamReader unitReader = new StreamReader(unitStream,false);
					if((unitReader.ReadLine() ?? "C").Equals("C")){
						cRadioButton.Checked = true;
					}else{
						// Checking Fahrenheit unchecks cRadioButton, which runs
						// cRadioButton_CheckedChanged and switches the placeholder labels to °F.
						fRadioButton.Checked = true;
					}
					unitStream.Close();
				}catch{}
			}
			
			FormClosed+=new FormClosedEventHandler(MyClosedHandler);
			writeButton.Enabled = false;
			string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
			foreach(string s in portNames){
				portComboBox.Items.Add(s);
			}
			//ID:s
			for(int i=0;i<32;i++){
				this.IDComboBox.Items.Add("ID"+(i+1));
			}
		}
		
		// close serial port when closing the application
		protected void MyClosedHandler(object sender, System.EventArgs e){
			mb.Close();
			// FileMode.Create truncates any earlier file, so it always holds exactly one unit
			// line.
			FileStream unitStream = new FileStream(Environment.GetFolderPath(
		        System.Environment.SpecialFolder.Personal)+"\\VALDEDEX_TEMPCFG_set.ini", FileMode.Create,FileAccess.Write);

			StreamWriter unitWriter = new StreamWriter(unitStream);
			if(cRadioButton.Checked){
				unitWriter.WriteLine("C");
			}else{
				unitWriter.WriteLine("F");
			}
			unitWriter.Close();
		}
		
		void portComboBox_Click(object sender, EventArgs e)
		{
			// The list is rebuilt on every click so ports added or removed since startup show up.
			this.portComboBox.Items.Clear();
			string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
			foreach(string s in portNames){
				portComboBox.Items.Add(s);
			}
		}
		private void setGateWayType(int gwType){
			if(gwType==(int)gateWayTypes.O2){
				toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
				toolStripStatusLabel1.Text = "Connected to gateway (Incompatible device)";
				NewHiTempTextBox.Enabled=false;
				NewLoTempTextBox.Enabled=false;
			}else{
				NewHiTempTextBox.Enabled=true;
				NewLoTempTextBox.Enabled=true;
				toolStripStatusLabel1.Text = "Connected to CO2 sensor";
			}
		}
		/// <summary>
		/// Disconnecting also resets errorCnt, readSequence and the progress bar, so the next
		/// connection starts with a holding-register read and a fresh failure count.
		/// </summary>
		private void updateStatus(){
			if(connected==true){
				connectButton.Text = "Disconnect";
				timer1.Enabled = true;
				portComboBox.Enabled = false;
				IDComboBox.Enabled = false;
			}else{
				connectButton.Text = "Connect";
				timer1.Enabled = false;
				portComboBox.Enabled = true;
				IDComboBox.Enabled = true;
				writeButton.Enabled = false;
				if(cRadioButton.Checked){
					this.TEMPLabel.Text = "--.-°C";
					this.HiTempAlarmLabel.Text = "--.-°C";
					this.LoTempAlarmLabel.Text = "--.-°C";
				}else{
					this.TEMPLabel.Text = "--.-°F";
					this.HiTempAlarmLabel.Text = "--.-°F";
					this.LoTempAlarmLabel.Text = "--.-°F";
				}
				this.toolStripProgressBar1.Value = 0;
				this.errorCnt=0;
				readSequence = 0;
				toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
				toolStripStatusLabel1.Text ="Disconnected";
			}
		}

		void connectButton_Click(object sender, EventArgs e)
		{
			// Both combo texts must be non-empty; a free-typed ID not in the list gives
			// SelectedIndex -1 and so device address 0 in later calls.
			if(this.portComboBox.Text!="" && this.IDComboBox.Text!=""){
				if(mb.sp.IsOpen == false){
					Cursor.Current = Cursors.WaitCursor;
					try{
						// Fixed line settings: 9600 baud, 8 data bits, no parity, two stop bits.
						mb.Open(this.portComboBox.Text,9600,8,Parity.None,StopBits.Two);
						connected=true;
					}
					catch{
						MessageBox.Show(this,"The selected port could not be opened!","Port error",
						                MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}else{
					mb.Close();
					connected=false;
				}
				// Runs even when opening failed; connected is then still false and the form stays
				// in its disconnected state.
				updateStatus();
			}else{
				MessageBox.Show(this,"Please select serial port and ID from the lists.","Port or ID not selected",
				                MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		
		void timer1_Tick(object sender, EventArgs e)
		{
			short[] parameters = new short[20];
			bool N2timeout=false;
			bool N2active=true;
			if(mb.sp.IsOpen){
				try{
				if(readSequence == 0){
					// The device address is the list position plus one, so ID1 through ID32 map to
					// 1 through 32.
					if(mb.ReadHoldingRegisters(Convert.ToByte(IDComboBox.SelectedIndex+1),0,19,ref parameters)==false){
						// With errorCnt at 0 the first three failures only count up; the fourth in
						// a row, seen with errorCnt at 3, sets the timeout.
						if(errorCnt<3){
							errorCnt++;
						}else{
							N2timeout=true;
						}
					}else{
						errorCnt=0;
						if (cRadioButton.Checked) {
							// Alarm registers hold hundredths of a degree Celsius: 2550 shows as
							// 25.5°C, or 25.5*1.8+32 = 77.9°F.
							this.HiTempAlarmLabel.Text = (parameters[14] / 100.0).ToString ("f1") + "°C";
							this.LoTempAlarmLabel.Text = (parameters[15] / 100.0).ToString ("f1") + "°C";
						} else {
							this.HiTempAlarmLabel.Text = (parameters[14] / 100.0 * 1.8 + 32).ToString ("f1") + "°F";
							this.LoTempAlarmLabel.Text = (parameters[15] / 100.0 * 1.8 + 32).ToString ("f1") + "°F";
						}
					}
					readSequence++;
				}else if(readSequence == 1){

						if(mb.ReadInputRegisters(Convert.ToByte(IDComboBox.SelectedIndex+1),0,20,ref parameters)==false){
							if(errorCnt<3){
								errorCnt++;
							}else{
								N2timeout=true;
							}
						}else{
							errorCnt=0;
							// Bit 0x1000 of the first input register marks a gateway, whose type
							// is then read from register 14; only the direct-sensor branch enables
							// writeButton.
							if((parameters[0]&0x1000)==0x1000){
								gateWayType = parameters[14];
								setGateWayType(gateWayType);	
							}else{
								setGateWayType((int)gateWayTypes.CO2);
								writeButton.Enabled=true;
							}
							getFormatedStr(parameters[7],(byte)((parameters[16]>>8)&0xff));
							// When bit 0x80 is set, TEMPLabel is left unchanged for this tick.
							if((parameters[0]&0x80)==0x80){
								N2active=true;
							}else{
								N2active=false;
							}
							// 9999 in register 7 is checked before any formatting and shown as
							// "Not enabled".
							if(parameters[7]==9999){
								TEMPLabel.Text = "Not enabled";
							}else if(N2active==false){
								if(cRadioButton.Checked){
									this.TEMPLabel.Text = getFormatedStr(parameters[7],(byte)((parameters[16]>>8)&0xff))+"C";
								}else{
									// Scaled as in the Celsius branch: the mask keeps the divisor and
									// decimal flags and drops the unit suffix.
									this.TEMPLabel.Text = (Double.Parse(getFormatedStr(parameters[7],(byte)((parameters[16]>>8)&0x62)),
										new CultureInfo("en-US")) * 1.8 + 32).ToString ("f1") + "°F";
								}
							}
							
						}
						
						readSequence=0;
					}
				}catch{}
			}
			// A timeout stops polling, closes the port and returns before the progress bar is
			// advanced.
			if(N2timeout==true){
				timer1.Enabled= false;
				MessageBox.Show(this,"No response from selected ID","Communication error",
				                MessageBoxButtons.OK,MessageBoxIcon.Error);
				mb.Close();
				connected=false;
				updateStatus();
				return;
			}
			
			// With Maximum 50 and steps of 10, the bar fills in five ticks and drops to 0 on the
			// sixth.
			if(toolStripProgressBar1.Value<toolStripProgressBar1.Maximum){
				toolStripProgressBar1.Value+=10;
			}else{
				toolStripProgressBar1.Value=0;
			}
		}
		/// <summary>
		/// Formats a raw register using flag bits. Bits 5-6 pick a divisor, bit 1 adds two decimal
		/// places, and bits 2-4 pick a unit suffix. Example: x=2305 with flags 0x02 gives tempval
		/// 23 and dec 5, so "23.05".
		/// </summary>
		string getFormatedStr(short x, byte flags){
			string str;
			short tempval;
			if(((flags&0x60)>>5)==1){
				tempval = (short)(x/10);
			}else if(((flags&0x60)>>5)==2){
				tempval = (short)(x/16.375);
			}else if(((flags&0x60)>>5)==3){
				tempval = (short)(x/163.02);
			}else{
				tempval = x;
			}
			short dec = tempval;
			if((flags&0x2)==0x2){
				// The sign is captured before the integer division, because values between -99 and
				// -1 divide to 0 and would lose it: x=-45 gives "-0.45".
				bool negative = dec<0;
				tempval = (short)(tempval/100);
				dec = (short)Math.Abs(dec - (tempval*100));
				str=tempval.ToString();
				if(negative && tempval==0){
					str="-"+str;
				}
				if(dec<10){
					str+=".0"+(dec.ToString());
				}else{
					str+="."+(dec.ToString());
				}
			}else{
				str = (tempval.ToString());
			}
			if(((flags&0x1C)>>2)==1){
				str+="°";
			}else if(((flags&0x1C)>>2)==2){
				str+="°";
			}else if(((flags&0x1C)>>2)==3){
				str+="V";
			}else if(((flags&0x1C)>>2)==4){
				str+=" ppm";
			}else if(((flags&0x1C)>>2)==5){
				str+="%";
			}
			
			return str;
		}
		/// <summary>
		/// Returns 0 for empty, unparsable or out-of-range input and signals the result only
		/// through the box's ForeColor, black when accepted and red when rejected. Callers must
		/// check that colour and the text before sending. Commas are accepted as decimal points.
		/// </summary>
		private short getTextBox(TextBox tb, int index, double lowLimit, double highLimit, double multiplier, double subTerm){
			short value=0;
			if(tb.Text!=""){
				double tempVal;
				if(Double.TryParse(tb.Text.Replace(',','.'), NumberStyles.Any, 
				                              	new CultureInfo("en-US"), out tempVal)){
					if(tempVal>=lowLimit && tempVal<=highLimit){
						tb.ForeColor=System.Drawing.Color.Black;
						// The result is (tempVal-subTerm)*multiplier, truncated toward zero: 68°F
						// gives (68-32)*(100/1.8) = 2000, the same 20.00°C that 20 with multiplier
						// 100 gives.
						value=(short)((tempVal-subTerm)*multiplier);
					}else{
						tb.ForeColor=System.Drawing.Color.Red;
					}
				}else{
					tb.ForeColor=System.Drawing.Color.Red;
				}
			}
			return value;
		}
		
		void writeButton_Click(object sender, EventArgs e)
		{
			// Polling is paused so no register read runs between the writes; the short sleeps
			// space the serial traffic out.
			timer1.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			Thread.Sleep(100);
			short[] data = new short[1];
			if(cRadioButton.Checked){
				data[0]=getTextBox(NewHiTempTextBox,13,-30,50,100,0);
			}else{
				// The range -22°F to 122°F matches -30°C to 50°C after conversion.
				data[0]=getTextBox(NewHiTempTextBox,13,-22,122,100/1.8,32);
			}
			
			// An empty box keeps whatever colour it had before, so the text check stops a stale
			// black colour from sending the 0 returned for it.
			if(this.NewHiTempTextBox.ForeColor==System.Drawing.Color.Black
			   && this.NewHiTempTextBox.Text!="")
			{
					// Register 14 is the high alarm and register 15 the low alarm, the same slots
					// the holding-register read shows.
					mb.SendFc16(Convert.ToByte(IDComboBox.SelectedIndex+1),14,1,data);
					Thread.Sleep(100);
			}
			if(cRadioButton.Checked){
				data[0]=getTextBox(NewLoTempTextBox,13,-30,50,100,0);
			}else{
				data[0]=getTextBox(NewLoTempTextBox,13,-22,122,100/1.8,32);
			}
			if(this.NewLoTempTextBox.ForeColor==System.Drawing.Color.Black
			   && this.NewLoTempTextBox.Text!="")
			{
					mb.SendFc16(Convert.ToByte(IDComboBox.SelectedIndex+1),15,1,data);
					Thread.Sleep(100);
			}
			timer1.Enabled = true;
		}
		/// <summary>
		/// This runs when either radio button changes, since checking one unchecks the other. It
		/// clears entries typed in the old unit and resets the readings to placeholders until the
		/// next poll refills them.
		/// </summary>
		void cRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.NewHiTempTextBox.Text="";
			this.NewLoTempTextBox.Text="";
			if(cRadioButton.Checked){
				this.NewHiTempAlarmUnitLabel.Text = "-30°C to +50°C";
				this.NewLoTempAlarmUnitLabel.Text = "-30°C to +50°C";
				
				this.TEMPLabel.Text = "--.-°C";
				this.HiTempAlarmLabel.Text = "--.-°C";
				this.LoTempAlarmLabel.Text = "--.-°C";
			}else{
				this.NewHiTempAlarmUnitLabel.Text = "-22°F to 122°F";
				this.NewLoTempAlarmUnitLabel.Text = "-22°F to 122°F";
				this.TEMPLabel.Text = "--.-°F";
				this.HiTempAlarmLabel.Text = "--.-°F";
				this.LoTempAlarmLabel.Text = "--.-°F";
			}	
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(main));
			this.connectButton = new System.Windows.Forms.Button();
			this.IDComboBox = new System.Windows.Forms.ComboBox();
			this.IDlabel = new System.Windows.Forms.Label();
			this.portLabel = new System.Windows.Forms.Label();
			this.portComboBox = new System.Windows.Forms.ComboBox();
			this.TEMPLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.LoTempAlarmLabel = new System.Windows.Forms.Label();
			this.HiTempAlarmLabel = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.NewLoTempAlarmUnitLabel = new System.Windows.Forms.Label();
			this.NewHiTempAlarmUnitLabel = new System.Windows.Forms.Label();
			this.NewLoTempTextBox = new System.Windows.Forms.TextBox();
			this.NewHiTempTextBox = new System.Windows.Forms.TextBox();
			this.label58 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.writeButton = new System.Windows.Forms.Button();
			this.fRadioButton = new System.Windows.Forms.RadioButton();
			this.cRadioButton = new System.Windows.Forms.RadioButton();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// connectButton
			// 
			this.connectButton.Location = new System.Drawing.Point(241, 6);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(102, 21);
			this.connectButton.TabIndex = 9;
			this.connectButton.Text = "Connect";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// IDComboBox
			// 
			this.IDComboBox.DropDownHeight = 108;
			this.IDComboBox.FormattingEnabled = true;
			this.IDComboBox.IntegralHeight = false;
			this.IDComboBox.Location = new System.Drawing.Point(172, 6);
			this.IDComboBox.Name = "IDComboBox";
			this.IDComboBox.Size = new System.Drawing.Size(63, 21);
			this.IDComboBox.TabIndex = 8;
			// 
			// IDlabel
			// 
			this.IDlabel.AutoSize = true;
			this.IDlabel.Location = new System.Drawing.Point(146, 9);
			this.IDlabel.Name = "IDlabel";
			this.IDlabel.Size = new System.Drawing.Size(21, 13);
			this.IDlabel.TabIndex = 7;
			this.IDlabel.Text = "ID:";
			// 
			// portLabel
			// 
			this.portLabel.AutoSize = true;
			this.portLabel.Location = new System.Drawing.Point(9, 9);
			this.portLabel.Name = "portLabel";
			this.portLabel.Size = new System.Drawing.Size(29, 13);
			this.portLabel.TabIndex = 6;
			this.portLabel.Text = "Port:";
			// 
			// portComboBox
			// 
			this.portComboBox.FormattingEnabled = true;
			this.portComboBox.Location = new System.Drawing.Point(44, 6);
			this.portComboBox.Name = "portComboBox";
			this.portComboBox.Size = new System.Drawing.Size(92, 21);
			this.portComboBox.TabIndex = 5;
			this.portComboBox.Click += new System.EventHandler(this.portComboBox_Click);
			// 
			// TEMPLabel
			// 
			this.TEMPLabel.AutoSize = true;
			this.TEMPLabel.Location = new System.Drawing.Point(169, 40);
			this.TEMPLabel.Name = "TEMPLabel";
			this.TEMPLabel.Size = new System.Drawing.Size(30, 13);
			this.TEMPLabel.TabIndex = 11;
			this.TEMPLabel.Text = "--.-°C";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(103, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "Current temperature:";
			// 
			// LoTempAlarmLabel
			// 
			this.LoTempAlarmLabel.AutoSize = true;
			this.LoTempAlarmLabel.Location = new System.Drawing.Point(169, 89);
			this.LoTempAlarmLabel.Name = "LoTempAlarmLabel";
			this.LoTempAlarmLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LoTempAlarmLabel.Size = new System.Drawing.Size(30, 13);
			this.LoTempAlarmLabel.TabIndex = 58;
			this.LoTempAlarmLabel.Text = "--.-°C";
			// 
			// HiTempAlarmLabel
			// 
			this.HiTempAlarmLabel.AutoSize = true;
			this.HiTempAlarmLabel.Location = new System.Drawing.Point(169, 68);
			this.HiTempAlarmLabel.Name = "HiTempAlarmLabel";
			this.HiTempAlarmLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.HiTempAlarmLabel.Size = new System.Drawing.Size(30, 13);
			this.HiTempAlarmLabel.TabIndex = 57;
			this.HiTempAlarmLabel.Text = "--.-°C";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(9, 89);
			this.label22.Name = "label22";
			this.label22.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label22.Size = new System.Drawing.Size(150, 13);
			this.label22.TabIndex = 54;
			this.label22.Text = "Current low temperature alarm:";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(9, 68);
			this.label21.Name = "label21";
			this.label21.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label21.Size = new System.Drawing.Size(154, 13);
			this.label21.TabIndex = 53;
			this.label21.Text = "Current high temperature alarm:";
			// 
			// NewLoTempAlarmUnitLabel
			// 
			this.NewLoTempAlarmUnitLabel.AutoSize = true;
			this.NewLoTempAlarmUnitLabel.Location = new System.Drawing.Point(263, 139);
			this.NewLoTempAlarmUnitLabel.Name = "NewLoTempAlarmUnitLabel";
			this.NewLoTempAlarmUnitLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.NewLoTempAlarmUnitLabel.Size = new System.Drawing.Size(80, 13);
			this.NewLoTempAlarmUnitLabel.TabIndex = 64;
			this.NewLoTempAlarmUnitLabel.Text = "-30°C to +50°C ";
			// 
			// NewHiTempAlarmUnitLabel
			// 
			this.NewHiTempAlarmUnitLabel.AutoSize = true;
			this.NewHiTempAlarmUnitLabel.Location = new System.Drawing.Point(263, 118);
			this.NewHiTempAlarmUnitLabel.Name = "NewHiTempAlarmUnitLabel";
			this.NewHiTempAlarmUnitLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.NewHiTempAlarmUnitLabel.Size = new System.Drawing.Size(80, 13);
			this.NewHiTempAlarmUnitLabel.TabIndex = 63;
			this.NewHiTempAlarmUnitLabel.Text = "-30°C to +50°C ";
			// 
			// NewLoTempTextBox
			// 
			this.NewLoTempTextBox.Location = new System.Drawing.Point(172, 136);
			this.NewLoTempTextBox.Name = "NewLoTempTextBox";
			this.NewLoTempTextBox.Size = new System.Drawing.Size(85, 20);
			this.NewLoTempTextBox.TabIndex = 62;
			// 
			// NewHiTempTextBox
			// 
			this.NewHiTempTextBox.Location = new System.Drawing.Point(172, 115);
			this.NewHiTempTextBox.Name = "NewHiTempTextBox";
			this.NewHiTempTextBox.Size = new System.Drawing.Size(85, 20);
			this.NewHiTempTextBox.TabIndex = 61;
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(9, 139);
			this.label58.Name = "label58";
			this.label58.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label58.Size = new System.Drawing.Size(138, 13);
			this.label58.TabIndex = 60;
			this.label58.Text = "New low temperature alarm:";
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(9, 118);
			this.label59.Name = "label59";
			this.label59.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label59.Size = new System.Drawing.Size(142, 13);
			this.label59.TabIndex = 59;
			this.label59.Text = "New high temperature alarm:";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProgressBar1,
			this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 195);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(355, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.Stretch = false;
			this.statusStrip1.TabIndex = 65;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Maximum = 50;
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(50, 16);
			this.toolStripProgressBar1.Step = 3;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(79, 17);
			this.toolStripStatusLabel1.Text = "Disconnected";
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// writeButton
			// 
			this.writeButton.Location = new System.Drawing.Point(12, 162);
			this.writeButton.Name = "writeButton";
			this.writeButton.Size = new System.Drawing.Size(331, 21);
			this.writeButton.TabIndex = 66;
			this.writeButton.Text = "Write new values to device";
			this.writeButton.UseVisualStyleBackColor = true;
			this.writeButton.Click += new System.EventHandler(this.writeButton_Click);
			// 
			// fRadioButton
			// 
			this.fRadioButton.AutoSize = true;
			this.fRadioButton.Location = new System.Drawing.Point(308, 38);
			this.fRadioButton.Name = "fRadioButton";
			this.fRadioButton.Size = new System.Drawing.Size(35, 17);
			this.fRadioButton.TabIndex = 67;
			this.fRadioButton.Text = "°F";
			this.fRadioButton.UseVisualStyleBackColor = true;
			// 
			// cRadioButton
			// 
			this.cRadioButton.AutoSize = true;
			this.cRadioButton.Checked = true;
			this.cRadioButton.Location = new System.Drawing.Point(266, 38);
			this.cRadioButton.Name = "cRadioButton";
			this.cRadioButton.Size = new System.Drawing.Size(36, 17);
			this.cRadioButton.TabIndex = 68;
			this.cRadioButton.TabStop = true;
			this.cRadioButton.Text = "°C";
			this.cRadioButton.UseVisualStyleBackColor = true;
			this.cRadioButton.CheckedChanged += new System.EventHandler(this.cRadioButton_CheckedChanged);
			// 
			// main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(355, 217);
			this.Controls.Add(this.cRadioButton);
			this.Controls.Add(this.fRadioButton);
			this.Controls.Add(this.writeButton);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.NewLoTempAlarmUnitLabel);
			this.Controls.Add(this.NewHiTempAlarmUnitLabel);
			this.Controls.Add(this.NewLoTempTextBox);
			this.Controls.Add(this.NewHiTempTextBox);
			this.Controls.Add(this.label58);
			this.Controls.Add(this.label59);
			this.Controls.Add(this.LoTempAlarmLabel);
			this.Controls.Add(this.HiTempAlarmLabel);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.TEMPLabel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.IDComboBox);
			this.Controls.Add(this.IDlabel);
			this.Controls.Add(this.portLabel);
			this.Controls.Add(this.portComboBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "main";
			this.Text = "ValdeDex MK9 Temperature utility v1.1.9";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
