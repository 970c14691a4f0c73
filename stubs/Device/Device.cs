// Plain stand-in for the device, which is not rebuilt here: a console program that answers the
// configuration tool's UDP frames on port 9426 of each loopback address it is given. Each device
// keeps its own memory (factory block at 0x0000, current block at 0x1000, 424 bytes each, laid
// out as Form_Data.SysInfo marshals) and its own password; every reply is computed from the
// request and that memory.
//
//   Device.exe [-p password] [address ...]     (defaults: password 123456, address 127.0.0.1)
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    public class Device : IDisposable
    {
        public const int Port = 9426;
        public const int BlockSize = 424;
        public const int Current = 0x1000;

        public readonly IPAddress Address;
        public readonly byte[] Memory = new byte[Current + BlockSize];
        public string Password;
        // A function code whose frames this device leaves unanswered, as when a datagram is lost;
        // 0 answers all.
        public byte Unanswered;
        readonly UdpClient udp;
        readonly List<Device> network;

        /// <summary>
        /// Starts one device per address; they share one network, so a discovery datagram that
        /// reaches any of them is answered by each, as devices answer a broadcast.
        /// </summary>
        public static List<Device> Start(string password, params string[] addresses)
        {
            List<Device> network = new List<Device>();
            for (int i = 0; i < addresses.Length; i++)
            {
                network.Add(new Device(IPAddress.Parse(addresses[i]), "Device" + (i + 1), password, network));
            }
            return network;
        }

        Device(IPAddress address, string name, string password, List<Device> network)
        {
            Address = address;
            Password = password;
            this.network = network;
            WriteFactoryBlock(name);
            Array.Copy(Memory, 0, Memory, Current, BlockSize);
            udp = new UdpClient(new IPEndPoint(address, Port));
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Main(string[] args)
        {
            string password = "123456";
            List<string> addresses = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-p" && i + 1 < args.Length)
                {
                    password = args[++i];
                }
                else
                {
                    addresses.Add(args[i]);
                }
            }
            if (addresses.Count == 0)
            {
                addresses.Add("127.0.0.1");
            }
            Start(password, addresses.ToArray());
            Console.WriteLine("Device stand-in on " + string.Join(", ", addresses) + " port " + Port + ", password " + password);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Plausible factory settings that the tool's checks accept. Offsets are those of
        /// Form_Data.SysInfo as marshalled.
        /// </summary>
        void WriteFactoryBlock(string name)
        {
            byte[] ip = Address.GetAddressBytes();
            Text(0, name, 16);
            UShort(16, 0x8888);
            // uart[0]: 9600 8 NONE 1; uart[1]: 115200 8 EVEN 2
            Array.Copy(BitConverter.GetBytes(9600u), 0, Memory, 20, 4);
            Memory[24] = 8;
            Array.Copy(BitConverter.GetBytes(115200u), 0, Memory, 28, 4);
            Memory[32] = 8;
            Memory[33] = 2;
            Memory[34] = 2;
            // net: static, the device's own address, port 502, mask, gateway and DNS in its /24
            Array.Copy(ip, 0, Memory, 40, 4);
            UShort(44, 502);
            Array.Copy(new byte[] { 255, 255, 255, 0 }, 0, Memory, 48, 4);
            Array.Copy(new byte[] { ip[0], ip[1], ip[2], 1 }, 0, Memory, 52, 4);
            Array.Copy(new byte[] { ip[0], ip[1], ip[2], 1 }, 0, Memory, 56, 4);
            // proto: northProto 0 (transparent), southLink 1, southProto 1
            Memory[62] = 1;
            UShort(64, 1);
            // server: address, port, then the packets (60 data bytes, length, format 0 text / 1 hex)
            Text(68, "server.example.com", 40);
            UShort(108, 8000);
            Packet(110, Encoding.ASCII.GetBytes("reg"), 0);
            Packet(172, new byte[] { 0x01, 0x02 }, 1);
            Packet(296, Encoding.ASCII.GetBytes("ping"), 0);
            Packet(358, Encoding.ASCII.GetBytes("pong"), 0);
            UShort(420, 60);
        }

        void Text(int offset, string text, int length)
        {
            Array.Copy(Encoding.ASCII.GetBytes(text), 0, Memory, offset, Math.Min(text.Length, length));
        }

        void UShort(int offset, int value)
        {
            Array.Copy(BitConverter.GetBytes((ushort)value), 0, Memory, offset, 2);
        }

        void Packet(int offset, byte[] data, byte format)
        {
            Array.Copy(data, 0, Memory, offset, data.Length);
            Memory[offset + 60] = (byte)data.Length;
            Memory[offset + 61] = format;
        }

        void Serve()
        {
            while (true)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                byte[] request;
                try
                {
                    request = udp.Receive(ref sender);
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(request, sender);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Address + ": bad request " + BitConverter.ToString(request) + ": " + ex.Message);
                }
            }
        }

        void Answer(byte[] request, IPEndPoint sender)
        {
            if (request.Length < 7 || request[0] != 0x23 || request[request.Length - 1] != 0x2A || request[1] == Unanswered)
            {
                return;
            }
            int address = request[2] << 8 | request[3];
            int length = request[4] << 8 | request[5];
            switch (request[1])
            {
                case 0x06:
                    if (address == 0x0003)
                    {
                        Reply(sender, request, new byte[] { 1 });
                    }
                    else
                    {
                        lock (network)
                        {
                            foreach (Device device in network)
                            {
                                device.AnswerDiscovery(sender);
                            }
                        }
                    }
                    break;
                case 0x03:
                    byte[] data = new byte[length];
                    Array.Copy(Memory, address, data, 0, length);
                    Reply(sender, request, data);
                    break;
                case 0x10:
                    Array.Copy(request, 6, Memory, address, length);
                    Reply(sender, request, new byte[0]);
                    break;
                case 0x20:
                    Reply(sender, request, new byte[] { (byte)(Field(request, 6) == Password ? 1 : 0) });
                    break;
                case 0x21:
                    bool matches = Field(request, 6) == Password;
                    if (matches)
                    {
                        Password = Field(request, 22);
                    }
                    Reply(sender, request, new byte[] { (byte)(matches ? 1 : 0) });
                    break;
            }
        }

        /// <summary>
        /// Model, name (the current block's dev_name) and version, 16 bytes each, NUL-padded.
        /// </summary>
        void AnswerDiscovery(IPEndPoint sender)
        {
            byte[] data = new byte[48];
            Encoding.ASCII.GetBytes("Gateway").CopyTo(data, 0);
            Array.Copy(Memory, Current, data, 16, 16);
            Encoding.ASCII.GetBytes("V1.0").CopyTo(data, 32);
            Reply(sender, new byte[] { 0x23, 0x06, 0x00, 0x00, 0x00, 0x30 }, data);
        }

        /// <summary>
        /// The request's six leading bytes, the data, then 0x2A.
        /// </summary>
        void Reply(IPEndPoint sender, byte[] request, byte[] data)
        {
            byte[] reply = new byte[6 + data.Length + 1];
            Array.Copy(request, reply, 6);
            data.CopyTo(reply, 6);
            reply[reply.Length - 1] = 0x2A;
            udp.Send(reply, reply.Length, sender);
        }

        static string Field(byte[] request, int offset)
        {
            return Encoding.ASCII.GetString(request, offset, 16).TrimEnd('\0');
        }

        public void Dispose()
        {
            udp.Close();
        }
    }
}
