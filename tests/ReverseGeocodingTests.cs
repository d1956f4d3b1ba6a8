/*
 * Drives a full run of the main form against a three-row CSV whose second row has a non-numeric
 * longitude, then checks the list, the shapefile and the two CSV files the run writes. Start is
 * pressed once before the coordinate fields are chosen, which only raises a message, and again
 * after they are set, which runs the job.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NetTopologySuite.IO.Esri;
using Xunit;

namespace XrGeocoder.Tests
{
    /// <summary>
    /// Joins the collection that shares ServerFixture, so the server runs for the whole test.
    /// </summary>
    [Collection("server")]
    public class ReverseGeocodingTests
    {
        [Fact]
        public void RunGivesAddressesTheShapefileAndTheCsvFiles()
        {
            string dir = Ui.TempDir(), csv = Path.Combine(dir, "in.csv"), shp = Path.Combine(dir, "out.shp");
            // Written without a byte-order mark, so the first header name is exactly 이름, the name
            // the shapefile attributes are compared with below.
            File.WriteAllLines(csv, new[] { "이름,경도,위도", "시청,126.9784,37.5667", "오류,동쪽,37.5", "경복궁,126.9770,37.5797" }, new UTF8Encoding(false));
            Ui.Run(ui =>
            {
                ui.Get<ComboBox>("cbMethod").SelectedIndex = 1;
                ui.FileToOpen = csv;
                ui.Click("btnTxtFile");
                ui.Get<TextBox>("tbResultFile").Text = shp;
                ui.Get<CheckBox>("cbTextSave").Checked = true;
                ui.Click("btnStart");
                ui.Get<ComboBox>("cbLongitudeField").SelectedItem = "경도";
                ui.Get<ComboBox>("cbLatitudeField").SelectedItem = "위도";
                ui.Click("btnStart");

                // Ui answers every message box with Yes, so the question whether 경도 and 위도 are the
                // right fields lets the run go on to 완료.
                Assert.Equal(new[] { "경도와 위도에 대한 필드를 옳바르게 지정해 주세요.", "경도가 경도, 위도가 위도에 대한 필드가 맞습니까?", "완료" }, ui.Messages);
                List<string[]> rows = ui.Rows();
                Assert.Equal(new[] { "서울특별시 중구 태평로1가 31", "서울특별시 중구 세종대로 110" }, rows[0].Skip(4).Take(2));
                // The row whose longitude is 동쪽 gets ? for both addresses and a red background.
                Assert.Equal(new[] { "?", "?" }, rows[1].Skip(4).Take(2));
                Assert.Equal(System.Drawing.Color.Red, ui.Get<ListView>("lvAddress").Items[1].BackColor);
                Assert.Equal(new[] { "서울특별시 종로구 세종로 1-91", "서울특별시 종로구 사직로 161" }, rows[2].Skip(4).Take(2));
            });

            // Only the two rows with valid coordinates become features, and the longitude and
            // latitude columns are not kept as attributes.
            var features = Shapefile.ReadAllFeatures(shp);
            Assert.Equal(2, features.Length);
            Assert.Equal(new[] { "이름", "addr_parc", "addr_road" }, features[0].Attributes.GetNames());
            Assert.Equal(new object[] { "경복궁", "서울특별시 종로구 세종로 1-91", "서울특별시 종로구 사직로 161" }, features[1].Attributes.GetValues());
            Assert.Equal(126.9784, features[0].Geometry.Coordinate.X, 6);

            // Each line of the output CSV starts with the input row number, 1 and 3 here, while
            // row 2 goes to the .err.csv with its fields and ? addresses.
            Assert.Equal(new[] { "1,", "3," }, File.ReadAllLines(shp + ".csv").Skip(1).Select(l => l.Substring(0, 2)));
            Assert.Equal(new[] { "2,오류,동쪽,37.5,?,?," }, File.ReadAllLines(shp + ".err.csv").Skip(1));
        }
    }
}
