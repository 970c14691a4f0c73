/*
 * A dialog for changing the device password; it needs a prior login. OK checks that the two boxes
 * match. It then builds a 32-byte block from the stored login password and the new one, and sends
 * it through Form_Password.Password_Send. The new password replaces Form_Data.Password only when
 * the device replies with acceptance.
 */
using System;
using System.Windows.Forms;

namespace D225.Projec_Form
{
    /// <summary>
    /// Changes the password of the logged-in device. OK sends the password-change frame, function
    /// 0x21, with the current password and the new one, 16 bytes each. The device changes its
    /// password only when the current one matches.
    /// </summary>
    public class Form_ChangePasssword : Form
    {
        private System.ComponentModel.IContainer components = null;

        public Form_ChangePasssword()
        {
            InitializeComponent();
            // A true Form_Data.English_Chinese selects the Chinese captions and prompts, and false
            // selects English. The same test guards every message box below.
            if (Form_Data.English_Chinese)
            {
                this.Text = "修改密码";
                label_NewPassword.Text = "新密码";
                label_ConfirmPassword.Text = "确认密码";
                button_OK.Text = "确定";
                button_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Change Password";
                label_NewPassword.Text = "New Password";
                label_ConfirmPassword.Text = "Confirm";
                button_OK.Text = "OK";
                button_Cancel.Text = "Cancel";
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Both boxes filled and equal, else nothing is sent.
            if (textBox_NewPassword.Text == "" || textBox_NewPassword.Text != textBox_ConfirmPassword.Text)
            {
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("两次输入的密码不一致!!!", "提示");
                }
                else
                {
                    MessageBox.Show("The two passwords differ!!!", "Prompt");
                }
                return;
            }
            // Bytes 0..15 hold the current password and bytes 16..31 hold the new one. For
            // example, "abc" fills 16..18 and leaves 19..31 zero.
            byte[] data = new byte[32];
            // Form_Data.Password is the text accepted at login, so the device can compare it with
            // its own password.
            Tool.GetFixLengthByte(Form_Data.Password, 16).CopyTo(data, 0);
            Tool.GetFixLengthByte(textBox_NewPassword.Text, 16).CopyTo(data, 16);
            // The result is false when the device refuses or stays silent for the 3-second receive
            // timeout. The dialog then stays open for another try.
            if (Form_Password.Password_Send(0x21, data))
            {
                // The stored password is updated so that a later change sends the right current
                // password.
                Form_Data.Password = textBox_NewPassword.Text;
                if (Form_Data.English_Chinese)
                {
                    MessageBox.Show("修改成功!!!", "提示");
                }
                else
                {
                    MessageBox.Show("Change the success!!!", "Prompt");
                }
                this.Close();
            }
            else if (Form_Data.English_Chinese)
            {
                MessageBox.Show("修改失败!!!", "警告");
            }
            else
            {
                MessageBox.Show("Change failure!!!", "warning");
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
        /// MaxLength 16 on both boxes matches the 16-byte password fields. AcceptButton and
        /// CancelButton tie Enter and Escape to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_NewPassword = new System.Windows.Forms.Label();
            this.textBox_NewPassword = new System.Windows.Forms.TextBox();
            this.label_ConfirmPassword = new System.Windows.Forms.Label();
            this.textBox_ConfirmPassword = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_NewPassword
            // 
            this.label_NewPassword.AutoSize = true;
            this.label_NewPassword.Location = new System.Drawing.Point(12, 18);
            this.label_NewPassword.Name = "label_NewPassword";
            this.label_NewPassword.Size = new System.Drawing.Size(41, 12);
            this.label_NewPassword.TabIndex = 0;
            this.label_NewPassword.Text = "新密码";
            // 
            // textBox_NewPassword
            // 
            this.textBox_NewPassword.Location = new System.Drawing.Point(95, 15);
            this.textBox_NewPassword.MaxLength = 16;
            this.textBox_NewPassword.Name = "textBox_NewPassword";
            this.textBox_NewPassword.PasswordChar = '*';
            this.textBox_NewPassword.Size = new System.Drawing.Size(150, 21);
            this.textBox_NewPassword.TabIndex = 1;
            // 
            // label_ConfirmPassword
            // 
            this.label_ConfirmPassword.AutoSize = true;
            this.label_ConfirmPassword.Location = new System.Drawing.Point(12, 45);
            this.label_ConfirmPassword.Name = "label_ConfirmPassword";
            this.label_ConfirmPassword.Size = new System.Drawing.Size(53, 12);
            this.label_ConfirmPassword.TabIndex = 2;
            this.label_ConfirmPassword.Text = "确认密码";
            // 
            // textBox_ConfirmPassword
            // 
            this.textBox_ConfirmPassword.Location = new System.Drawing.Point(95, 42);
            this.textBox_ConfirmPassword.MaxLength = 16;
            this.textBox_ConfirmPassword.Name = "textBox_ConfirmPassword";
            this.textBox_ConfirmPassword.PasswordChar = '*';
            this.textBox_ConfirmPassword.Size = new System.Drawing.Size(150, 21);
            this.textBox_ConfirmPassword.TabIndex = 3;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(89, 75);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(170, 75);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // Form_ChangePasssword
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(259, 110);
            this.Controls.Add(this.label_NewPassword);
            this.Controls.Add(this.textBox_NewPassword);
            this.Controls.Add(this.label_ConfirmPassword);
            this.Controls.Add(this.textBox_ConfirmPassword);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ChangePasssword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label_NewPassword;
        private TextBox textBox_NewPassword;
        private Label label_ConfirmPassword;
        private TextBox textBox_ConfirmPassword;
        private Button button_OK;
        private Button button_Cancel;
    }
}
