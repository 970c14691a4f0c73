/*
 * Defines structs that lay out a device's system configuration field by field for marshalling to
 * and from unmanaged memory, with fixed-length inline arrays whose sizes come from the constants
 * below. SysInfo nests one UartArg per serial channel plus Net, Proto and Server blocks, so its
 * byte layout follows theirs in declaration order. The static fields hold values shared across the
 * program.
 */
using System.Runtime.InteropServices;

namespace D225
{
internal class Form_Data {
    /// <summary>
    /// Pack = 4 caps field alignment at 4 bytes, so padding is inserted before wider fields and the
    /// marshalled byte layout depends on declaration order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct SysInfo {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] dev_name;
        public ushort disDevProto;
        public char uartChannel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public UartArg[] uart;
        public Net net;
        public Proto proto;
        public Server server;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct UartArg {
        public uint baud;
        public byte data_len;
        public byte verify_type;
        public byte stop_len;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct Net {
        public byte isAutoIp;
        public uint ip;
        public ushort port;
        public uint netmask;
        public uint gateway;
        public uint dns;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct Proto {
        public byte northLink;
        public byte northProto;
        public byte southLink;
        public ushort southProto;
        public byte modbusDeviceId;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct Server {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_IP_LEN)]
        public char[] serverIpOrDomain;
        public ushort serverPort;
        /// <summary>
        /// Each packet buffer marshals as MAX_PACK_LEN + 2 = 62 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PACK_LEN + 2)]
        public byte[] registerPack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PACK_LEN + 2)]
        public byte[] registerPackReply;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PACK_LEN + 2)]
        public byte[] offLinePack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PACK_LEN + 2)]
        public byte[] heartBeatPack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PACK_LEN + 2)]
        public byte[] heartBeatPackReply;
        public ushort heartBeatDelay;
    }

    public const int Network_Port = 9426;
    public const int MAX_Read_Data = 400;        //最大读接收缓冲区

    public const int MAX_UART_NUM = 2;           //串口最大通道
    public const int MAX_IP_LEN = 40;            //I P地址长度
    public const int MAX_PACK_LEN = 60;          //注册包/心跳包长度

    public static string ID;
    public static string Password;
    public static string iPEndPoint_Address;
    public static bool password_TF = false;
    public static bool English_Chinese = true;
}
}
