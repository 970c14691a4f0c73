/*
 * Configures networked serial devices. It finds them over UDP, logs into one, and then reads,
 * edits, saves, factory-resets or restarts that device's settings. All settings live in the single
 * SysInfo struct: Data_Read fills it from the device in fixed-size chunks starting at address
 * 0x1000, Read_Display copies it into the controls, Write_Display validates the form and copies it
 * back, and Data_Write serializes it and sends it in the same chunks. Network work runs on
 * background threads that set control properties directly, which the constructor allows by turning
 * off cross-thread checks. A login comes first: double-clicking a grid row starts Form_Password's
 * UDP exchange, and timer_1 waits for Form_Data.password_TF before the first read; read, save,
 * reset and password change refuse to start while that flag is false. Most labels and messages
 * exist in Chinese and English, chosen at load from the installed UI culture and swapped by
 * button_CE.
 */
using D225.Projec_Form;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;


namespace D225
{
    /// <summary>
    /// The form keeps the chosen device's address in Form_Data and its settings in the SysInfo
    /// field, and every worker thread and display method reads and writes that same field.
    /// </summary>
    public class Form_Main : Form
    {

        /// <summary>
        /// Discovery thread running ReceiveUDP; ReceiveUDP aborts it after ten replies, and
        /// Form_Main_FormClosing aborts it if it is still alive.
        /// </summary>
        Thread thread;
        /// <summary>
        /// Thread for a Data_Read started by the read button; the login timer calls Data_Read on
        /// the UI thread instead.
        /// </summary>
        Thread thread_Read;
        /// <summary>
        /// Holds whichever of Data_Write or Data_FactoryReset was started last, as both buttons
        /// store their thread in this one field.
        /// </summary>
        Thread thread_Write;
        StringBuilder builder_Accept = new StringBuilder();        //UDP接收到的内容添加到此字符串

        /// <summary>
        /// Runs Form_Password.Password_UDP for the row picked by double-click; timer_1_Tick aborts
        /// it once Form_Data.password_TF turns true.
        /// </summary>
        private Thread pwdthread;

        /// <summary>
        /// Marshal.SizeOf of this struct type decides how many bytes the read, write and reset
        /// loops request and send, and in what chunk layout.
        /// </summary>
        Form_Data.SysInfo SysInfo = new Form_Data.SysInfo();
        /// <summary>
        /// Grid row of the device that was logged into; Read_Display writes the name cell of this
        /// row and Write_Display reads the edited name back from it.
        /// </summary>
        int RowIndex = 0;
        StringBuilder StringBuilder = new StringBuilder();
        /// <summary>
        /// True while Chinese text is shown. button_CE_Click reads it to choose the target language
        /// and then flips it.
        /// </summary>
        bool zh = true;
        /// <summary>
        /// Starts true so that the first successful read records the shown server protocol in
        /// Default.
        /// </summary>
        bool TakeDefault = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Server protocol text that CanMake compares with the current selection; on a match
        /// CanMake refills the server fields from SysInfo instead of leaving them empty.
        /// </summary>
        string Default;
        public Form_Main()
        {
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\DiamondBlue.ssk";
            // This lets ReceiveUDP, Data_Read, Data_Write and Data_FactoryReset set control
            // properties from their worker threads without an exception; only the second half of
            // Read_Display goes through Invoke.
            CheckForIllegalCrossThreadCalls = false;//不检查线程    
        }
        /// <summary>
        /// Starts device discovery on a background thread. The button text doubles as a busy
        /// marker: a click while it shows the searching text in the current language returns at
        /// once.
        /// </summary>
        private void button_FE_Click(object sender, EventArgs e)
        {
            if (Form_Data.English_Chinese)
            {
                if (button_FE.Text == "查找中...")
                {
                    return;
                }
                button_FE.Text = "查找中...";
            }
            else
            {
                if (button_FE.Text == "find...")
                {
                    return;
                }
                button_FE.Text = "find...";

            }
            //禁用按钮
            button_FE.Enabled = false;
            // Each click creates a new thread and overwrites the field, so Form_Main_FormClosing
            // can abort only the latest search.
            thread = new Thread(ReceiveUDP);
            thread.IsBackground = true;
            thread.Start();
            if (thread.IsAlive)
            {

            }
            //启用按钮
            button_FE.Enabled = true;

            // Text and enabled state come back as soon as the thread is started, not when the
            // search ends; the search keeps filling the grid after this handler returns.
            if (Form_Data.English_Chinese)
            {
                button_FE.Text = "设备搜索";
            }
            else
            {
                button_FE.Text = "Find Device";
            }
        }
        /// <summary>
        /// Sends the restart command to the selected device. Any reply longer than 3 bytes counts
        /// as success, and the main form is then reopened fresh. No reply within 3 seconds is a
        /// failure.
        /// </summary>
        private void Restart()
        {
            // The address is set by double-clicking a grid row, so without a picked device there
            // is no endpoint to send to.
            if (Form_Data.iPEndPoint_Address == null)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("请先连接设备!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Pls connect device!!!", "Prompt");
                }
                return;
            }
            using UdpClient receiveUdp = new UdpClient();
            // The client is unbound until its Send gives it a local port, and the reply has to
            // arrive on that port within 3 seconds.
            receiveUdp.Client.ReceiveTimeout = 3000;
            // 实例化发送端网络地址
            IPEndPoint sendIPEndPoint = new IPEndPoint(IPAddress.Parse(Form_Data.iPEndPoint_Address), Form_Data.Network_Port);
            IPEndPoint receiveIPEndPoint = new IPEndPoint(IPAddress.Any, 0);
            byte[] buffer = new byte[] { 0x23, 0x06, 0x00, 0x03, 0x00, 0x01, 0x00, 0x2A, };
            receiveUdp.Send(buffer, buffer.Length, sendIPEndPoint);
            byte[] receiveByteArray;
            try
            {
                receiveByteArray = receiveUdp.Receive(ref receiveIPEndPoint);
            }
            catch (SocketException)
            {
                // A timeout surfaces as SocketException; the empty array sends it to the failure
                // message below.
                receiveByteArray = new byte[0];
            }
            if (receiveByteArray.Length > 3)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("重启成功!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Restart the success!!!", "Prompt");
                }

                // The new form starts with an empty grid and default controls; this one stays
                // hidden until the new one is closed, then closes itself.
                this.Hide();
                Form_Main m = new Form_Main();
                m.ShowDialog();
                this.Close();
            }
            else
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("重启失败!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Restart the failure!!!", "Prompt");
                }
            }
        }

        /// <summary>
        /// Sends one discovery request to the address in the DiscoveryAddress app setting and lists
        /// each answering device as a grid row: the sender's IP, then three text fields cut from
        /// the reply.
        /// </summary>
        private void ReceiveUDP()
        {
            using UdpClient receiveUdp = new UdpClient();
            receiveUdp.Client.ReceiveTimeout = 3000;
            // 实例化发送端网络地址
            IPEndPoint sendIPEndPoint = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["DiscoveryAddress"]), Form_Data.Network_Port);
            IPEndPoint receiveIPEndPoint = new IPEndPoint(IPAddress.Any, 0);
            //UDP的特征码
            byte[] buffer = new byte[] { 0x23, 0x06, 0x00, 0x00, 0x01, 0x90, 0x00, 0x00, 0x2A };
            Thread.Sleep(1000);
            receiveUdp.Send(buffer, buffer.Length, sendIPEndPoint);

            //清空行
            dataGridView_Display.Rows.Clear();
            while (true)
            {
                // Handles at most 10 replies. The thread then aborts itself, ending the search. It
                // ends as well when no reply comes for 3 seconds.
                for (int i = 0; i < 10; i++)
                {
                    // builder_Accept is a form field, so it is cleared for each reply before that
                    // reply's hex text is built.
                    builder_Accept.Clear();
                    byte[] receiveByteArray;
                    try
                    {
                        receiveByteArray = receiveUdp.Receive(ref receiveIPEndPoint);
                    }
                    catch (SocketException)
                    {
                        // The 3000 ms ReceiveTimeout turns three quiet seconds into a
                        // SocketException, which ends the search.
                        return;
                    }
                    if (receiveByteArray == null)
                    {
                        return;
                    }
                    // A reply needs 6 header bytes plus three 16-byte fields, 54 bytes in all;
                    // shorter datagrams are skipped but still count toward the ten.
                    if (receiveByteArray.Length < 6 + 3 * 16)
                    {
                        continue;
                    }
                    if (receiveByteArray.Length != 0)
                    {
                        for (int j = 0; j < receiveByteArray.Length; j++)
                        {
                            // Each byte becomes two hex digits and a space, three characters per
                            // byte, which the character offsets below rely on.
                            builder_Accept.Append(receiveByteArray[j].ToString("X2") + " ");
                        }
                    }
                    string strResult = builder_Accept.ToString();
                    dataGridView_Display.Rows.Add();
                    // The IP shown is the sender of the reply, not a field inside it; the login
                    // and all later transfers use this text as the device address.
                    dataGridView_Display.Rows[dataGridView_Display.RowCount - 1].Cells[0].Value = receiveIPEndPoint.Address.ToString();
                    // Character offset l maps to byte l/3: k=0 takes characters 18 to 65, bytes 6
                    // to 21; k=1 starts at 66, byte 22; k=2 starts at 114, byte 38, and ends at
                    // byte 53, the last byte the 54-byte minimum guarantees. The slices fill grid
                    // columns 1 to 3.
                    for (int k = 0, l = 18; k < 3; k++, l += 48)
                    {
                        // Splitting on a one-element default char array splits at NUL, so each
                        // field ends at its first zero byte and the padding after it is dropped.
                        string[] strFields = Tool.HexStringToASCII(strResult.Substring(l, 48)).Split(new char[1]);
                        dataGridView_Display.Rows[dataGridView_Display.RowCount - 1].Cells[1 + k].Value = strFields[0];
                        System.Array.Clear(strFields, 0, strFields.Length);
                    }
                }
                thread.Abort();
            }
        }

        /// <summary>
        /// Aborts only the discovery thread; the read, write and login threads are background
        /// threads and end with the process. Exceptions from Abort are ignored so closing always
        /// goes ahead.
        /// </summary>
        private void Form_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (thread == null) return;
                if (thread.IsAlive)
                {
                    thread.Abort();   //关闭进程
                }
            }
            catch (Exception)
            {

            }
        }

        private void Form_Main_Load(object sender, EventArgs e)
        {
            // The language follows the installed UI culture, not the current one; any culture
            // whose native name differs from this text gets English.
            if (System.Globalization.CultureInfo.InstalledUICulture.NativeName == "中文(中国)")
            {
                Form_Data.English_Chinese = true;
                button_FE.Text = "设备搜索";
                button_Read.Text = "读取参数";
                button_Write.Text = "保存参数";
                button_FactoryReset.Text = "恢复出厂";
                button_ChangePassword.Text = "修改密码";

                dataGridView_Display.Columns[0].HeaderText = "设备IP";
                dataGridView_Display.Columns[1].HeaderText = "型号";
                dataGridView_Display.Columns[2].HeaderText = "名称";
                dataGridView_Display.Columns[3].HeaderText = "版本";

                groupBox1.Text = "网络设置";
                label1.Text = "IP模式";
                label2.Text = "IP地址";
                label3.Text = "端口";
                label4.Text = "子网掩码";
                label5.Text = "网关";
                label6.Text = "DNS服务器";

                groupBox2.Text = "串口设置";
                label7.Text = "串口选择";
                label8.Text = "波特率";
                label9.Text = "数据位";
                label10.Text = "校验位";
                label11.Text = "停止位";

                groupBox4.Text = "协议参数";
                label_EA.Text = "设备协议";
                label_ServerProtocol.Text = "服务器协议";
                label_EL.Text = "设备链路";

                groupBox3.Text = "服务器设置";
                label12.Text = "服务器IP/域名";
                label13.Text = "端口号";
                label16.Text = "注册包";
                label17.Text = "注册响应包";
                label19.Text = "心跳包";
                label20.Text = "心跳响应包";
                label21.Text = "心跳时间";

                string[] comchannel = { "串口1(232)", "串口2(485)" };
                comboBox_SP.Items.Clear();
                comboBox_SP.Items.AddRange(comchannel);
                // Setting SelectedIndex raises each combo's SelectedIndexChanged handler, so the
                // handlers already run during load, including the protocol case for index 0
                // further down.
                comboBox_SP.SelectedIndex = 0;

                string[] IPmode = { "静态", "动态" };
                comboBox_IPmode.Items.Clear();
                comboBox_IPmode.Items.AddRange(IPmode);
                comboBox_IPmode.SelectedIndex = 0;
                // Item order is the device's numbering: Read_Display sets comboBox_EA to
                // southProto - 1 and Write_Display stores the index plus one, so FX3U, index 0, is
                // device value 1.
                string[] deviceProtocol = { "三菱FX3U", "三菱FX2N", "三菱FX1S", "三菱FX3S", "西门子S7_200SMART" };
                comboBox_EA.Items.Clear();
                comboBox_EA.Items.AddRange(deviceProtocol);
                comboBox_EA.SelectedIndex = 0;
                string[] deviceLink = { "串口1(232)", "串口2(485)" };
                comboBox_EL.Items.Clear();
                comboBox_EL.Items.AddRange(deviceLink);
                comboBox_EL.SelectedIndex = 0;

                // The index is stored as northProto unchanged, and
                // comboBox_ServerProtocol_SelectedIndexChanged switches on these exact texts, so
                // an item renamed here needs its case renamed there.
                string[] serverProtocol = { "透传", "金鸽云 2.0", "金鸽云 3.0", "Modbus TCP Server", "Modbus RTU Over TCP" };
                comboBox_ServerProtocol.Items.Clear();
                comboBox_ServerProtocol.Items.AddRange(serverProtocol);
                comboBox_ServerProtocol.SelectedIndex = 0;
            }
            else
            {
                // Default is still null here, so the protocol handler's call to CanMake cannot
                // restore stored values during load.
                Form_Data.English_Chinese = false;
                // button_CE_Click switches by zh and shows the other language on the button.
                zh = false;
                button_CE.Text = "中文";
                button_FE.Text = "Find Device";
                button_Read.Text = "Read Settings";
                button_Write.Text = "Save Settings";
                button_FactoryReset.Text = "Factory Reset";
                button_ChangePassword.Text = "Change Password";

                dataGridView_Display.Columns[0].HeaderText = "Device IP";
                dataGridView_Display.Columns[1].HeaderText = "Model";
                dataGridView_Display.Columns[2].HeaderText = "Name";
                dataGridView_Display.Columns[3].HeaderText = "Version";

                groupBox1.Text = "Network Settings";
                label1.Text = "IP Type";
                label2.Text = "IP Address";
                label3.Text = "Port";
                label4.Text = "Subnet Mask";
                label5.Text = "Gateway";
                label6.Text = "DNS Server";


                groupBox2.Text = "Serial Port Settings";
                label7.Text = "Serial Port";
                label8.Text = "Baud Rate";
                label9.Text = "Data Bit";
                label10.Text = "Parity Bit";
                label11.Text = "Stop Bit";

                groupBox4.Text = "Protocol";
                label_EA.Text = "Device Protocol";
                label_ServerProtocol.Text = "Server Protocol";
                label_EL.Text = "Serial Port";


                groupBox3.Text = "Server Setting";
                label12.Text = "Server IP/Domain";
                label13.Text = "Port number";
                label16.Text = "Login Message";
                label17.Text = "Log in ACK Message";
                label19.Text = "Heartbeat Packets";
                label20.Text = "Heartbeat ACK Message";
                label21.Text = "Heartbeat Interval";

                string[] comchannel = { "Serial Port 1 (232)", "Serial Port 2 (485)" };
                comboBox_SP.Items.Clear();
                comboBox_SP.Items.AddRange(comchannel);
                comboBox_SP.SelectedIndex = 0;

                string[] IPmode = { "Static", "Dynamic" };
                comboBox_IPmode.Items.Clear();
                comboBox_IPmode.Items.AddRange(IPmode);
                comboBox_IPmode.SelectedIndex = 0;

                string[] deviceProtocol = { "Mitsubishi_FX3U", "Mitsubishi_FX2N", "Mitsubishi_FX1S", "Mitsubishi_FX3S", "Siemens_S7200" };
                comboBox_EA.Items.Clear();
                comboBox_EA.Items.AddRange(deviceProtocol);
                comboBox_EA.SelectedIndex = 0;
                string[] deviceLink = { "Serial Port 1 (232)", "Serial Port 2 (485)" };
                comboBox_EL.Items.Clear();
                comboBox_EL.Items.AddRange(deviceLink);
                comboBox_EL.SelectedIndex = 0;

                string[] serverProtocol = { "Transparent Transmit", "kpiiot 2.0", "kpiiot 3.0", "Modbus TCP Server", "Modbus RTU Over TCP" };
                comboBox_ServerProtocol.Items.Clear();
                comboBox_ServerProtocol.Items.AddRange(serverProtocol);
                comboBox_ServerProtocol.SelectedIndex = 0;
            }
            // The baud, data-bit and stop-bit lists are the same in both languages; Read_Display
            // and Write_Display match them by text, such as 9600 or 8Bit, not by index.
            string[] comBaud = { "4800", "9600", "14400", "19200", "38400", "56000", "57600", "115200", "128000" };
            comboBox_Baud.Items.Clear();
            comboBox_Baud.Items.AddRange(comBaud);
            comboBox_Baud.SelectedIndex = 0;
            string[] comData = { "5Bit", "6Bit", "7Bit", "8Bit", "9Bit" };
            comboBox_DataDits.Items.Clear();
            comboBox_DataDits.Items.AddRange(comData);
            comboBox_DataDits.SelectedIndex = 0;
            // Item order does not affect storage here: Write_Display maps the texts NONE, ODD and
            // EVEN to 0, 1 and 2.
            string[] comVerify = { "NONE", "EVEN", "ODD" };
            comboBox_ParityBit.Items.Clear();
            comboBox_ParityBit.Items.AddRange(comVerify);
            comboBox_ParityBit.SelectedIndex = 0;
            string[] comStop = { "1Bit", "1.5Bit", "2Bit" };
            comboBox_StopBit.Items.Clear();
            comboBox_StopBit.Items.AddRange(comStop);
            comboBox_StopBit.SelectedIndex = 0;

            //注册包类型
            string[] TypeName = { "ASCLL", "HEX" };
            // Index 0 is ASCII and index 1 is HEX in each packet format combo; GetCommand,
            // SetCommand, the format handlers and the KeyPress handlers all test for 1.
            ASCLL_HEX_RegistrationPack.Items.Clear();
            ASCLL_HEX_RegisterResponsePack.Items.Clear();
            ASCLL_HEX_HeartBeat.Items.Clear();
            ASCLL_HEX_HeartbeatResponsePackage.Items.Clear();
            ASCLL_HEX_RegistrationPack.Items.AddRange(TypeName);
            ASCLL_HEX_RegisterResponsePack.Items.AddRange(TypeName);
            ASCLL_HEX_HeartBeat.Items.AddRange(TypeName);
            ASCLL_HEX_HeartbeatResponsePackage.Items.AddRange(TypeName);
            ASCLL_HEX_RegistrationPack.SelectedIndex = 0;
            ASCLL_HEX_RegisterResponsePack.SelectedIndex = 0;
            ASCLL_HEX_HeartBeat.SelectedIndex = 0;
            ASCLL_HEX_HeartbeatResponsePackage.SelectedIndex = 0;
        }


        /// <summary>
        /// Opens the password dialog without blocking, once a login has succeeded.
        /// </summary>
        private void button_ChangePassword_Click(object sender, EventArgs e)
        {
            if (Form_Data.password_TF == false)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("请先连接设备!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Pls connect device!!!", "Prompt");
                }
                return;
            }
            Form_ChangePasssword form_ChangePasssword = new Form_ChangePasssword();
            form_ChangePasssword.Show();
        }

        private void comboBox_IPmode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is the dynamic mode, which greys out the static address fields; they keep
            // their text, and Write_Display still checks and stores it.
            if (comboBox_IPmode.SelectedIndex == 1)
            {
                textBox_IPadder.Enabled = false;
                textBox_SM.Enabled = false;
                textBox_Gateway.Enabled = false;
                textBox_DNSserver.Enabled = false;
            }
            else
            {
                textBox_IPadder.Enabled = true;
                textBox_SM.Enabled = true;
                textBox_Gateway.Enabled = true;
                textBox_DNSserver.Enabled = true;
            }
        }

        private void button_Read_Click(object sender, EventArgs e)
        {
            if (Form_Data.password_TF == false)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("请先连接设备!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Pls connect device!!!", "Prompt");
                }
                return;
            }
            // The button is re-enabled as soon as the thread starts, not when the read ends.
            button_Read.Enabled = false;
            thread_Read = new Thread(Data_Read);
            thread_Read.IsBackground = true;
            thread_Read.Start();
            button_Read.Enabled = true;
            TakeDefault = false;

        }

        private void button_Write_Click(object sender, EventArgs e)
        {
            if (Form_Data.password_TF == false)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("请先连接设备!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Pls connect device!!!", "Prompt");
                }
                return;
            }
            // Default is taken before the write, so after saving CanMake treats the protocol just
            // saved as the device's own and refills its stored server fields when it is selected
            // again.
            Default = comboBox_ServerProtocol.Text;

            button_Write.Enabled = false;
            thread_Write = new Thread(Data_Write);
            thread_Write.IsBackground = true;
            thread_Write.Start();
            button_Write.Enabled = true;
            TakeDefault = true;
        }

        /// <summary>
        /// Both language branches take the same steps and differ only in their prompts. The reset
        /// runs on thread_Write, replacing any earlier write thread held in that field.
        /// </summary>
        private void button_FactoryReset_Click(object sender, EventArgs e)
        {

            if (Form_Data.English_Chinese)
            {
                if (Form_Data.password_TF == false)
                {
                    MessageBox.Show("请先连接设备!!!", "提示");
                    return;
                }

                DialogResult dialogResult = MessageBox.Show("确认恢复出厂设置?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.OK)
                {
                    button_Write.Enabled = false;
                    thread_Write = new Thread(Data_FactoryReset);
                    thread_Write.IsBackground = true;
                    thread_Write.Start();
                    button_Write.Enabled = true;
                }

            }
            else
            {
                if (Form_Data.password_TF == false)
                {
                    MessageBox.Show("Pls connect device!!!", "Prompt");
                    return;
                }

                DialogResult dialogResult = MessageBox.Show("Confirm to restore factory Settings?", "Prompt", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.OK)
                {
                    button_Write.Enabled = false;
                    thread_Write = new Thread(Data_FactoryReset);
                    thread_Write.IsBackground = true;
                    thread_Write.Start();
                    button_Write.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Reads the whole SysInfo block from the device in chunks of Form_Data.MAX_Read_Data bytes
        /// starting at address 0x1000, then decodes it, shows it and reports success. Any
        /// exception, including a 3-second receive timeout, stops the read and shows one failure
        /// message.
        /// </summary>
        private void Data_Read()
        {
            try
            {
                // Its own buffer, as a read and a write can run at once.
                StringBuilder StringBuilder = new StringBuilder();
                using UdpClient receiveUdp = new UdpClient();
                // An unanswered request throws after 3 seconds and the transfer fails.
                receiveUdp.Client.ReceiveTimeout = 3000;
                // 实例化发送端网络地址
                IPEndPoint sendIPEndPoint = new IPEndPoint(IPAddress.Parse(Form_Data.iPEndPoint_Address), Form_Data.Network_Port);
                IPEndPoint receiveIPEndPoint = new IPEndPoint(IPAddress.Any, 0);

                int SysInfo_Size = Marshal.SizeOf(typeof(Form_Data.SysInfo));

                // One request more than the number of whole chunks covers the remainder. A
                // 450-byte struct with 200-byte chunks gives three requests of 200, 200 and 50
                // bytes; an exact multiple makes the last request ask for zero bytes.
                int SendNumber = SysInfo_Size / Form_Data.MAX_Read_Data + 1;
                int Start_Address = 0x1000;
                int DataLen = Form_Data.MAX_Read_Data;
                string strResult = "";
                byte[] list = new byte[SysInfo_Size];
                for (int i = 0; i < SendNumber; i++)
                {
                    StringBuilder.Clear();
                    List<string> listData_Original = new List<string>();
                    if (i == SendNumber - 1)
                    {
                        // Size minus the whole-chunk part is the remainder, the same value as
                        // SysInfo_Size % MAX_Read_Data.
                        DataLen = SysInfo_Size - (SysInfo_Size / Form_Data.MAX_Read_Data) * Form_Data.MAX_Read_Data;
                    }
                    // The request has nine bytes: two fixed leading bytes, then the start address
                    // and the length as two bytes each, high byte first, then two zero bytes and a
                    // fixed trailing byte. X4 pads to four hex digits, so address 0x10C8 is sent
                    // as 10 then C8.
                    listData_Original.Add("23");
                    listData_Original.Add("03");
                    listData_Original.Add(Start_Address.ToString("X4").Substring(0, 2));
                    listData_Original.Add(Start_Address.ToString("X4").Substring(2, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(0, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(2, 2));
                    listData_Original.Add("00");
                    listData_Original.Add("00");
                    listData_Original.Add("2A");

                    byte[] buffer = new byte[listData_Original.Count];
                    for (int j = 0; j < listData_Original.Count; j++)
                    {
                        buffer[j] = Convert.ToByte(listData_Original[j], 16);
                    }
                    receiveUdp.Send(buffer, buffer.Length, sendIPEndPoint);

                    byte[] receiveByteArray;
                    // Datagrams from any address other than the device are dropped and the receive
                    // repeats; each attempt can still time out after 3 seconds.
                    do
                    {
                        receiveByteArray = receiveUdp.Receive(ref receiveIPEndPoint);
                    } while (!receiveIPEndPoint.Address.Equals(sendIPEndPoint.Address));
                    if (receiveByteArray.Length != 0)
                    {
                        // The payload starts at reply byte 6 and stops before the reply's last
                        // byte or after DataLen bytes, whichever comes first. It lands at offset i
                        // * MAX_Read_Data, where that chunk sits in the struct.
                        for (int j = 6; j < receiveByteArray.Length - 1 && j - 6 < DataLen; j++)
                        {
                            list[j - 6 + (i * Form_Data.MAX_Read_Data)] = receiveByteArray[j];
                        }
                        for (int j = 0; j < receiveByteArray.Length; j++)
                        {
                            StringBuilder.Append(receiveByteArray[j].ToString("X2") + " ");
                        }
                    }
                    strResult += StringBuilder.ToString().Replace(" ", "").Substring(12, DataLen);
                    System.Array.Clear(receiveByteArray, 0, receiveByteArray.Length);
                    // Each chunk addresses the device MAX_Read_Data bytes further on, matching the
                    // offset used in list.
                    Start_Address += Form_Data.MAX_Read_Data;
                }
                // Tool.ByteToStruct rebuilds the struct from the assembled bytes; where a reply
                // was shorter than requested, list still holds zeros.
                SysInfo = (Form_Data.SysInfo)Tool.ByteToStruct(list, SysInfo.GetType());
                // The network and serial controls are set on this thread, and the protocol and
                // server part goes to the UI thread.
                Read_Display();
                // TakeDefault is true at start and after a save, and a read button click clears it.
                // Only a read while it is set captures the protocol shown now as Default. CanMake
                // uses Default to decide whether to restore the device's stored server fields.
                if (TakeDefault)
                {
                    Default = comboBox_ServerProtocol.Text;
                    TakeDefault = false;
                }

                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("读取成功!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Read the success!!!", "Prompt");
                }
            }
            catch (Exception)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("读取失败!!!", "警告");
                }
                else
                {
                    MessageBox.Show("Read failure!!!", "warning");
                }
            }
        }
        /// <summary>
        /// Validates the form and copies it into SysInfo, then sends the serialized struct to
        /// address 0x1000 onward with the same chunking as Data_Read. Each chunk must get some
        /// reply within 3 seconds; the reply's content is not examined.
        /// </summary>
        private void Data_Write()
        {
            try
            {

                // Write_Display returns true when a field is invalid, after showing its own
                // message, so nothing is sent.
                if (Write_Display())
                {
                    return;
                }

                // Its own buffer, as a read and a write can run at once.
                StringBuilder StringBuilder = new StringBuilder();
                using UdpClient receiveUdp = new UdpClient();
                // An unanswered request throws after 3 seconds and the transfer fails.
                receiveUdp.Client.ReceiveTimeout = 3000;
                // 实例化发送端网络地址
                IPEndPoint sendIPEndPoint = new IPEndPoint(IPAddress.Parse(Form_Data.iPEndPoint_Address), Form_Data.Network_Port);
                IPEndPoint receiveIPEndPoint = new IPEndPoint(IPAddress.Any, 0);
                //计算结构体大小
                int SysInfo_Size = Marshal.SizeOf(typeof(Form_Data.SysInfo));
                byte[] SysInfo_Bytes = new byte[SysInfo_Size];


                int SendNumber = SysInfo_Size / Form_Data.MAX_Read_Data + 1;
                int Start_Address = 0x1000;
                int DataLen = Form_Data.MAX_Read_Data;
                // Tool.StructToBytes gives the bytes that are sliced into chunks below,
                // MAX_Read_Data bytes per request.
                SysInfo_Bytes = Tool.StructToBytes(SysInfo, 0);
                for (int i = 0; i < SendNumber; i++)
                {
                    StringBuilder.Clear();
                    List<string> listData_Original = new List<string>();
                    if (i == SendNumber - 1)
                    {
                        DataLen = SysInfo_Size - (SysInfo_Size / Form_Data.MAX_Read_Data) * Form_Data.MAX_Read_Data;
                    }
                    // Write frame: two fixed leading bytes, then the address and length high byte
                    // first, then DataLen bytes of SysInfo_Bytes from offset i * MAX_Read_Data,
                    // then a fixed trailing byte, so a frame is DataLen + 7 bytes.
                    listData_Original.Add("23");
                    listData_Original.Add("10");
                    listData_Original.Add(Start_Address.ToString("X4").Substring(0, 2));
                    listData_Original.Add(Start_Address.ToString("X4").Substring(2, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(0, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(2, 2));
                    for (int j = 0; j < DataLen; j++)
                    {
                        listData_Original.Add(SysInfo_Bytes[j + i * Form_Data.MAX_Read_Data].ToString("X2"));
                    }
                    listData_Original.Add("2A");
                    byte[] buffer = new byte[listData_Original.Count];
                    for (int j = 0; j < listData_Original.Count; j++)
                    {
                        buffer[j] = Convert.ToByte(listData_Original[j], 16);
                    }
                    for (int j = 0; j < buffer.Length; j++)
                    {
                        StringBuilder.Append(buffer[j].ToString("X2") + " ");
                    }
                    StringBuilder.Clear();
                    receiveUdp.Send(buffer, buffer.Length, sendIPEndPoint);
                    // Unlike Data_Read there is no filter on the sender: the first datagram from
                    // any address within 3 seconds counts as the answer.
                    byte[] receiveByteArray = receiveUdp.Receive(ref receiveIPEndPoint);
                    if (receiveByteArray.Length != 0)
                    {

                        for (int j = 0; j < receiveByteArray.Length; j++)
                        {
                            StringBuilder.Append(receiveByteArray[j].ToString("X2") + " ");
                        }
                    }
                    Start_Address += Form_Data.MAX_Read_Data;
                }
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("保存成功!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Write the success!!!", "Prompt");
                }
            }
            catch (Exception ex)
            {
                // Only the Chinese branch also shows the full exception text before the failure
                // prompt.
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show(ex.ToString());
                    MessageBox.Show("保存失败!!!", "警告");
                }
                else
                {
                    MessageBox.Show("Write failure!!!", "warning");
                }
            }
        }
        /// <summary>
        /// Reads the SysInfo-sized block that starts at device address 0 and shows it, then writes
        /// it to address 0x1000 onward, where Data_Read and Data_Write work. Both loops use the
        /// framing of those two methods; any exception stops the rest and shows one failure
        /// message.
        /// </summary>
        private void Data_FactoryReset()
        {
            try
            {
                // Its own buffer, as a read and a write can run at once.
                StringBuilder StringBuilder = new StringBuilder();
                using UdpClient receiveUdp = new UdpClient();
                // An unanswered request throws after 3 seconds and the transfer fails.
                receiveUdp.Client.ReceiveTimeout = 3000;
                // 实例化发送端网络地址
                IPEndPoint sendIPEndPoint = new IPEndPoint(IPAddress.Parse(Form_Data.iPEndPoint_Address), Form_Data.Network_Port);
                IPEndPoint receiveIPEndPoint = new IPEndPoint(IPAddress.Any, 0);

                int SysInfo_Size = Marshal.SizeOf(typeof(Form_Data.SysInfo));
                int SendNumber = SysInfo_Size / Form_Data.MAX_Read_Data + 1;
                // The read starts at address 0, not 0x1000, so its source is a different block
                // from the one Data_Read reads.
                int Start_Address = 0;
                int DataLen = Form_Data.MAX_Read_Data;
                string strResult = "";
                byte[] list = new byte[SysInfo_Size];

                for (int i = 0; i < SendNumber; i++)
                {
                    StringBuilder.Clear();
                    if (i == SendNumber - 1)
                    {
                        DataLen = SysInfo_Size - (SysInfo_Size / Form_Data.MAX_Read_Data) * Form_Data.MAX_Read_Data;
                    }
                    List<string> listData_Original = new List<string>();
                    listData_Original.Add("23");
                    listData_Original.Add("03");
                    listData_Original.Add(Start_Address.ToString("X4").Substring(0, 2));
                    listData_Original.Add(Start_Address.ToString("X4").Substring(2, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(0, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(2, 2));
                    listData_Original.Add("00");
                    listData_Original.Add("00");
                    listData_Original.Add("2A");
                    byte[] buffer = new byte[listData_Original.Count];
                    for (int j = 0; j < listData_Original.Count; j++)
                    {
                        buffer[j] = Convert.ToByte(listData_Original[j], 16);
                    }
                    receiveUdp.Send(buffer, buffer.Length, sendIPEndPoint);

                    byte[] receiveByteArray;
                    do
                    {
                        receiveByteArray = receiveUdp.Receive(ref receiveIPEndPoint);
                    } while (!receiveIPEndPoint.Address.Equals(sendIPEndPoint.Address));
                    if (receiveByteArray.Length != 0)
                    {
                        for (int j = 6; j < receiveByteArray.Length - 1 && j - 6 < DataLen; j++)
                        {
                            list[j - 6 + (i * Form_Data.MAX_Read_Data)] = receiveByteArray[j];
                        }
                        for (int j = 0; j < receiveByteArray.Length; j++)
                        {
                            StringBuilder.Append(receiveByteArray[j].ToString("X2") + " ");
                        }
                    }
                    strResult += StringBuilder.ToString().Replace(" ", "").Substring(12, DataLen);
                    System.Array.Clear(receiveByteArray, 0, receiveByteArray.Length);
                    Start_Address += Form_Data.MAX_Read_Data;
                }
                // The block read from address 0 replaces SysInfo, so the form shows those values
                // before they are written.
                SysInfo = (Form_Data.SysInfo)Tool.ByteToStruct(list, SysInfo.GetType());
                Read_Display();
                // If all its checks pass, Write_Display copies the values now on show back into
                // SysInfo, together with what it sets itself such as disDevProto, before the
                // struct is serialized.
                Write_Display();
                byte[] SysInfo_Bytes = new byte[SysInfo_Size];
                // The address and chunk size are set again because DataLen still holds the last
                // chunk's remainder from the read loop.
                Start_Address = 0x1000;
                DataLen = Form_Data.MAX_Read_Data;
                SysInfo_Bytes = Tool.StructToBytes(SysInfo, 0);
                for (int i = 0; i < SendNumber; i++)
                {
                    StringBuilder.Clear();
                    List<string> listData_Original = new List<string>();
                    if (i == SendNumber - 1)
                    {
                        DataLen = SysInfo_Size - (SysInfo_Size / Form_Data.MAX_Read_Data) * Form_Data.MAX_Read_Data;
                    }

                    listData_Original.Add("23");
                    listData_Original.Add("10");
                    listData_Original.Add(Start_Address.ToString("X4").Substring(0, 2));
                    listData_Original.Add(Start_Address.ToString("X4").Substring(2, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(0, 2));
                    listData_Original.Add(DataLen.ToString("X4").Substring(2, 2));
                    for (int j = 0; j < DataLen; j++)
                    {
                        listData_Original.Add(SysInfo_Bytes[j + i * Form_Data.MAX_Read_Data].ToString("X2"));
                    }
                    listData_Original.Add("2A");
                    byte[] buffer = new byte[listData_Original.Count];
                    for (int j = 0; j < listData_Original.Count; j++)
                    {
                        buffer[j] = Convert.ToByte(listData_Original[j], 16);
                    }
                    for (int j = 0; j < buffer.Length; j++)
                    {
                        StringBuilder.Append(buffer[j].ToString("X2") + " ");
                    }
                    StringBuilder.Clear();
                    receiveUdp.Send(buffer, buffer.Length, sendIPEndPoint);
                    byte[] receiveByteArray = receiveUdp.Receive(ref receiveIPEndPoint);
                    if (receiveByteArray.Length != 0)
                    {

                        for (int j = 0; j < receiveByteArray.Length; j++)
                        {
                            StringBuilder.Append(receiveByteArray[j].ToString("X2") + " ");
                        }
                    }

                    Start_Address += Form_Data.MAX_Read_Data;
                }
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("恢复成功!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Recover the success!!!", "Prompt");
                }
            }
            catch (Exception)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("恢复失败!!!", "警告");
                }
                else
                {
                    MessageBox.Show("Recover failure!!!", "warning");
                }
            }
        }

        /// <summary>
        /// Copies SysInfo into the controls in a fixed order, because several setters raise
        /// handlers that overwrite other controls.
        /// </summary>
        private void Read_Display()
        {
            // dev_name is a fixed-length char array; joining it and splitting at NUL drops its
            // padding.
            string[] dev_name = string.Join<char>("", SysInfo.dev_name).Split(new char[1]);
            // RowIndex has to name an existing grid row; otherwise this throws, and Data_Read
            // reports the read as failed.
            dataGridView_Display.Rows[RowIndex].Cells[2].Value = dev_name[0];
            // isAutoIp picks the mode by index, 0 static and 1 dynamic, and setting it greys or
            // enables the static fields through comboBox_IPmode_SelectedIndexChanged.
            comboBox_IPmode.SelectedIndex = Convert.ToInt32(SysInfo.net.isAutoIp);
            textBox_IPadder.Text = Tool.Int32ToIP(SysInfo.net.ip);
            textBox_Port.Text = SysInfo.net.port.ToString();
            textBox_SM.Text = Tool.Int32ToIP(SysInfo.net.netmask);
            textBox_Gateway.Text = Tool.Int32ToIP(SysInfo.net.gateway);
            textBox_DNSserver.Text = Tool.Int32ToIP(SysInfo.net.dns);

            // Selecting each port raises comboBox_SP_SelectedIndexChanged, which also loads that
            // port's values. After the loop the combos show the last port until comboBox_SP is set
            // to uartChannel below.
            for (int i = 0; i < Form_Data.MAX_UART_NUM; i++)
            {
                comboBox_SP.SelectedIndex = i;
                comboBox_Baud.Text = SysInfo.uart[i].baud.ToString();
                comboBox_DataDits.Text = SysInfo.uart[i].data_len.ToString() + "Bit";
                // verify_type 0, 1 and 2 show as NONE, ODD and EVEN; any other value leaves the
                // combo as it was.
                switch (SysInfo.uart[i].verify_type)
                {
                    case 0: comboBox_ParityBit.Text = "NONE"; break;
                    case 1: comboBox_ParityBit.Text = "ODD"; break;
                    case 2: comboBox_ParityBit.Text = "EVEN"; break;
                    default: break;
                }
                // stop_len 0, 1 and 2 show as 1Bit, 1.5Bit and 2Bit, the same texts Write_Display
                // turns back into numbers.
                switch (SysInfo.uart[i].stop_len)
                {
                    case 0: comboBox_StopBit.Text = 1.ToString() + "Bit"; break;
                    case 1: comboBox_StopBit.Text = 1.5.ToString() + "Bit"; break;
                    case 2: comboBox_StopBit.Text = 2.ToString() + "Bit"; break;
                    default: break;
                }
            }

            // Invoke runs this part on the UI thread. Called from a worker it waits until the part
            // is done; called on the UI thread it runs at once.
            Invoke(new Action(() =>
            {
                comboBox_SP.SelectedIndex = (SysInfo.uartChannel);
                comboBox_EL.SelectedIndex = (SysInfo.proto.southLink);
                // Setting northProto raises comboBox_ServerProtocol_SelectedIndexChanged, which
                // fills preset server values and clears the packet boxes, so the device's own
                // server fields are written only after this line.
                comboBox_ServerProtocol.SelectedIndex = (SysInfo.proto.northProto);
                // southProto counts from 1 in the device; a stored 0 gives index -1, which clears
                // the selection.
                comboBox_EA.SelectedIndex = (SysInfo.proto.southProto - 1);


                int comboSelectedIndex = -1;
                textBox_IP_DomainName.Text = string.Join<char>("", SysInfo.server.serverIpOrDomain);
                textBox_PortNumber.Text = SysInfo.server.serverPort.ToString();
                // A stored port of 0 shows as an empty box, so Write_Display's required-port check
                // catches it while the server group is enabled.
                if (textBox_PortNumber.Text == "0")
                {
                    textBox_PortNumber.Text = "";
                }
                // A format combo converts the text already in its box, so each box is emptied
                // before its combo is set and filled after.
                textBox_RegistrationPack.Text = textBox_RegisterResponsePack.Text = textBox_HeartBeat.Text = textBox_HeartbeatResponsePackage.Text = "";
                // GetCommand sets comboSelectedIndex to the packet's stored format, which goes to
                // the format combo while its box is still empty, so no conversion runs.
                string registerPack = GetCommand(ref comboSelectedIndex, SysInfo.server.registerPack);
                ASCLL_HEX_RegistrationPack.SelectedIndex = comboSelectedIndex;
                textBox_RegistrationPack.Text = registerPack;
                string registerPackReply = GetCommand(ref comboSelectedIndex, SysInfo.server.registerPackReply);
                ASCLL_HEX_RegisterResponsePack.SelectedIndex = comboSelectedIndex;
                textBox_RegisterResponsePack.Text = registerPackReply;
                string heartBeatPack = GetCommand(ref comboSelectedIndex, SysInfo.server.heartBeatPack);
                ASCLL_HEX_HeartBeat.SelectedIndex = comboSelectedIndex;
                textBox_HeartBeat.Text = heartBeatPack;
                string heartBeatPackReply = GetCommand(ref comboSelectedIndex, SysInfo.server.heartBeatPackReply);
                ASCLL_HEX_HeartbeatResponsePackage.SelectedIndex = comboSelectedIndex;
                textBox_HeartbeatResponsePackage.Text = heartBeatPackReply;
                textBox_HeartbeatInterval.Text = SysInfo.server.heartBeatDelay.ToString();
            }));
        }

        /// <summary>
        /// Validates the form, then copies it into SysInfo. It returns true when a check fails,
        /// after a message shown in Chinese only, and returns false once SysInfo is updated. Checks
        /// run in order and stop at the first failure.
        /// </summary>
        private bool Write_Display()
        {
            if (textBox_IPadder.Text == "")
            {
                MessageBox.Show("请输入IP地址!");
                return true;
            }
            else if (textBox_Port.Text == "")
            {
                MessageBox.Show("请输入端口!");
                return true;
            }
            else if (textBox_SM.Text == "")
            {
                MessageBox.Show("请输入子网掩码!");
                return true;
            }
            else if (textBox_Gateway.Text == "")
            {
                MessageBox.Show("请输入网关!");
                return true;
            }
            else if (textBox_DNSserver.Text == "")
            {
                MessageBox.Show("请输入DNS服务器!");
                return true;
            }
            else if (Regex.IsMatch(textBox_IPadder.Text, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$") == false)
            {
                MessageBox.Show("IP地址错误,请重新输入!!!", "警告");
                return true;
            }
            else if (!(int.Parse(textBox_Port.Text) > 0 && int.Parse(textBox_Port.Text) < 65535))
            {
                MessageBox.Show("端口错误,请重新输入!!!", "警告");
                return true;
            }
            else if (Regex.IsMatch(textBox_SM.Text, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$") == false)
            {
                MessageBox.Show("子网掩码错误,请重新输入!!!", "警告");
                return true;
            }
            else if (Regex.IsMatch(textBox_Gateway.Text, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$") == false)
            {
                MessageBox.Show("网关错误,请重新输入!!!", "警告");
                return true;
            }
            else if (Regex.IsMatch(textBox_DNSserver.Text, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$") == false)
            {
                MessageBox.Show("DNS服务器错误,请重新输入!!!", "警告");
                return true;
            }
            else if (textBox_IP_DomainName.Enabled && (textBox_IP_DomainName.Text == ("") || textBox_IP_DomainName.Text == (null)))
            {
                MessageBox.Show("IP/域名错误,请重新输入!!!", "警告");
                return true;
            }
            else if (textBox_PortNumber.Enabled && (textBox_PortNumber.Text == ("") || textBox_PortNumber.Text == (null) || !(int.Parse(textBox_PortNumber.Text) > 0 && int.Parse(textBox_PortNumber.Text) < 65535)))
            {
                MessageBox.Show("端口号错误,请重新输入!!!", "警告");
                return true;
            }
            else if (textBox_HeartbeatInterval.Enabled && (!(int.Parse(textBox_HeartbeatInterval.Text) > 0 && int.Parse(textBox_HeartbeatInterval.Text) < 10000)))
            {
                MessageBox.Show("心跳时间错误,请重新输入!!!", "警告");
                return true;
            }

            // The device name comes from the grid cell of RowIndex, so an edit in the name column
            // is saved here, fitted to 16 chars by Tool.GetFixLengthChar.
            SysInfo.dev_name = Tool.GetFixLengthChar(dataGridView_Display.Rows[RowIndex].Cells[2].Value.ToString().Trim(), 16);
            SysInfo.net.isAutoIp = Convert.ToByte(comboBox_IPmode.SelectedIndex);
            SysInfo.net.ip = Tool.IPToUInt32(textBox_IPadder.Text);
            SysInfo.net.port = Convert.ToUInt16(textBox_Port.Text);
            SysInfo.net.netmask = Tool.IPToUInt32(textBox_SM.Text);
            SysInfo.net.gateway = Tool.IPToUInt32(textBox_Gateway.Text);
            SysInfo.net.dns = Tool.IPToUInt32(textBox_DNSserver.Text);

            // Only the UART picked in comboBox_SP is updated, and the other entries keep the
            // values last read. Picking another port reloads the combos from SysInfo, so edits
            // made for one port are lost if another port is selected before saving.
            SysInfo.uartChannel = (char)(comboBox_SP.SelectedIndex);
            int comindex = comboBox_SP.SelectedIndex;
            SysInfo.uart[comindex].baud = Convert.ToUInt32(comboBox_Baud.Text);
            SysInfo.uart[comindex].data_len = Convert.ToByte(comboBox_DataDits.Text.Replace("Bit", ""));
            switch (comboBox_ParityBit.Text)
            {
                case "NONE": SysInfo.uart[comindex].verify_type = 0; break;
                case "ODD": SysInfo.uart[comindex].verify_type = 1; break;
                case "EVEN": SysInfo.uart[comindex].verify_type = 2; break;
            }
            switch (comboBox_StopBit.Text)
            {
                case "1Bit": SysInfo.uart[comindex].stop_len = 0; break;
                case "1.5Bit": SysInfo.uart[comindex].stop_len = 1; break;
                case "2Bit": SysInfo.uart[comindex].stop_len = 2; break;
            }
            // Protocol and link indexes are stored as they stand in the combo lists, so those
            // lists' item order decides the stored values.
            SysInfo.proto.southLink = (byte)comboBox_EL.SelectedIndex;
            SysInfo.proto.northProto = (byte)comboBox_ServerProtocol.SelectedIndex;
            // This reverses Read_Display: the index plus one gives southProto, so FX3U, index 0,
            // is stored as 1.
            SysInfo.proto.southProto = (byte)(comboBox_EA.SelectedIndex + 1);

            SysInfo.server.serverIpOrDomain = Tool.GetFixLengthChar(textBox_IP_DomainName.Text, Form_Data.MAX_IP_LEN);
            // An empty port box keeps the previous serverPort, as when Modbus TCP Server leaves
            // the box untouched.
            if (textBox_PortNumber.Text != "")
            {
                SysInfo.server.serverPort = Convert.ToUInt16(textBox_PortNumber.Text.Trim());
            }
            // SetCommand stores each packet with its data, length and format bytes, using the
            // format chosen in the combo beside it.
            SysInfo.server.registerPack = SetCommand(ASCLL_HEX_RegistrationPack.SelectedIndex, textBox_RegistrationPack.Text);
            SysInfo.server.registerPackReply = SetCommand(ASCLL_HEX_RegisterResponsePack.SelectedIndex, textBox_RegisterResponsePack.Text);
            SysInfo.server.heartBeatPack = SetCommand(ASCLL_HEX_HeartBeat.SelectedIndex, textBox_HeartBeat.Text);
            SysInfo.server.heartBeatPackReply = SetCommand(ASCLL_HEX_HeartbeatResponsePackage.SelectedIndex, textBox_HeartbeatResponsePackage.Text);
            SysInfo.server.heartBeatDelay = Convert.ToUInt16(textBox_HeartbeatInterval.Text.Trim());
            SysInfo.disDevProto = 0x8888;//web开启
            return false;
        }

        /// <summary>
        /// Turns one stored packet field, laid out as MAX_PACK_LEN data bytes, then a length byte,
        /// then a format byte, into the text for its box, and reports the format through style: 1
        /// for hex, 0 for text.
        /// </summary>
        private string GetCommand(ref int style, byte[] pack)
        {
            string strResult = string.Empty;
            //ASCLL还是HEX
            byte format = 0;
            byte[] packData = new byte[Form_Data.MAX_PACK_LEN];

            int len = 0;
            // A single pass copies the data area and picks up the length at index MAX_PACK_LEN and
            // the format at MAX_PACK_LEN + 1, so pack must be at least MAX_PACK_LEN + 2 bytes
            // long.
            for (int i = 0; i < Form_Data.MAX_PACK_LEN + 2; i++)
            {
                if (i < Form_Data.MAX_PACK_LEN)
                {
                    packData[i] = pack[i];
                }
                if (i == Form_Data.MAX_PACK_LEN + 1)
                {
                    format = pack[i];
                }
                if (i == Form_Data.MAX_PACK_LEN)
                {
                    len = Convert.ToInt32(pack[i]);
                }
            }
            // A stored length past the data area is clamped to MAX_PACK_LEN, so it cannot reach
            // into the length and format bytes.
            if (len > packData.Length)
            {
                len = packData.Length;
            }
            byte[] Datalist = new byte[len];
            for (int i = 0; i < len; i++)
            {
                Datalist[i] = pack[i];
            }
            // Format 1 renders the bytes as hex with Tool.ToHexString; any other format value
            // decodes them with Encoding.Default.
            if (format == 1)
            {
                strResult = Tool.ToHexString(Datalist);
                style = 1;
            }
            else
            {
                strResult = Encoding.Default.GetString(Datalist);
                style = 0;
            }
            return strResult;
        }

        /// <summary>
        /// Builds the MAX_PACK_LEN + 2 byte field that GetCommand reads back: data first, then the
        /// length byte, then the format byte.
        /// </summary>
        private byte[] SetCommand(int style, string strText)
        {
            byte[] strbyte = new byte[Form_Data.MAX_PACK_LEN + 2];
            if (style == 1)
            {
                // Hex text loses its spaces and is normalized by Tool.GetFixLengStringForByte
                // before conversion. The length byte is half the hex digit count, so six digits
                // store a length of 3.
                strText = strText.Replace(" ", "");
                strText = Tool.GetFixLengStringForByte(strText);
                strbyte = Tool.GetFixLengthByte16(strText, Form_Data.MAX_PACK_LEN + 2);
                strbyte[Form_Data.MAX_PACK_LEN] = Convert.ToByte(strText.Length / 2);
                strbyte[Form_Data.MAX_PACK_LEN + 1] = 1;
            }
            else
            {
                strbyte = Tool.GetFixLengthByte(strText, Form_Data.MAX_PACK_LEN + 2);
                // In text mode the length byte counts the characters of strText. Convert.ToByte
                // throws OverflowException for counts above 255, which ends the save in the
                // caller's catch.
                strbyte[Form_Data.MAX_PACK_LEN] = Convert.ToByte(strText.Length);
                strbyte[Form_Data.MAX_PACK_LEN + 1] = 0;
            }
            return strbyte;
        }

        /// <summary>
        /// Shows the stored settings of the newly picked UART. SysInfo.uart is null until a read
        /// fills SysInfo, and until then the combos keep their defaults. Exceptions are ignored; a
        /// language switch clears the items, which raises this handler with index -1, and the
        /// out-of-range access lands in the catch.
        /// </summary>
        private void comboBox_SP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int comindex = comboBox_SP.SelectedIndex;
                if (SysInfo.uart == null)
                {
                    return;
                }
                comboBox_Baud.Text = SysInfo.uart[comindex].baud.ToString();
                comboBox_DataDits.Text = SysInfo.uart[comindex].data_len.ToString() + "Bit";
                // Unlike Read_Display, any value other than 0 or 1 shows as EVEN here.
                if (SysInfo.uart[comindex].verify_type == 0x00)
                {
                    comboBox_ParityBit.Text = "NONE";
                }
                else if (SysInfo.uart[comindex].verify_type == 0x01)
                {
                    comboBox_ParityBit.Text = "ODD";
                }
                else
                {
                    comboBox_ParityBit.Text = "EVEN";
                }
                switch (SysInfo.uart[comindex].stop_len)
                {
                    case 0: comboBox_StopBit.Text = 1.ToString() + "Bit"; break;
                    case 1: comboBox_StopBit.Text = 1.5.ToString() + "Bit"; break;
                    case 2: comboBox_StopBit.Text = 2.ToString() + "Bit"; break;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Picks the device of the double-clicked row and starts the login exchange. Header clicks
        /// give row -1 and are ignored.
        /// </summary>
        private void dataGridView_Display_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            timer_1.Start();
            // The login flag is cleared first, so timer_1_Tick waits for this device's login
            // rather than reacting to an earlier one.
            Form_Data.password_TF = false;
            RowIndex = e.RowIndex;
            // Column 0 holds the IP that ReceiveUDP took from the reply's sender, and every later
            // transfer sends to it.
            Form_Data.iPEndPoint_Address = dataGridView_Display.Rows[e.RowIndex].Cells[0].Value.ToString();


            Form_Password form_Password = new Form_Password();
            // Password_UDP runs on a background thread, and timer_1 polls for its outcome through
            // Form_Data.password_TF.
            pwdthread = new Thread(form_Password.Password_UDP);
            pwdthread.IsBackground = true;
            pwdthread.Start();
        }

        /// <summary>
        /// Polls on the UI thread until the login flag turns true, then makes the name column
        /// editable, stops polling, aborts the login thread and reads the settings at once.
        /// Data_Read runs on the UI thread here, so the form does not respond while each chunk
        /// waits for its reply.
        /// </summary>
        private void timer_1_Tick(object sender, EventArgs e)
        {
            if (Form_Data.password_TF == true)
            {
                Column3.ReadOnly = false;
                timer_1.Stop();
                pwdthread.Abort();
                Data_Read();
            }
        }

        /// <summary>
        /// Converts the box's current text to the newly chosen format: to hex with
        /// Tool.AsciiToHexstr for index 1, back to text as UTF-8 with Tool.HexstrToAscii otherwise.
        /// An empty box is left alone, which Read_Display relies on when it sets the combo before
        /// the text; a failed conversion shows a message and leaves the text as it was.
        /// </summary>
        private void ASCLL_HEX_RegistrationPack_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBox_RegistrationPack.Text.Length <= 0)
                {
                    return;
                }
                int style = ASCLL_HEX_RegistrationPack.SelectedIndex;
                if (style == 1)
                {
                    textBox_RegistrationPack.Text = Tool.AsciiToHexstr(textBox_RegistrationPack.Text);
                }
                else
                {
                    textBox_RegistrationPack.Text = Tool.HexstrToAscii(textBox_RegistrationPack.Text, System.Text.Encoding.UTF8);
                }
            }
            catch
            {
                MessageBox.Show("转化失败！");
            }
        }

        /// <summary>
        /// Same conversion as the registration packet handler, for the register reply box.
        /// </summary>
        private void ASCLL_HEX_RegisterResponsePack_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBox_RegisterResponsePack.Text.Length <= 0)
                {
                    return;
                }
                int style = ASCLL_HEX_RegisterResponsePack.SelectedIndex;
                if (style == 1)
                {
                    textBox_RegisterResponsePack.Text = Tool.AsciiToHexstr(textBox_RegisterResponsePack.Text);
                }
                else
                {
                    textBox_RegisterResponsePack.Text = Tool.HexstrToAscii(textBox_RegisterResponsePack.Text, System.Text.Encoding.UTF8);
                }
            }
            catch
            {
                MessageBox.Show("转化失败！");
            }
        }

        private void ASCLL_HEX_OfflinePackage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
                MessageBox.Show("转化失败！");
            }
        }

        /// <summary>
        /// Same conversion as the registration packet handler, for the heartbeat box.
        /// </summary>
        private void ASCLL_HEX_HeartBeat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBox_HeartBeat.Text.Length <= 0)
                {
                    return ;
                }
                int style = ASCLL_HEX_HeartBeat.SelectedIndex;
                if (style == 1)
                {
                    textBox_HeartBeat.Text = Tool.AsciiToHexstr(textBox_HeartBeat.Text);
                }
                else
                {
                    textBox_HeartBeat.Text = Tool.HexstrToAscii(textBox_HeartBeat.Text, System.Text.Encoding.UTF8);
                }
            }
            catch
            {
                MessageBox.Show("转化失败！");
            }
        }

        /// <summary>
        /// Same conversion as the registration packet handler, for the heartbeat reply box.
        /// </summary>
        private void ASCLL_HEX_HeartbeatResponsePackage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (textBox_HeartbeatResponsePackage.Text.Length <= 0)
                {
                    return;
                }
                int style = ASCLL_HEX_HeartbeatResponsePackage.SelectedIndex;
                if (style == 1)
                {
                    textBox_HeartbeatResponsePackage.Text = Tool.AsciiToHexstr(textBox_HeartbeatResponsePackage.Text);
                }
                else
                {
                    textBox_HeartbeatResponsePackage.Text = Tool.HexstrToAscii(textBox_HeartbeatResponsePackage.Text, System.Text.Encoding.UTF8);
                }
            }
            catch
            {
                MessageBox.Show("转化失败！");
            }
        }

        /// <summary>
        /// Filters keys only in HEX mode. A space is let through only after an even number of hex
        /// digits. Hex digits and the listed control keys pass, and when the digit count is already
        /// even and the box is not empty, a space is pasted at the caret first, so typing 0, 1, 2
        /// gives 0, 01, then 01 2. Backspace returns before that step, and any other key is
        /// swallowed.
        /// </summary>
        private void textBox_RegistrationPack_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (ASCLL_HEX_RegistrationPack.SelectedIndex == 1)
            {
                if (e.KeyChar == (char)32)//空格
                {
                    if ((this.textBox_RegistrationPack.Text.Replace(" ", "").Length % 2 == 1))
                    {
                        e.Handled = true; return;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((e.KeyChar >= (char)97 && e.KeyChar <= (char)102) || (e.KeyChar >= (char)65 && e.KeyChar <= (char)70)
                    || (e.KeyChar >= (char)48 && e.KeyChar <= (char)57) || e.KeyChar == 32 || e.KeyChar == (char)0x10 ||
                                e.KeyChar == (char)0x08 || e.KeyChar == (char)0x03 ||  //BackSpace   Ctrl + C     
                                e.KeyChar == (char)0x16 || e.KeyChar == (char)0x18)//Ctrl + V   Ctrl + X                
                {
                    e.Handled = false;
                    if (e.KeyChar == (char)0x08)
                    {
                        return;
                    }
                    if ((this.textBox_RegistrationPack.Text.Replace(" ", "").Length % 2 == 0) && (textBox_RegistrationPack.TextLength > 0))//双数16进制数字自动追加空格
                    {
                        textBox_RegistrationPack.Paste(" ");
                    }
                }
                else //阻止其他任何输入
                {
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// Same hex key filter and automatic spacing as the registration packet box, for the
        /// register reply box.
        /// </summary>
        private void textBox_RegisterResponsePack_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (ASCLL_HEX_RegisterResponsePack.SelectedIndex == 1)
            {
                if (e.KeyChar == (char)32)//空格
                {
                    if ((this.textBox_RegisterResponsePack.Text.Replace(" ", "").Length % 2 == 1))
                    {
                        e.Handled = true; return;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((e.KeyChar >= (char)97 && e.KeyChar <= (char)102) || (e.KeyChar >= (char)65 && e.KeyChar <= (char)70)
                    || (e.KeyChar >= (char)48 && e.KeyChar <= (char)57) || e.KeyChar == 32 || e.KeyChar == (char)0x10 ||
                                e.KeyChar == (char)0x08 || e.KeyChar == (char)0x03 ||  //BackSpace   Ctrl + C     
                                e.KeyChar == (char)0x16 || e.KeyChar == (char)0x18)//Ctrl + V   Ctrl + X                
                {
                    e.Handled = false;
                    if (e.KeyChar == (char)0x08)
                    {
                        return;
                    }
                    if ((this.textBox_RegisterResponsePack.Text.Replace(" ", "").Length % 2 == 0) && (textBox_RegisterResponsePack.TextLength > 0))//双数16进制数字自动追加空格
                    {
                        textBox_RegisterResponsePack.Paste(" ");
                    }
                }
                else //阻止其他任何输入
                {
                    e.Handled = true;
                }
            }
        }

        private void textBox_OfflinePackage_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Same hex key filter and automatic spacing as the registration packet box, for the
        /// heartbeat box.
        /// </summary>
        private void textBox_HeartBeat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (ASCLL_HEX_HeartBeat.SelectedIndex == 1)
            {
                if (e.KeyChar == (char)32)//空格
                {
                    if ((this.textBox_HeartBeat.Text.Replace(" ", "").Length % 2 == 1))
                    {
                        e.Handled = true; return;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((e.KeyChar >= (char)97 && e.KeyChar <= (char)102) || (e.KeyChar >= (char)65 && e.KeyChar <= (char)70)
                    || (e.KeyChar >= (char)48 && e.KeyChar <= (char)57) || e.KeyChar == 32 || e.KeyChar == (char)0x10 ||
                                e.KeyChar == (char)0x08 || e.KeyChar == (char)0x03 ||  //BackSpace   Ctrl + C     
                                e.KeyChar == (char)0x16 || e.KeyChar == (char)0x18)//Ctrl + V   Ctrl + X                
                {
                    e.Handled = false;
                    if (e.KeyChar == (char)0x08)
                    {
                        return;
                    }
                    if ((this.textBox_HeartBeat.Text.Replace(" ", "").Length % 2 == 0) && (textBox_HeartBeat.TextLength > 0))//双数16进制数字自动追加空格
                    {
                        textBox_HeartBeat.Paste(" ");
                    }
                }
                else //阻止其他任何输入
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same hex key filter and automatic spacing as the registration packet box, for the
        /// heartbeat reply box.
        /// </summary>
        private void textBox_HeartbeatResponsePackage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (ASCLL_HEX_HeartbeatResponsePackage.SelectedIndex == 1)
            {
                if (e.KeyChar == (char)32)//空格
                {
                    if ((this.textBox_HeartbeatResponsePackage.Text.Replace(" ", "").Length % 2 == 1))
                    {
                        e.Handled = true; return;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((e.KeyChar >= (char)97 && e.KeyChar <= (char)102) || (e.KeyChar >= (char)65 && e.KeyChar <= (char)70)
                    || (e.KeyChar >= (char)48 && e.KeyChar <= (char)57) || e.KeyChar == 32 || e.KeyChar == (char)0x10 ||
                                e.KeyChar == (char)0x08 || e.KeyChar == (char)0x03 ||  //BackSpace   Ctrl + C     
                                e.KeyChar == (char)0x16 || e.KeyChar == (char)0x18)//Ctrl + V   Ctrl + X                
                {
                    e.Handled = false;
                    if (e.KeyChar == (char)0x08)
                    {
                        return;
                    }
                    if ((this.textBox_HeartbeatResponsePackage.Text.Replace(" ", "").Length % 2 == 0) && (textBox_HeartbeatResponsePackage.TextLength > 0))//双数16进制数字自动追加空格
                    {
                        textBox_HeartbeatResponsePackage.Paste(" ");
                    }
                }
                else //阻止其他任何输入
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Lets through letters, digits and dots, plus backspace and the copy, paste and cut keys;
        /// other characters are blocked.
        /// </summary>
        private void textBox_IP_DomainName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= (char)97 && e.KeyChar <= (char)122)
                || (e.KeyChar >= (char)65 && e.KeyChar <= (char)90)
                || (e.KeyChar >= (char)48 && e.KeyChar <= (char)57)
                || (e.KeyChar == (char)46) || (e.KeyChar == (char)0x10) || e.KeyChar == (char)0x08
                || (e.KeyChar == (char)0x03) || (e.KeyChar == (char)0x16) || e.KeyChar == (char)0x18)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digits and dots only, for the IP, mask, gateway and DNS boxes; Write_Display's pattern
        /// then checks the final shape.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= (char)48 && e.KeyChar <= (char)57) || (e.KeyChar == (char)46) || (e.KeyChar == (char)0x10) || e.KeyChar == (char)0x08 || (e.KeyChar == (char)0x03) || (e.KeyChar == (char)0x16) || e.KeyChar == (char)0x18)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }



        /// <summary>
        /// Digits only, for the server port and heartbeat interval boxes, whose ranges
        /// Write_Display checks.
        /// </summary>
        private void textBox_Digits_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar >= (char)48 && e.KeyChar <= (char)57)) || (e.KeyChar == (char)0x10) || e.KeyChar == (char)0x08 || (e.KeyChar == (char)0x03) || (e.KeyChar == (char)0x16) || e.KeyChar == (char)0x18)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Toggles the language. zh, not the button caption, decides the direction; the caption
        /// names the language the next click will select.
        /// </summary>
        private void button_CE_Click(object sender, EventArgs e)
        {
            if (button_CE.Text == "中文")
            {
                button_CE.Text = "English";//切换按钮文本
            }
            else
            {
                button_CE.Text = "中文";
            }


            if (zh == true)
            {
                Form_Data.English_Chinese = false;
                this.Text = "D225 ConfigUrationTool v1.1";
                btn_Restart.Text = "Restart";
                button_FE.Text = "Deveice Search";
                button_Read.Text = "Read Settings";
                button_Write.Text = "Save Settings";
                button_FactoryReset.Text = "Factory Reset";
                button_ChangePassword.Text = "Change Password";
                dataGridView_Display.Columns[0].HeaderText = "Device IP";
                dataGridView_Display.Columns[1].HeaderText = "Model";
                dataGridView_Display.Columns[2].HeaderText = "Name";
                dataGridView_Display.Columns[3].HeaderText = "Version";
                groupBox1.Text = "Network Settings";
                label1.Text = "IP Type";
                label2.Text = "IP Address";
                label3.Text = "TCP Port";
                label4.Text = "Subnet Mask";
                label5.Text = "Gateway";
                label6.Text = "DNS Server";
                groupBox2.Text = "Serial Port Settings";
                label7.Text = "Serial Port";
                label8.Text = "Baud Rate";
                label9.Text = "Data Bit";
                label10.Text = "Parity Bit";
                label11.Text = "Stop Bit";
                groupBox4.Text = "Protocol";
                label_EA.Text = "Device Protocol";
                label_ServerProtocol.Text = "Server Protocol";
                label_EL.Text = "Serial Port";


                groupBox3.Text = "Server Setting";
                label12.Text = "Server IP/Domain";
                label13.Text = "Port number";
                label16.Text = "Login Packets";
                label17.Text = "Log ACK Packets";
                label19.Text = "Heartbeat Packets";
                label20.Text = "Heartbeat ACK Packets";
                label21.Text = "Heartbeat Interval";

                string[] IPmode = { "Static", "Dynamic" };
                // Items.Clear resets the selection, so each combo's index is saved and restored.
                // Restoring it raises SelectedIndexChanged, so comboBox_SP reloads that port from
                // SysInfo and comboBox_ServerProtocol reruns its protocol case, refilling the
                // server fields.
                int IPmode_Index = comboBox_IPmode.SelectedIndex;
                comboBox_IPmode.Items.Clear();
                comboBox_IPmode.Items.AddRange(IPmode);
                comboBox_IPmode.SelectedIndex = IPmode_Index;

                string[] comchannel = { "Serial Port 1 (232)", "Serial Port 2 (485)" };
                int comchannel_Index = comboBox_SP.SelectedIndex;
                comboBox_SP.Items.Clear();
                comboBox_SP.Items.AddRange(comchannel);
                comboBox_SP.SelectedIndex = comchannel_Index;

                string[] deviceProtocol = { "Mitsubishi_FX3U", "Mitsubishi_FX2N", "Mitsubishi_FX1S", "Mitsubishi_FX3S", "Siemens_S7200" };
                int deviceProtocol_Index = comboBox_EA.SelectedIndex;
                comboBox_EA.Items.Clear();
                comboBox_EA.Items.AddRange(deviceProtocol);
                comboBox_EA.SelectedIndex = deviceProtocol_Index;

                string[] deviceLink = { "Serial Port 1 (232)", "Serial Port 2 (485)" };
                int deviceLink_Index = comboBox_EL.SelectedIndex;
                comboBox_EL.Items.Clear();
                comboBox_EL.Items.AddRange(deviceLink);
                comboBox_EL.SelectedIndex = deviceLink_Index;

                string[] serverProtocol = { "Transparent Transmit", "kpiiot 2.0", "kpiiot 3.0", "Modbus TCP Server", "Modbus RTU Over TCP" };
                int serverProtocol_Index = comboBox_ServerProtocol.SelectedIndex;
                comboBox_ServerProtocol.Items.Clear();
                comboBox_ServerProtocol.Items.AddRange(serverProtocol);
                comboBox_ServerProtocol.SelectedIndex = serverProtocol_Index;

                // Length hints beside the server address box and the four packet boxes.
                label24.Text = "(MAX60)";
                label15.Text = "(MAX60)";
                label18.Text = "(MAX60)";
                label22.Text = "(MAX60)";
                label23.Text = "(MAX60)";
                zh = false;
            }
            else
            {
                // Same steps as the English branch with Chinese texts, keeping each combo's index
                // the same way.
                Form_Data.English_Chinese = true;
                this.Text = "D225 配置工具 v1.1";
                btn_Restart.Text = "重启";
                button_FE.Text = "设备搜索";
                button_Read.Text = "读取参数";
                button_Write.Text = "保存参数";
                button_FactoryReset.Text = "恢复出厂";
                button_ChangePassword.Text = "修改密码";
                dataGridView_Display.Columns[0].HeaderText = "设备IP";
                dataGridView_Display.Columns[1].HeaderText = "型号";
                dataGridView_Display.Columns[2].HeaderText = "名称";
                dataGridView_Display.Columns[3].HeaderText = "版本";
                groupBox1.Text = "网络设置";
                label1.Text = "IP模式";
                label2.Text = "IP地址";
                label3.Text = "TCP端口";
                label4.Text = "子网掩码";
                label5.Text = "网关";
                label6.Text = "DNS服务器";
                groupBox2.Text = "串口设置";
                label7.Text = "串口选择";
                label8.Text = "波特率";
                label9.Text = "数据位";
                label10.Text = "校验位";
                label11.Text = "停止位";

                groupBox4.Text = "协议参数";
                label_EA.Text = "设备协议";
                label_ServerProtocol.Text = "服务器协议";
                label_EL.Text = "设备链路";

                groupBox3.Text = "服务器设置";
                label12.Text = "服务器IP/域名";
                label13.Text = "端口号";
                label16.Text = "注册包";
                label17.Text = "注册响应包";
                label19.Text = "心跳包";
                label20.Text = "心跳响应包";
                label21.Text = "心跳时间";

                string[] IPmode = { "静态", "动态" };
                int IPmode_Index = comboBox_IPmode.SelectedIndex;
                comboBox_IPmode.Items.Clear();
                comboBox_IPmode.Items.AddRange(IPmode);
                comboBox_IPmode.SelectedIndex = IPmode_Index;

                string[] comchannel = { "串口1(232)", "串口2(485)" };
                int comchannel_Index = comboBox_SP.SelectedIndex;
                comboBox_SP.Items.Clear();
                comboBox_SP.Items.AddRange(comchannel);
                comboBox_SP.SelectedIndex = comchannel_Index;

                string[] deviceProtocol = { "三菱FX3U", "三菱FX2N", "三菱FX1S", "三菱FX3S", "西门子S7_200SMART" };
                int deviceProtocol_Index = comboBox_EA.SelectedIndex;
                comboBox_EA.Items.Clear();
                comboBox_EA.Items.AddRange(deviceProtocol);
                comboBox_EA.SelectedIndex = deviceProtocol_Index;

                string[] deviceLink = { "串口1(232)", "串口2(485)" };
                int deviceLink_Index = comboBox_EL.SelectedIndex;
                comboBox_EL.Items.Clear();
                comboBox_EL.Items.AddRange(deviceLink);
                comboBox_EL.SelectedIndex = deviceLink_Index;

                string[] serverProtocol = { "透传", "金鸽云 2.0", "金鸽云 3.0", "Modbus TCP Server", "Modbus RTU Over TCP" };
                int serverProtocol_Index = comboBox_ServerProtocol.SelectedIndex;
                comboBox_ServerProtocol.Items.Clear();
                comboBox_ServerProtocol.Items.AddRange(serverProtocol);
                comboBox_ServerProtocol.SelectedIndex = serverProtocol_Index;

                label24.Text = "(最多60字节)";
                label15.Text = "(最多60字节)";
                label18.Text = "(最多60字节)";
                label22.Text = "(最多60字节)";
                label23.Text = "(最多60字节)";
                zh = true;

            }
        }

        private void comboBox_DataDits_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies presets for each protocol. It switches on the item text, so the Chinese and
        /// English names of one protocol share the same steps; a text with no case does nothing.
        /// </summary>
        private void comboBox_ServerProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = comboBox_ServerProtocol.Text;
            switch (str)
            {
                case ("Modbus RTU Over TCP"):
                    {
                        // Modbus RTU Over TCP clears the server address and port and keeps the
                        // device's TCP port box disabled.
                        textBox_Port.Enabled = false;

                        textBox_IP_DomainName.Text = "";
                        textBox_PortNumber.Text = "";
                        groupBox3.Enabled = true;
                        CanMake(true);
                        break;
                    }
                // Modbus TCP Server enables the device's TCP port box and disables the whole
                // server group, which also makes Write_Display skip its server checks.
                case ("Modbus TCP Server"):
                    {
                        textBox_Port.Enabled = true;
                        groupBox3.Enabled = false;
                        break;
                    }
                case ("金鸽云 2.0"):
                    {
                        textBox_IP_DomainName.Text = "modbus.dtuip.com";
                        textBox_PortNumber.Text = "6651";
                        groupBox3.Enabled = true;
                        textBox_Port.Enabled = false;
                        // CanMake empties the packet boxes, so the heartbeat presets come after
                        // it; if CanMake refills stored values because this protocol equals
                        // Default, the presets still replace the two heartbeat boxes.
                        CanMake(true);
                        textBox_HeartBeat.Text = "Q";
                        textBox_HeartbeatResponsePackage.Text = "A";
                        break;
                    }
                case ("kpiiot 2.0"):
                    {
                        textBox_IP_DomainName.Text = "modbus.dtuip.com";
                        textBox_PortNumber.Text = "6651";
                        groupBox3.Enabled = true;
                        textBox_Port.Enabled = false;
                        CanMake(true);
                        textBox_HeartBeat.Text = "Q";
                        textBox_HeartbeatResponsePackage.Text = "A";
                        break;
                    }

                case ("金鸽云 3.0"):
                    {
                        textBox_IP_DomainName.Text = "modbusrtu.kprtu.com";
                        textBox_PortNumber.Text = "4000";
                        groupBox3.Enabled = true;
                        textBox_Port.Enabled = false;
                        CanMake(true);
                        textBox_HeartBeat.Text = "req";
                        textBox_HeartbeatResponsePackage.Text = "res";
                        break;
                    }
                case ("kpiiot 3.0"):
                    {
                        textBox_IP_DomainName.Text = "modbusrtu.kprtu.com";
                        textBox_PortNumber.Text = "4000";
                        groupBox3.Enabled = true;
                        textBox_Port.Enabled = false;
                        CanMake(true);
                        textBox_HeartBeat.Text = "req";
                        textBox_HeartbeatResponsePackage.Text = "res";
                        break;
                    }

                case ("Transparent Transmit"):
                    {
                        // Transparent mode starts with an empty server address and port, which
                        // Write_Display then requires the user to fill in.
                        textBox_IP_DomainName.Text = "";
                        textBox_PortNumber.Text = "";
                        groupBox3.Enabled = true;
                        textBox_Port.Enabled = false;
                        CanMake(true);
                        break;
                    }

                case ("透传"):
                    {
                        textBox_IP_DomainName.Text = "";
                        textBox_PortNumber.Text = "";
                        groupBox3.Enabled = true;
                        textBox_Port.Enabled = false;
                        CanMake(true);
                        break;
                    }

            }
        }
        /// <summary>
        /// Empties the four packet boxes and enables or disables every packet control and the
        /// heartbeat interval according to b. When the selected protocol text equals Default, it
        /// then puts back the device's stored server address, port, packets and heartbeat interval
        /// from SysInfo.
        /// </summary>
        public void CanMake(bool b)
        {
            textBox_RegistrationPack.Text = "";
            textBox_RegisterResponsePack.Text = "";
            textBox_HeartBeat.Text = "";
            textBox_HeartbeatResponsePackage.Text = "";

            ASCLL_HEX_RegistrationPack.Enabled = b;
            textBox_RegistrationPack.Enabled = b;
            ASCLL_HEX_RegisterResponsePack.Enabled = b;
            textBox_RegisterResponsePack.Enabled = b;
            ASCLL_HEX_HeartBeat.Enabled = b;
            textBox_HeartBeat.Enabled = b;
            ASCLL_HEX_HeartbeatResponsePackage.Enabled = b;
            textBox_HeartbeatResponsePackage.Enabled = b;
            textBox_HeartbeatInterval.Enabled = b;
            // Default is null until the first read, so before any read this never matches.
            if (comboBox_ServerProtocol.Text== Default)
            {
                textBox_IP_DomainName.Text = string.Join<char>("", SysInfo.server.serverIpOrDomain);
                textBox_PortNumber.Text = SysInfo.server.serverPort.ToString();
                // A stored port of 0 shows as empty here too, the same as in Read_Display.
                if (textBox_PortNumber.Text == "0")
                {
                    textBox_PortNumber.Text = "";
                }
                int comboSelectedIndex = -1;
            textBox_RegistrationPack.Text = GetCommand(ref comboSelectedIndex, SysInfo.server.registerPack);
            textBox_RegisterResponsePack.Text = GetCommand(ref comboSelectedIndex, SysInfo.server.registerPackReply);
            textBox_HeartBeat.Text = GetCommand(ref comboSelectedIndex, SysInfo.server.heartBeatPack);
            textBox_HeartbeatResponsePackage.Text = GetCommand(ref comboSelectedIndex, SysInfo.server.heartBeatPackReply);
            textBox_HeartbeatInterval.Text = SysInfo.server.heartBeatDelay.ToString();        
            }
        }

        private void textBox_RegistrationPack_TextChanged(object sender, EventArgs e)
        {

        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Restart runs on the UI thread, so the form blocks for up to 3 seconds while it waits for
        /// the reply.
        /// </summary>
        private void btn_Restart_Click(object sender, EventArgs e)
        {
            Restart();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            this.button_FE = new System.Windows.Forms.Button();
            this.dataGridView_Display = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_DNSserver = new System.Windows.Forms.TextBox();
            this.textBox_Gateway = new System.Windows.Forms.TextBox();
            this.textBox_SM = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_IPadder = new System.Windows.Forms.TextBox();
            this.comboBox_IPmode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox_StopBit = new System.Windows.Forms.ComboBox();
            this.comboBox_ParityBit = new System.Windows.Forms.ComboBox();
            this.comboBox_DataDits = new System.Windows.Forms.ComboBox();
            this.comboBox_Baud = new System.Windows.Forms.ComboBox();
            this.comboBox_SP = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button_Read = new System.Windows.Forms.Button();
            this.button_Write = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ASCLL_HEX_HeartbeatResponsePackage = new System.Windows.Forms.ComboBox();
            this.ASCLL_HEX_HeartBeat = new System.Windows.Forms.ComboBox();
            this.ASCLL_HEX_RegisterResponsePack = new System.Windows.Forms.ComboBox();
            this.ASCLL_HEX_RegistrationPack = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox_HeartbeatInterval = new System.Windows.Forms.TextBox();
            this.textBox_HeartbeatResponsePackage = new System.Windows.Forms.TextBox();
            this.textBox_HeartBeat = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox_RegisterResponsePack = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox_RegistrationPack = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_PortNumber = new System.Windows.Forms.TextBox();
            this.textBox_IP_DomainName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.button_CE = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox_Port = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_ServerProtocol = new System.Windows.Forms.ComboBox();
            this.comboBox_EL = new System.Windows.Forms.ComboBox();
            this.comboBox_EA = new System.Windows.Forms.ComboBox();
            this.label_ServerProtocol = new System.Windows.Forms.Label();
            this.label_EL = new System.Windows.Forms.Label();
            this.label_EA = new System.Windows.Forms.Label();
            this.button_FactoryReset = new System.Windows.Forms.Button();
            this.timer_1 = new System.Windows.Forms.Timer(this.components);
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine();
            this.btn_Restart = new System.Windows.Forms.Button();
            this.button_ChangePassword = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Display)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_FE
            // 
            this.button_FE.Location = new System.Drawing.Point(12, 12);
            this.button_FE.Name = "button_FE";
            this.button_FE.Size = new System.Drawing.Size(95, 23);
            this.button_FE.TabIndex = 9;
            this.button_FE.Text = "设备搜索";
            this.button_FE.UseVisualStyleBackColor = true;
            this.button_FE.Click += new System.EventHandler(this.button_FE_Click);
            // 
            // dataGridView_Display
            // 
            this.dataGridView_Display.AllowUserToAddRows = false;
            this.dataGridView_Display.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView_Display.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Display.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dataGridView_Display.Location = new System.Drawing.Point(12, 41);
            this.dataGridView_Display.MultiSelect = false;
            this.dataGridView_Display.Name = "dataGridView_Display";
            this.dataGridView_Display.RowHeadersVisible = false;
            this.dataGridView_Display.RowTemplate.Height = 23;
            this.dataGridView_Display.Size = new System.Drawing.Size(413, 107);
            this.dataGridView_Display.TabIndex = 11;
            this.dataGridView_Display.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Display_CellDoubleClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "设备IP";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "型号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 120;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "名称";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 75;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "版本";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 90;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_DNSserver);
            this.groupBox1.Controls.Add(this.textBox_Gateway);
            this.groupBox1.Controls.Add(this.textBox_SM);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_IPadder);
            this.groupBox1.Controls.Add(this.comboBox_IPmode);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 151);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(413, 101);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "网络设置";
            // 
            // textBox_DNSserver
            // 
            this.textBox_DNSserver.Location = new System.Drawing.Point(309, 48);
            this.textBox_DNSserver.Name = "textBox_DNSserver";
            this.textBox_DNSserver.Size = new System.Drawing.Size(93, 21);
            this.textBox_DNSserver.TabIndex = 18;
            this.textBox_DNSserver.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBox_Gateway
            // 
            this.textBox_Gateway.Location = new System.Drawing.Point(80, 73);
            this.textBox_Gateway.Name = "textBox_Gateway";
            this.textBox_Gateway.Size = new System.Drawing.Size(93, 21);
            this.textBox_Gateway.TabIndex = 17;
            this.textBox_Gateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBox_SM
            // 
            this.textBox_SM.Location = new System.Drawing.Point(80, 46);
            this.textBox_SM.Name = "textBox_SM";
            this.textBox_SM.Size = new System.Drawing.Size(93, 21);
            this.textBox_SM.TabIndex = 16;
            this.textBox_SM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(235, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "DNS服务器";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "网关";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "子网掩码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(235, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "IP地址";
            // 
            // textBox_IPadder
            // 
            this.textBox_IPadder.Location = new System.Drawing.Point(309, 21);
            this.textBox_IPadder.Name = "textBox_IPadder";
            this.textBox_IPadder.Size = new System.Drawing.Size(93, 21);
            this.textBox_IPadder.TabIndex = 2;
            this.textBox_IPadder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // comboBox_IPmode
            // 
            this.comboBox_IPmode.FormattingEnabled = true;
            this.comboBox_IPmode.Location = new System.Drawing.Point(80, 18);
            this.comboBox_IPmode.Name = "comboBox_IPmode";
            this.comboBox_IPmode.Size = new System.Drawing.Size(93, 20);
            this.comboBox_IPmode.TabIndex = 1;
            this.comboBox_IPmode.SelectedIndexChanged += new System.EventHandler(this.comboBox_IPmode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP模式";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.comboBox_StopBit);
            this.groupBox2.Controls.Add(this.comboBox_ParityBit);
            this.groupBox2.Controls.Add(this.comboBox_DataDits);
            this.groupBox2.Controls.Add(this.comboBox_Baud);
            this.groupBox2.Controls.Add(this.comboBox_SP);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(12, 255);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(413, 114);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "串口设置";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 81);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "停止位";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(235, 55);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 22;
            this.label10.Text = "校验位";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "数据位";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(235, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "波特率";
            // 
            // comboBox_StopBit
            // 
            this.comboBox_StopBit.FormattingEnabled = true;
            this.comboBox_StopBit.Location = new System.Drawing.Point(80, 78);
            this.comboBox_StopBit.Name = "comboBox_StopBit";
            this.comboBox_StopBit.Size = new System.Drawing.Size(149, 20);
            this.comboBox_StopBit.TabIndex = 20;
            // 
            // comboBox_ParityBit
            // 
            this.comboBox_ParityBit.FormattingEnabled = true;
            this.comboBox_ParityBit.Location = new System.Drawing.Point(309, 52);
            this.comboBox_ParityBit.Name = "comboBox_ParityBit";
            this.comboBox_ParityBit.Size = new System.Drawing.Size(58, 20);
            this.comboBox_ParityBit.TabIndex = 19;
            // 
            // comboBox_DataDits
            // 
            this.comboBox_DataDits.FormattingEnabled = true;
            this.comboBox_DataDits.Location = new System.Drawing.Point(80, 52);
            this.comboBox_DataDits.Name = "comboBox_DataDits";
            this.comboBox_DataDits.Size = new System.Drawing.Size(149, 20);
            this.comboBox_DataDits.TabIndex = 18;
            this.comboBox_DataDits.SelectedIndexChanged += new System.EventHandler(this.comboBox_DataDits_SelectedIndexChanged);
            // 
            // comboBox_Baud
            // 
            this.comboBox_Baud.FormattingEnabled = true;
            this.comboBox_Baud.Location = new System.Drawing.Point(309, 24);
            this.comboBox_Baud.Name = "comboBox_Baud";
            this.comboBox_Baud.Size = new System.Drawing.Size(58, 20);
            this.comboBox_Baud.TabIndex = 17;
            // 
            // comboBox_SP
            // 
            this.comboBox_SP.FormattingEnabled = true;
            this.comboBox_SP.Location = new System.Drawing.Point(80, 26);
            this.comboBox_SP.Name = "comboBox_SP";
            this.comboBox_SP.Size = new System.Drawing.Size(149, 20);
            this.comboBox_SP.TabIndex = 16;
            this.comboBox_SP.SelectedIndexChanged += new System.EventHandler(this.comboBox_SP_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "串口选择";
            // 
            // button_Read
            // 
            this.button_Read.Location = new System.Drawing.Point(113, 12);
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(96, 23);
            this.button_Read.TabIndex = 15;
            this.button_Read.Text = "读取参数";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(215, 12);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(90, 23);
            this.button_Write.TabIndex = 16;
            this.button_Write.Text = "保存参数";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.ASCLL_HEX_HeartbeatResponsePackage);
            this.groupBox3.Controls.Add(this.ASCLL_HEX_HeartBeat);
            this.groupBox3.Controls.Add(this.ASCLL_HEX_RegisterResponsePack);
            this.groupBox3.Controls.Add(this.ASCLL_HEX_RegistrationPack);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.textBox_HeartbeatInterval);
            this.groupBox3.Controls.Add(this.textBox_HeartbeatResponsePackage);
            this.groupBox3.Controls.Add(this.textBox_HeartBeat);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.textBox_RegisterResponsePack);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.textBox_RegistrationPack);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.textBox_PortNumber);
            this.groupBox3.Controls.Add(this.textBox_IP_DomainName);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Location = new System.Drawing.Point(431, 151);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(431, 218);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "服务器设置";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(210, 57);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(59, 12);
            this.label25.TabIndex = 46;
            this.label25.Text = "(0-65535)";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(265, 25);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(77, 12);
            this.label24.TabIndex = 45;
            this.label24.Text = "(最多60字节)";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(337, 172);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 12);
            this.label23.TabIndex = 44;
            this.label23.Text = "(最多60字节)";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(337, 145);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 12);
            this.label22.TabIndex = 43;
            this.label22.Text = "(最多60字节)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(337, 114);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 42;
            this.label18.Text = "(最多60字节)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(337, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 41;
            this.label15.Text = "(最多60字节)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(213, 197);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 12);
            this.label14.TabIndex = 40;
            this.label14.Text = "(1-9999S)";
            // 
            // ASCLL_HEX_HeartbeatResponsePackage
            // 
            this.ASCLL_HEX_HeartbeatResponsePackage.FormattingEnabled = true;
            this.ASCLL_HEX_HeartbeatResponsePackage.Location = new System.Drawing.Point(138, 168);
            this.ASCLL_HEX_HeartbeatResponsePackage.Name = "ASCLL_HEX_HeartbeatResponsePackage";
            this.ASCLL_HEX_HeartbeatResponsePackage.Size = new System.Drawing.Size(69, 20);
            this.ASCLL_HEX_HeartbeatResponsePackage.TabIndex = 31;
            this.ASCLL_HEX_HeartbeatResponsePackage.SelectedIndexChanged += new System.EventHandler(this.ASCLL_HEX_HeartbeatResponsePackage_SelectedIndexChanged);
            // 
            // ASCLL_HEX_HeartBeat
            // 
            this.ASCLL_HEX_HeartBeat.FormattingEnabled = true;
            this.ASCLL_HEX_HeartBeat.Location = new System.Drawing.Point(138, 140);
            this.ASCLL_HEX_HeartBeat.Name = "ASCLL_HEX_HeartBeat";
            this.ASCLL_HEX_HeartBeat.Size = new System.Drawing.Size(69, 20);
            this.ASCLL_HEX_HeartBeat.TabIndex = 30;
            this.ASCLL_HEX_HeartBeat.SelectedIndexChanged += new System.EventHandler(this.ASCLL_HEX_HeartBeat_SelectedIndexChanged);
            // 
            // ASCLL_HEX_RegisterResponsePack
            // 
            this.ASCLL_HEX_RegisterResponsePack.FormattingEnabled = true;
            this.ASCLL_HEX_RegisterResponsePack.Location = new System.Drawing.Point(138, 110);
            this.ASCLL_HEX_RegisterResponsePack.Name = "ASCLL_HEX_RegisterResponsePack";
            this.ASCLL_HEX_RegisterResponsePack.Size = new System.Drawing.Size(69, 20);
            this.ASCLL_HEX_RegisterResponsePack.TabIndex = 28;
            this.ASCLL_HEX_RegisterResponsePack.SelectedIndexChanged += new System.EventHandler(this.ASCLL_HEX_RegisterResponsePack_SelectedIndexChanged);
            // 
            // ASCLL_HEX_RegistrationPack
            // 
            this.ASCLL_HEX_RegistrationPack.FormattingEnabled = true;
            this.ASCLL_HEX_RegistrationPack.Location = new System.Drawing.Point(138, 82);
            this.ASCLL_HEX_RegistrationPack.Name = "ASCLL_HEX_RegistrationPack";
            this.ASCLL_HEX_RegistrationPack.Size = new System.Drawing.Size(69, 20);
            this.ASCLL_HEX_RegistrationPack.TabIndex = 27;
            this.ASCLL_HEX_RegistrationPack.SelectedIndexChanged += new System.EventHandler(this.ASCLL_HEX_RegistrationPack_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(4, 197);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 25;
            this.label21.Text = "心跳时间";
            // 
            // textBox_HeartbeatInterval
            // 
            this.textBox_HeartbeatInterval.Location = new System.Drawing.Point(138, 194);
            this.textBox_HeartbeatInterval.Name = "textBox_HeartbeatInterval";
            this.textBox_HeartbeatInterval.Size = new System.Drawing.Size(69, 21);
            this.textBox_HeartbeatInterval.TabIndex = 26;
            this.textBox_HeartbeatInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Digits_KeyPress);
            // 
            // textBox_HeartbeatResponsePackage
            // 
            this.textBox_HeartbeatResponsePackage.Location = new System.Drawing.Point(212, 168);
            this.textBox_HeartbeatResponsePackage.Name = "textBox_HeartbeatResponsePackage";
            this.textBox_HeartbeatResponsePackage.Size = new System.Drawing.Size(122, 21);
            this.textBox_HeartbeatResponsePackage.TabIndex = 24;
            this.textBox_HeartbeatResponsePackage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_HeartbeatResponsePackage_KeyPress);
            // 
            // textBox_HeartBeat
            // 
            this.textBox_HeartBeat.Location = new System.Drawing.Point(212, 140);
            this.textBox_HeartBeat.Name = "textBox_HeartBeat";
            this.textBox_HeartBeat.Size = new System.Drawing.Size(122, 21);
            this.textBox_HeartBeat.TabIndex = 23;
            this.textBox_HeartBeat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_HeartBeat_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(4, 173);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 24;
            this.label20.Text = "心跳注册包";
            // 
            // textBox_RegisterResponsePack
            // 
            this.textBox_RegisterResponsePack.Location = new System.Drawing.Point(213, 110);
            this.textBox_RegisterResponsePack.Name = "textBox_RegisterResponsePack";
            this.textBox_RegisterResponsePack.Size = new System.Drawing.Size(121, 21);
            this.textBox_RegisterResponsePack.TabIndex = 22;
            this.textBox_RegisterResponsePack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_RegisterResponsePack_KeyPress);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(4, 145);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 22;
            this.label19.Text = "心跳包";
            // 
            // textBox_RegistrationPack
            // 
            this.textBox_RegistrationPack.Location = new System.Drawing.Point(212, 82);
            this.textBox_RegistrationPack.Name = "textBox_RegistrationPack";
            this.textBox_RegistrationPack.Size = new System.Drawing.Size(122, 21);
            this.textBox_RegistrationPack.TabIndex = 20;
            this.textBox_RegistrationPack.TextChanged += new System.EventHandler(this.textBox_RegistrationPack_TextChanged);
            this.textBox_RegistrationPack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_RegistrationPack_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 113);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 20;
            this.label17.Text = "注册响应包";
            // 
            // textBox_PortNumber
            // 
            this.textBox_PortNumber.Location = new System.Drawing.Point(138, 54);
            this.textBox_PortNumber.Name = "textBox_PortNumber";
            this.textBox_PortNumber.Size = new System.Drawing.Size(69, 21);
            this.textBox_PortNumber.TabIndex = 22;
            this.textBox_PortNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Digits_KeyPress);
            // 
            // textBox_IP_DomainName
            // 
            this.textBox_IP_DomainName.Location = new System.Drawing.Point(138, 22);
            this.textBox_IP_DomainName.Name = "textBox_IP_DomainName";
            this.textBox_IP_DomainName.Size = new System.Drawing.Size(121, 21);
            this.textBox_IP_DomainName.TabIndex = 20;
            this.textBox_IP_DomainName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_IP_DomainName_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 85);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 20;
            this.label16.Text = "注册包";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 57);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 17;
            this.label13.Text = "端口号";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 12);
            this.label12.TabIndex = 16;
            this.label12.Text = "服务器IP/域名";
            // 
            // button_CE
            // 
            this.button_CE.Location = new System.Drawing.Point(492, 12);
            this.button_CE.Name = "button_CE";
            this.button_CE.Size = new System.Drawing.Size(75, 23);
            this.button_CE.TabIndex = 78;
            this.button_CE.Text = "English";
            this.button_CE.UseVisualStyleBackColor = true;
            this.button_CE.Click += new System.EventHandler(this.button_CE_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.textBox_Port);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.comboBox_ServerProtocol);
            this.groupBox4.Controls.Add(this.comboBox_EL);
            this.groupBox4.Controls.Add(this.comboBox_EA);
            this.groupBox4.Controls.Add(this.label_ServerProtocol);
            this.groupBox4.Controls.Add(this.label_EL);
            this.groupBox4.Controls.Add(this.label_EA);
            this.groupBox4.Location = new System.Drawing.Point(431, 41);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(431, 107);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "协议参数";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(364, 82);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(59, 12);
            this.label26.TabIndex = 47;
            this.label26.Text = "(0-65535)";
            // 
            // textBox_Port
            // 
            this.textBox_Port.Location = new System.Drawing.Point(304, 77);
            this.textBox_Port.Name = "textBox_Port";
            this.textBox_Port.Size = new System.Drawing.Size(56, 21);
            this.textBox_Port.TabIndex = 32;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(251, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 31;
            this.label3.Text = "TCP端口";
            // 
            // comboBox_ServerProtocol
            // 
            this.comboBox_ServerProtocol.FormattingEnabled = true;
            this.comboBox_ServerProtocol.Location = new System.Drawing.Point(110, 77);
            this.comboBox_ServerProtocol.Name = "comboBox_ServerProtocol";
            this.comboBox_ServerProtocol.Size = new System.Drawing.Size(135, 20);
            this.comboBox_ServerProtocol.TabIndex = 30;
            this.comboBox_ServerProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBox_ServerProtocol_SelectedIndexChanged);
            // 
            // comboBox_EL
            // 
            this.comboBox_EL.FormattingEnabled = true;
            this.comboBox_EL.Location = new System.Drawing.Point(110, 50);
            this.comboBox_EL.Name = "comboBox_EL";
            this.comboBox_EL.Size = new System.Drawing.Size(135, 20);
            this.comboBox_EL.TabIndex = 29;
            // 
            // comboBox_EA
            // 
            this.comboBox_EA.FormattingEnabled = true;
            this.comboBox_EA.Location = new System.Drawing.Point(110, 22);
            this.comboBox_EA.Name = "comboBox_EA";
            this.comboBox_EA.Size = new System.Drawing.Size(135, 20);
            this.comboBox_EA.TabIndex = 28;
            // 
            // label_ServerProtocol
            // 
            this.label_ServerProtocol.AutoSize = true;
            this.label_ServerProtocol.Location = new System.Drawing.Point(6, 80);
            this.label_ServerProtocol.Name = "label_ServerProtocol";
            this.label_ServerProtocol.Size = new System.Drawing.Size(65, 12);
            this.label_ServerProtocol.TabIndex = 21;
            this.label_ServerProtocol.Text = "服务器协议";
            // 
            // label_EL
            // 
            this.label_EL.AutoSize = true;
            this.label_EL.Location = new System.Drawing.Point(6, 53);
            this.label_EL.Name = "label_EL";
            this.label_EL.Size = new System.Drawing.Size(53, 12);
            this.label_EL.TabIndex = 21;
            this.label_EL.Text = "设备链路";
            // 
            // label_EA
            // 
            this.label_EA.AutoSize = true;
            this.label_EA.Location = new System.Drawing.Point(6, 24);
            this.label_EA.Name = "label_EA";
            this.label_EA.Size = new System.Drawing.Size(53, 12);
            this.label_EA.TabIndex = 17;
            this.label_EA.Text = "设备协议";
            // 
            // button_FactoryReset
            // 
            this.button_FactoryReset.Location = new System.Drawing.Point(391, 12);
            this.button_FactoryReset.Name = "button_FactoryReset";
            this.button_FactoryReset.Size = new System.Drawing.Size(92, 23);
            this.button_FactoryReset.TabIndex = 18;
            this.button_FactoryReset.Text = "恢复出厂";
            this.button_FactoryReset.UseVisualStyleBackColor = true;
            this.button_FactoryReset.Click += new System.EventHandler(this.button_FactoryReset_Click);
            // 
            // timer_1
            // 
            this.timer_1.Tick += new System.EventHandler(this.timer_1_Tick);
            // 
            // skinEngine1
            // 
            this.skinEngine1.__DrawButtonFocusRectangle = true;
            this.skinEngine1.DisabledButtonTextColor = System.Drawing.Color.Gray;
            this.skinEngine1.DisabledMenuFontColor = System.Drawing.SystemColors.GrayText;
            this.skinEngine1.InactiveCaptionColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // btn_Restart
            // 
            this.btn_Restart.Location = new System.Drawing.Point(311, 12);
            this.btn_Restart.Name = "btn_Restart";
            this.btn_Restart.Size = new System.Drawing.Size(75, 23);
            this.btn_Restart.TabIndex = 79;
            this.btn_Restart.Text = "重启";
            this.btn_Restart.UseVisualStyleBackColor = true;
            this.btn_Restart.Click += new System.EventHandler(this.btn_Restart_Click);
            // 
            // button_ChangePassword
            // 
            this.button_ChangePassword.Location = new System.Drawing.Point(573, 12);
            this.button_ChangePassword.Name = "button_ChangePassword";
            this.button_ChangePassword.Size = new System.Drawing.Size(100, 23);
            this.button_ChangePassword.TabIndex = 80;
            this.button_ChangePassword.Text = "修改密码";
            this.button_ChangePassword.UseVisualStyleBackColor = true;
            this.button_ChangePassword.Click += new System.EventHandler(this.button_ChangePassword_Click);
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(868, 374);
            this.Controls.Add(this.btn_Restart);
            this.Controls.Add(this.button_ChangePassword);
            this.Controls.Add(this.button_CE);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button_FactoryReset);
            this.Controls.Add(this.button_Write);
            this.Controls.Add(this.button_Read);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView_Display);
            this.Controls.Add(this.button_FE);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "D225 配置工具v1.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Main_FormClosing);
            this.Load += new System.EventHandler(this.Form_Main_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Display)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// Starts discovery; its text doubles as the busy marker in button_FE_Click.
        /// </summary>
        private Button button_FE;
        /// <summary>
        /// Columns are device IP, model, name and version. Only the name column becomes editable,
        /// after a login, and its value is what Write_Display saves as the device name.
        /// </summary>
        private DataGridView dataGridView_Display;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox textBox_DNSserver;
        private TextBox textBox_Gateway;
        private TextBox textBox_SM;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label2;
        /// <summary>
        /// Index 0 static, 1 dynamic; matches SysInfo.net.isAutoIp.
        /// </summary>
        private ComboBox comboBox_IPmode;
        private GroupBox groupBox2;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private ComboBox comboBox_StopBit;
        private ComboBox comboBox_ParityBit;
        private ComboBox comboBox_DataDits;
        private ComboBox comboBox_Baud;
        /// <summary>
        /// Chooses which UART's settings the serial combos show and which one Write_Display saves;
        /// its index is also stored as uartChannel.
        /// </summary>
        private ComboBox comboBox_SP;
        private Label label7;
        private Button button_Read;
        private Button button_Write;
        private GroupBox groupBox3;
        private ComboBox ASCLL_HEX_HeartbeatResponsePackage;
        private ComboBox ASCLL_HEX_HeartBeat;
        private ComboBox ASCLL_HEX_RegisterResponsePack;
        private ComboBox ASCLL_HEX_RegistrationPack;
        private Label label21;
        private TextBox textBox_HeartbeatInterval;
        private TextBox textBox_HeartbeatResponsePackage;
        private TextBox textBox_HeartBeat;
        private Label label20;
        private TextBox textBox_RegisterResponsePack;
        private Label label19;
        private TextBox textBox_RegistrationPack;
        private Label label17;
        private TextBox textBox_PortNumber;
        private TextBox textBox_IP_DomainName;
        private Label label16;
        private Label label13;
        private Label label12;
        private GroupBox groupBox4;
        private ComboBox comboBox_EL;
        private ComboBox comboBox_EA;
        private Label label_ServerProtocol;
        private Label label_EL;
        private Label label_EA;
        /// <summary>
        /// Its index is stored as northProto, and its text drives the presets in
        /// comboBox_ServerProtocol_SelectedIndexChanged and the Default match in CanMake.
        /// </summary>
        private ComboBox comboBox_ServerProtocol;
        private Button button_FactoryReset;
        /// <summary>
        /// Polls the login result; a grid double-click starts it and timer_1_Tick stops it once the
        /// login flag is set.
        /// </summary>
        private System.Windows.Forms.Timer timer_1;
        private TextBox textBox_IPadder;
        private Label label14;
        /// <summary>
        /// Skin engine for the form's look; the constructor sets its skin file.
        /// </summary>
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private Button button_CE;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        /// <summary>
        /// The device's TCP port: enabled only with Modbus TCP Server, yet checked and saved by
        /// Write_Display for every protocol.
        /// </summary>
        private TextBox textBox_Port;
        private Label label3;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label18;
        private Label label15;
        private Label label25;
        private Label label26;
        private Button btn_Restart;
        private Button button_ChangePassword;
    }
}
