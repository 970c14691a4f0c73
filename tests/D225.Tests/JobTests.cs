using System.Windows.Forms;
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
                Assert.Equal("", ui.Text("textBox_IPadder"));
                Ui.Click(Ui.OpenForm("Form_Password"), "button_Cancel");
                ui.Login();
                Assert.Equal("Read the success!!!", Ui.Message());
                Assert.Equal("127.0.0.1", ui.Text("textBox_IPadder"));
                Assert.False(ui.Do(() => ui.Get<DataGridView>("dataGridView_Display").Columns[2].ReadOnly));
            }
        }

        [Fact]
        public void Change_password_needs_the_same_confirmation_and_the_next_login_the_new_one()
        {
            using (Ui ui = new Ui())
            {
                ui.Search();
                ui.Login();
                Assert.Equal("Read the success!!!", Ui.Message());
                ui.Click("button_ChangePassword");
                Form change = Ui.OpenForm("Form_ChangePasssword");
                Ui.Set(change, "textBox_NewPassword", "abc");
                Ui.Set(change, "textBox_ConfirmPassword", "abd");
                Ui.Click(change, "button_OK");
                Assert.Equal("The two passwords differ!!!", Ui.Message());
                Assert.Equal(Ui.DefaultPassword, ui.Devices[0].Password);
                Ui.Set(change, "textBox_ConfirmPassword", "abc");
                Ui.Click(change, "button_OK");
                Assert.Equal("Change the success!!!", Ui.Message());

                ui.Login(Ui.DefaultPassword);
                Assert.Equal("Wrong password!!!", Ui.Message());
                Ui.Click(Ui.OpenForm("Form_Password"), "button_Cancel");
                ui.Login("abc");
                Assert.Equal("Read the success!!!", Ui.Message());
            }
        }
    }
}
