/*
 * A login dialog for the selected device. It also holds the UDP request/reply helper that the
 * password-change dialog reuses. Each call opens a fresh UdpClient and sends one frame to
 * Form_Data.iPEndPoint_Address on Form_Data.Network_Port. It then waits up to 3 seconds for a
 * single reply and reads the result byte. A successful login stores the typed text in
 * Form_Data.Password for later password changes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace D225.Projec_Form
{
    /// <summary>
    /// Asks for the password of the device chosen in the grid. OK sends the login frame, function
    /// 0x20, and the dialog closes only when the device accepts the password.
    /// </summary>
    public class Form_Password : Form
    {
        private System.ComponentModel.IContainer components = null;

        public Form_Password()
        {
            InitializeComponent();
            if (Form_Data.English_Chinese)
            {
                this.Text = "登录设备";
                label_Password.Text = "设备密码";
                button_OK.Text = "确定";
                button_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Login";
                label_Password.Text = "Password";
                button_OK.Text = "OK";
                button_Cancel.Text = "Cancel";
            }
        }

        /// <summary>
        /// Runs on its own thread and shows the dialog modally there. password_TF is set only once
        /// the dialog has closed, because timer_1 aborts this thread as soon as it sees it.
        /// </summary>
        public void Password_UDP()
        {
            // ShowDialog blocks this thread until OK or Cancel sets DialogResult, and only OK
            // counts as a login.
            if (ShowDialog() == DialogResult.OK)
            {
                Form_Data.password_TF = true;
            }
        }

        /// <summary>
        /// Sends one password frame to the selected device: 0x23, function, 2-byte address 0,
        /// 2-byte length, the data, then 0x2A. The device answers with the same six leading bytes,
        /// then 1 (accepted) or 0 (refused), then 0x2A.
        /// </summary>
        internal static bool Password_Send(byte function, byte[] data)
        {
            // Every frame gets its own UdpClient and closes it before returning, so no socket
            // outlives a call.
            UdpClient receiveUdp = new UdpClient();
            receiveUdp.Client.ReceiveTimeout = 3000;
            // 实例化发送端网络地址
            IPEndPoint sendIPEndPoint = new IPEndPoint(IPAddress.Parse(Form_Data.iPEndPoint_Address), Form_Data.Network_Port);
            // The reply is taken from whichever endpoint answers first, with no check of the
            // sender.
            IPEndPoint receiveIPEndPoint = new IPEndPoint(IPAddress.Any, 0);
            // The high length byte is fixed at 0, so the data must stay under 256 bytes. A login
            // frame is 23 20 00 00 00 10, then 16 password bytes, then 2A, 23 bytes in all.
            List<byte> buffer = new List<byte> { 0x23, function, 0x00, 0x00, 0x00, (byte)data.Length };
            buffer.AddRange(data);
            buffer.Add(0x2A);
            receiveUdp.Send(buffer.ToArray(), buffer.Count, sendIPEndPoint);
            byte[] receiveByteArray;
            try
            {
                // Receive waits for one datagram and throws SocketException after the 3000 ms
                // ReceiveTimeout.
                receiveByteArray = receiveUdp.Receive(ref receiveIPEndPoint);
            }
            catch (SocketException)
            {
                // No reply within 3 seconds: the password counts as not accepted.
                receiveByteArray = new byte[0];
            }
            receiveUdp.Close();
            // Index 6 is the first byte after the echoed six-byte header. A reply of 8 bytes
            // ending in 01 2A means accepted. Empty or shorter replies count as refused.
            return receiveByteArray.Length > 6 && receiveByteArray[6] == 1;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The password travels as 16 bytes, zero-padded.
            if (Password_Send(0x20, Tool.GetFixLengthByte(textBox_Password.Text, 16)))
            {
                // The password is kept so that Form_ChangePasssword can send it as the current
                // one.
                Form_Data.Password = textBox_Password.Text;
                // Setting DialogResult closes the modal dialog and makes ShowDialog in
                // Password_UDP return OK.
                DialogResult = DialogResult.OK;
            }
            else if (Form_Data.English_Chinese)
            {
                MessageBox.Show("密码错误!!!", "提示");
            }
            else
            {
                MessageBox.Show("Wrong password!!!", "Prompt");
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog without touching password_TF or the stored password.
            DialogResult = DialogResult.Cancel;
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

        private void InitializeComponent()
        {
            this.label_Password = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new System.Drawing.Point(12, 18);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(53, 12);
            this.label_Password.TabIndex = 0;
            this.label_Password.Text = "设备密码";
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(80, 15);
            this.textBox_Password.MaxLength = 16;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(150, 21);
            this.textBox_Password.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(74, 48);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(155, 48);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // Form_Password
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 83);
            this.Controls.Add(this.label_Password);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Password";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录设备";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label_Password;
        private TextBox textBox_Password;
        private Button button_OK;
        private Button button_Cancel;
    }
}
