using System;
using System.IO.Ports;

namespace VALDEDEX
{
	/// <summary>
	/// Modbus RTU master on a serial port. Reads holding registers (function 3) and input
	/// registers (function 4) and writes multiple registers (function 16). Replies are read
	/// synchronously, since not every runtime raises DataReceived.
	/// </summary>
	public class modbus
	{
		public SerialPort sp = new SerialPort();
		
		public void Open(string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits)
		{
			sp.PortName = portName;
			sp.BaudRate = baudRate;
			sp.DataBits = dataBits;
			sp.Parity = parity;
			sp.StopBits = stopBits;
			// A reply that has not arrived by then counts as lost; the caller polls every 500 ms.
			sp.ReadTimeout = 300;
			sp.WriteTimeout = 300;
			sp.Open();
		}
		
		public void Close()
		{
			if(sp.IsOpen){
				sp.Close();
			}
		}
		
		public bool ReadHoldingRegisters(byte address, ushort start, ushort registers, ref short[] values)
		{
			return readRegisters(3, address, start, registers, values);
		}
		
		public bool ReadInputRegisters(byte address, ushort start, ushort registers, ref short[] values)
		{
			return readRegisters(4, address, start, registers, values);
		}
		
		/// <summary>
		/// Writes values[0..registers-1] from register start on. The device echoes address,
		/// function, start and count.
		/// </summary>
		public bool SendFc16(byte address, ushort start, ushort registers, short[] values)
		{
			byte[] message = new byte[9+2*registers];
			byte[] response = new byte[8];
			buildHeader(message, address, 16, start, registers);
			message[6] = (byte)(registers*2);
			for(int i=0;i<registers;i++){
				message[7+2*i] = (byte)(values[i]>>8);
				message[8+2*i] = (byte)values[i];
			}
			if(transfer(message, response)==false){
				return false;
			}
			for(int i=2;i<6;i++){
				if(response[i]!=message[i]){
					return false;
				}
			}
			return true;
		}
		
		private bool readRegisters(byte function, byte address, ushort start, ushort registers, short[] values)
		{
			byte[] message = new byte[8];
			byte[] response = new byte[5+2*registers];
			buildHeader(message, address, function, start, registers);
			if(transfer(message, response)==false || response[2]!=registers*2){
				return false;
			}
			for(int i=0;i<registers;i++){
				values[i] = (short)((response[3+2*i]<<8) | response[4+2*i]);
			}
			return true;
		}
		
		private void buildHeader(byte[] message, byte address, byte function, ushort start, ushort registers)
		{
			message[0] = address;
			message[1] = function;
			message[2] = (byte)(start>>8);
			message[3] = (byte)start;
			message[4] = (byte)(registers>>8);
			message[5] = (byte)registers;
		}
		
		/// <summary>
		/// Sends the message with its CRC in the last two bytes and reads a reply of
		/// response.Length bytes. False on a timeout, an exception reply (function | 0x80), another
		/// address or function, or a bad CRC.
		/// </summary>
		private bool transfer(byte[] message, byte[] response)
		{
			ushort crc = CRC(message, message.Length-2);
			message[message.Length-2] = (byte)crc;
			message[message.Length-1] = (byte)(crc>>8);
			try{
				// Bytes left from an earlier, late or broken reply would shift this one.
				sp.DiscardInBuffer();
				sp.Write(message, 0, message.Length);
				int received = 0;
				while(received<response.Length){
					received += sp.Read(response, received, response.Length-received);
					if(received>=2 && response[1]!=message[1]){
						return false;
					}
				}
			}catch(TimeoutException){
				return false;
			}
			crc = CRC(response, response.Length-2);
			return response[0]==message[0]
				&& response[response.Length-2]==(byte)crc && response[response.Length-1]==(byte)(crc>>8);
		}
		
		/// <summary>
		/// CRC-16 of the first length bytes: start 0xFFFF, reflected polynomial 0xA001. The low
		/// byte is sent first.
		/// </summary>
		private ushort CRC(byte[] data, int length)
		{
			ushort crc = 0xFFFF;
			for(int i=0;i<length;i++){
				crc ^= data[i];
				for(int bit=0;bit<8;bit++){
					if((crc&1)==1){
						crc = (ushort)((crc>>1) ^ 0xA001);
					}else{
						crc = (ushort)(crc>>1);
					}
				}
			}
			return crc;
		}
	}
}
