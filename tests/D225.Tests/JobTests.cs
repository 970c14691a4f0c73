using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeviceStandIn;
using Xunit;

namespace D225.Tests
{
    public class JobTests
    {
        [Fact]
        public void Start_fills_the_lists_and_picks_english()
        {
            using (Ui ui = new Ui())
            {
                // The list order matters: a later test selects index 7 and expects "115200".
                Assert.Equal(9, ui.Do(() => ui.Get<ComboBox>("comboBox_Baud").Items.Count));
                Assert.Equal(5, ui.Do(() => ui.Get<ComboBox>("comboBox_ServerProtocol").Items.Count));
                Assert.False(Form_Data.English_Chinese);
                Assert.Equal("Find Device", ui.Text("button_FE"));
            }
        }

        [Fact]
        public void Search_lists_each_device_with_its_own_fields()
        {
            using (Ui ui = new Ui("127.0.0.1", "127.0.0.2"))
            {
                ui.Search();
                // Columns 0 to 3 are joined with spaces, so each row's address, type, name and
                // version are checked in one string.
                Assert.Equal("127.0.0.1 Gateway Device1 V1.0", string.Join(" ", ui.Cell(0, 0), ui.Cell(0, 1), ui.Cell(0, 2), ui.Cell(0, 3)));
                Assert.Equal("127.0.0.2 Gateway Device2 V1.0", string.Join(" ", ui.Cell(1, 0), ui.Cell(1, 1), ui.Cell(1, 2), ui.Cell(1, 3)));
            }
        }

        [Fact]
        public void Login_reads_the_settings_and_a_wrong_password_is_refused()
        {
            using (Ui ui = new Ui())
            {
                ui.Search();
                ui.Login("wrong");
                Assert.Equal("Wrong password!!!", Ui.Message());
                // The address box stays empty because the refused login read nothing.
                Assert.Equal("", ui.Text("textBox_IPadder"));
                // The password dialog stays open after a refusal and must be cancelled first.
                // Login then waits for a new one, since it passes the dialogs already open.
                Ui.Click(Ui.OpenForm("Form_Password"), "button_Cancel");
                ui.Login();
                Assert.Equal("Read the success!!!", Ui.Message());
                Assert.Equal("127.0.0.1", ui.Text("textBox_IPadder"));
                // Column 2 holds the device name, which the save test edits and writes.
                Assert.False(ui.Do(() => ui.Get<DataGridView>("dataGridView_Display").Columns[2].ReadOnly));

                // The read after a login runs on the window's thread; an unanswered one fails in time.
                ui.Devices[0].Unanswered = 0x03;
                ui.Login();
                Assert.Equal("Read failure!!!", Ui.Message());
            }
        }

        [Fact]
        public void Change_password_needs_the_same_confirmation_and_the_next_login_the_new_one()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Click("button_ChangePassword");
                Form change = Ui.OpenForm("Form_ChangePasssword");
                Ui.Set(change, "textBox_NewPassword", "abc");
                Ui.Set(change, "textBox_ConfirmPassword", "abd");
                Ui.Click(change, "button_OK");
                Assert.Equal("The two passwords differ!!!", Ui.Message());
                // A mismatched confirmation leaves the device's stored password at the default.
                Assert.Equal(Ui.DefaultPassword, ui.Devices[0].Password);
                Ui.Set(change, "textBox_ConfirmPassword", "abc");
                Ui.Click(change, "button_OK");
                Assert.Equal("Change the success!!!", Ui.Message());

                // The old default is refused and "abc" accepted, so the device itself kept the new
                // password.
                ui.Login(Ui.DefaultPassword);
                Assert.Equal("Wrong password!!!", Ui.Message());
                Ui.Click(Ui.OpenForm("Form_Password"), "button_Cancel");
                ui.Login("abc");
                Assert.Equal("Read the success!!!", Ui.Message());
            }
        }

        [Fact]
        public void Read_needs_a_login_then_shows_the_device_block()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("button_Read");
                // With no login there is nothing to read, so the fields stay empty.
                Assert.Equal("Pls connect device!!!", Ui.Message());
                Assert.Equal("", ui.Text("textBox_IPadder"));

                ui.Connect();
                // The device's block changes on its side; a read shows it.
                ui.Devices[0].Memory[Device.Current + 420] = 90;
                ui.Click("button_Read");
                Assert.Equal("Read the success!!!", Ui.Message());
                // All fields are read in one call on the window's thread. The domain name is
                // trimmed of trailing NUL characters, which the box's text can carry.
                string[] shown = ui.Do(() => new[]
                {
                    ui.Text("comboBox_IPmode"), ui.Text("textBox_IPadder"), ui.Text("textBox_Port"), ui.Text("textBox_SM"),
                    ui.Text("textBox_Gateway"), ui.Text("textBox_DNSserver"), ui.Text("comboBox_SP"), ui.Text("comboBox_Baud"),
                    ui.Text("comboBox_DataDits"), ui.Text("comboBox_ParityBit"), ui.Text("comboBox_StopBit"), ui.Text("comboBox_EA"),
                    ui.Text("comboBox_EL"), ui.Text("comboBox_ServerProtocol"), ui.Text("textBox_IP_DomainName").TrimEnd('\0'),
                    ui.Text("textBox_PortNumber"), ui.Text("ASCLL_HEX_RegistrationPack"), ui.Text("textBox_RegistrationPack"),
                    ui.Text("ASCLL_HEX_RegisterResponsePack"), ui.Text("textBox_RegisterResponsePack"), ui.Text("textBox_HeartBeat"),
                    ui.Text("textBox_HeartbeatResponsePackage"), ui.Text("textBox_HeartbeatInterval"),
                });
                Assert.Equal(new[]
                {
                    "Static", "127.0.0.1", "502", "255.255.255.0", "127.0.0.1", "127.0.0.1", "Serial Port 1 (232)", "9600",
                    "8Bit", "NONE", "1Bit", "Mitsubishi_FX3U", "Serial Port 2 (485)", "Transparent Transmit", "server.example.com",
                    "8000", "ASCLL", "reg", "HEX", "01 02", "ping", "pong", "90",
                }, shown);
            }
        }

        [Fact]
        public void Save_writes_the_block_and_a_bad_field_sends_nothing()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // The name edited in the grid reappears after a new search, so it is part of the
                // written block.
                ui.Do(() => ui.Get<DataGridView>("dataGridView_Display").Rows[0].Cells[2].Value = "Boiler");
                ui.Set("textBox_IPadder", "127.0.0.9");
                ui.Select("comboBox_Baud", 7);
                ui.Set("textBox_HeartbeatInterval", "120");
                ui.Click("button_Write");
                Assert.Equal("Write the success!!!", Ui.Message());
                // Clearing the boxes before the read proves the shown values come from the device,
                // not from what was left in them.
                ui.Set("textBox_IPadder", "");
                ui.Set("textBox_HeartbeatInterval", "");
                ui.Click("button_Read");
                Assert.Equal("Read the success!!!", Ui.Message());
                Assert.Equal("127.0.0.9 115200 120", string.Join(" ", ui.Text("textBox_IPadder"), ui.Text("comboBox_Baud"), ui.Text("textBox_HeartbeatInterval")));
                ui.Search();
                Assert.Equal("Boiler", ui.Cell(0, 2));

                // The memory is copied so the two refused writes can be shown to change nothing on
                // the device.
                byte[] saved = (byte[])ui.Devices[0].Memory.Clone();
                ui.Set("textBox_IPadder", "");
                ui.Click("button_Write");
                Assert.Equal("请输入IP地址!", Ui.Message());
                ui.Set("textBox_IPadder", "127.0.0.300");
                ui.Click("button_Write");
                Assert.Equal("IP地址错误,请重新输入!!!", Ui.Message());
                Assert.Equal(saved, ui.Devices[0].Memory);
            }
        }

        [Fact]
        public void Factory_reset_after_ok_brings_the_factory_block_back_and_cancel_keeps_the_saved_one()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Set("textBox_HeartbeatInterval", "120");
                ui.Click("button_Write");
                Assert.Equal("Write the success!!!", Ui.Message());

                ui.Click("button_FactoryReset");
                // Answering Cancel leaves both the box and the device's stored value at 120.
                Assert.Equal("Confirm to restore factory Settings?", Ui.Message("Cancel"));
                Assert.Equal("120", ui.Text("textBox_HeartbeatInterval"));
                Assert.Equal(120, BitConverter.ToUInt16(ui.Devices[0].Memory, Device.Current + 420));

                ui.Click("button_FactoryReset");
                // This answers the confirmation with OK, and the next call reads the result box.
                Ui.Message();
                Assert.Equal("Recover the success!!!", Ui.Message());
                Assert.Equal("60", ui.Text("textBox_HeartbeatInterval"));
                byte[] memory = ui.Devices[0].Memory;
                // After a reset, the bytes from Device.Current to the end equal the first
                // Device.BlockSize bytes, so the current block is copied back from the start of
                // memory.
                Assert.Equal(memory.Take(Device.BlockSize), memory.Skip(Device.Current));
            }
        }

        [Fact]
        public void Restart_needs_a_device_then_opens_a_fresh_main_window()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btn_Restart");
                Assert.Equal("Pls connect device!!!", Ui.Message());

                ui.Connect();
                // While Unanswered is set the restart fails. Clearing it lets the next restart
                // succeed.
                ui.Devices[0].Unanswered = 0x06;
                ui.Click("btn_Restart");
                Assert.Equal("Restart the failure!!!", Ui.Message());
                ui.Devices[0].Unanswered = 0;
                // The main windows open before the restart are recorded so OpenForm returns only
                // the new one.
                List<Form> before = Ui.Forms("Form_Main");
                ui.Click("btn_Restart");
                Assert.Equal("Restart the success!!!", Ui.Message());
                Form fresh = Ui.OpenForm("Form_Main", before);
                // The new window runs on its own thread, so it is reached through Invoke. It is
                // closed here because Dispose closes only ui.Form.
                Assert.Equal(0, (int)fresh.Invoke(new Func<int>(() => ((DataGridView)fresh.Controls.Find("dataGridView_Display", true)[0]).Rows.Count)));
                fresh.Invoke(new Action(fresh.Close));
            }
        }
    }
}
