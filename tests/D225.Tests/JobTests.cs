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
    }
}
