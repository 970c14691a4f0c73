/*
 * Drives Form_Main through its controls, with the device at its factory settings. Each test
 * connects first, changes controls, and asserts on the texts that come back. The expected values
 * come from the device's factory block: the uart, server and packet fields. The read and write
 * tests also round-trip through device memory.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace D225.Tests
{
    /// <summary>
    /// Form_Main's own handlers, each used after a login to the device stand-in.
    /// </summary>
    public class ControlTests
    {
        /// <summary>
        /// Checks that switching language relabels buttons, labels, group boxes and combo items
        /// without losing the chosen indexes.
        /// </summary>
        [Fact]
        public void Language_button_switches_every_text_and_keeps_each_selection()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // Index 1 picks the second serial port; its text must survive both language
                // switches.
                ui.Select("comboBox_SP", 1);
                // The first click turns Chinese on, and button_CE then offers the way back as
                // "English".
                ui.Click("button_CE");
                Func<string> texts = () => string.Join("|", ui.Text("button_FE"), ui.Text("button_ChangePassword"), ui.Text("label1"),
                    ui.Text("groupBox3"), ui.Text("comboBox_IPmode"), ui.Text("comboBox_SP"), ui.Text("comboBox_EA"),
                    ui.Text("comboBox_EL"), ui.Text("comboBox_ServerProtocol"), ui.Text("button_CE"));
                // comboBox_EL is expected to show the same port text as comboBox_SP after the
                // selection.
                Assert.Equal("设备搜索|修改密码|IP模式|服务器设置|静态|串口2(485)|三菱FX3U|串口2(485)|透传|English", ui.Do(texts));
                Assert.True(Form_Data.English_Chinese);
                // The second click restores the English texts, and the button offers "中文" again.
                ui.Click("button_CE");
                Assert.Equal("Deveice Search|Change Password|IP Type|Server Setting|Static|Serial Port 2 (485)|Mitsubishi_FX3U|Serial Port 2 (485)|Transparent Transmit|中文", ui.Do(texts));
                Assert.False(Form_Data.English_Chinese);
            }
        }

        /// <summary>
        /// Checks that choosing a serial port loads that port's baud, data, parity and stop
        /// settings.
        /// </summary>
        [Fact]
        public void Serial_port_choice_shows_that_ports_stored_settings()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                Func<string> port = () => string.Join(" ", ui.Text("comboBox_Baud"), ui.Text("comboBox_DataDits"), ui.Text("comboBox_ParityBit"), ui.Text("comboBox_StopBit"));
                ui.Select("comboBox_SP", 1);
                // Port 2 was stored as 115200, 8, parity 2 and stop 2, shown here as EVEN and
                // 2Bit.
                Assert.Equal("115200 8Bit EVEN 2Bit", ui.Do(port));
                ui.Select("comboBox_SP", 0);
                // Port 1's parity and stop bytes are zero, and they show as NONE and 1Bit.
                Assert.Equal("9600 8Bit NONE 1Bit", ui.Do(port));
            }
        }

        /// <summary>
        /// Checks that server protocols toggle groupBox3 and textBox_Port, and that some fill fixed
        /// defaults.
        /// </summary>
        [Fact]
        public void Server_protocol_fills_its_defaults_and_the_read_one_brings_the_device_values_back()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // Protocol 3 disables the server group and enables the local port box; protocol 2
                // below does the opposite.
                ui.Select("comboBox_ServerProtocol", 3);
                Assert.False(ui.Do(() => ui.Get<GroupBox>("groupBox3").Enabled));
                Assert.True(ui.Do(() => ui.Get<TextBox>("textBox_Port").Enabled));
                // The domain field is 40 bytes padded with NULs, so the trailing '\0's are trimmed
                // before comparing.
                Func<string> server = () => string.Join("|", ui.Text("textBox_IP_DomainName").TrimEnd('\0'), ui.Text("textBox_PortNumber"),
                    ui.Text("textBox_RegistrationPack"), ui.Text("textBox_HeartBeat"), ui.Text("textBox_HeartbeatResponsePackage"));
                ui.Select("comboBox_ServerProtocol", 2);
                Assert.True(ui.Do(() => ui.Get<GroupBox>("groupBox3").Enabled));
                Assert.False(ui.Do(() => ui.Get<TextBox>("textBox_Port").Enabled));
                // Protocol 2 replaces the fields with its own fixed values and leaves the
                // registration packet empty.
                Assert.Equal("modbusrtu.kprtu.com|4000||req|res", ui.Do(server));
                ui.Select("comboBox_ServerProtocol", 0);
                // Going back to protocol 0 restores the values read from the device, not the
                // defaults just shown.
                Assert.Equal("server.example.com|8000|reg|ping|pong", ui.Do(server));
            }
        }

        /// <summary>
        /// Checks conversion between ASCLL and HEX display, key filtering in HEX mode, and that a
        /// write then a read restore each packet's format.
        /// </summary>
        [Fact]
        public void Packet_formats_convert_and_come_back_from_the_device_with_their_format()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Select("ASCLL_HEX_RegistrationPack", 1);
                Assert.Equal("72 65 67", ui.Text("textBox_RegistrationPack"));
                // In HEX mode only hex digits pass, so 'g' is refused and 'a' accepted.
                Assert.False(ui.Key("textBox_RegistrationPack", 'g'));
                Assert.True(ui.Key("textBox_RegistrationPack", 'a'));
                ui.Select("ASCLL_HEX_RegistrationPack", 0);
                Assert.Equal("reg", ui.Text("textBox_RegistrationPack"));
                // Back in ASCLL mode any printable key passes again.
                Assert.True(ui.Key("textBox_RegistrationPack", 'g'));

                ui.Select("ASCLL_HEX_RegistrationPack", 1);
                // The odd hex "31 3" is evened out with the lone digit as its own byte, so the
                // device stores 0x31 0x03.
                ui.Set("textBox_RegistrationPack", "31 3");
                ui.Set("textBox_HeartBeat", "hb!");
                ui.Click("button_Write");
                Assert.Equal("Write the success!!!", Ui.Message());
                // The formats are flipped before reading so that the read must set them back from
                // device memory.
                ui.Select("ASCLL_HEX_RegistrationPack", 0);
                ui.Select("ASCLL_HEX_HeartBeat", 1);
                ui.Click("button_Read");
                Assert.Equal("Read the success!!!", Ui.Message());
                // The expected value shows the registration packet back in HEX as "31 03" and the
                // heartbeat back in ASCLL as "hb!".
                Assert.Equal("HEX 31 03 ASCLL hb!", string.Join(" ", ui.Text("ASCLL_HEX_RegistrationPack"), ui.Text("textBox_RegistrationPack"),
                    ui.Text("ASCLL_HEX_HeartBeat"), ui.Text("textBox_HeartBeat")));
            }
        }

        /// <summary>
        /// Checks that DHCP-style mode 1 disables the four address boxes, and that each entry box
        /// filters keys.
        /// </summary>
        [Fact]
        public void Ip_mode_and_field_filters()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                string[] address = { "textBox_IPadder", "textBox_SM", "textBox_Gateway", "textBox_DNSserver" };
                ui.Select("comboBox_IPmode", 1);
                Assert.All(address, box => Assert.False(ui.Do(() => ui.Get<TextBox>(box).Enabled)));
                ui.Select("comboBox_IPmode", 0);
                Assert.All(address, box => Assert.True(ui.Do(() => ui.Get<TextBox>(box).Enabled)));

                // Addresses take digits and dots, port and interval take only digits, and the
                // domain also takes letters. '-' passes nowhere.
                Assert.Equal("1. 1 1 1.a", string.Join(" ",
                    Passed(ui, "textBox_IPadder"), Passed(ui, "textBox_PortNumber"), Passed(ui, "textBox_HeartbeatInterval"), Passed(ui, "textBox_IP_DomainName")));
            }
        }

        /// <summary>
        /// Which of '1', '.', 'a' and '-' the box lets through, 'a' shown as 'a' only where letters pass.
        /// </summary>
        static string Passed(Ui ui, string box)
        {
            // Keys are tried in the order '1', '.', 'a', '-', so the result keeps that order; for
            // example "1." for an address box.
            string passed = "";
            foreach (char key in "1.a-")
            {
                if (ui.Key(box, key))
                {
                    passed += key;
                }
            }
            return passed;
        }
    }
}
