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
    }
}
