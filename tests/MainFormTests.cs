/*
 * Checks that the shown main form takes its title, both DB dates, the notice and the geocoder
 * address from the server's config text, and that the map button starts disabled.
 */
using System.Windows.Forms;
using Xunit;

namespace XrGeocoder.Tests
{
    [Collection("server")]
    public class MainFormTests
    {
        [Fact]
        public void ShownFormLoadsTheStandInConfig()
        {
            Ui.Run(ui =>
            {
                Assert.EndsWith("(Local Version)", ui.Main.Text);
                Assert.Equal("도로명 DB 구축 일자 : 2026년 11월", ui.Get<Label>("lblRoadDB").Text);
                Assert.Equal("지적도 DB 구축 일자 : 2026년 10월", ui.Get<Label>("lblCadastralDB").Text);
                Assert.StartsWith("로컬 대체 서버입니다.", ui.Get<Label>("lblNotice").Text);
                Assert.Equal("http://localhost:3224", frmMain.GEOCODER_SERVER_URL);
                Assert.False(ui.Get<Button>("btnMapView").Enabled);
            });
        }
    }
}
