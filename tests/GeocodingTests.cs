/*
 * Drives the main form through the Ui helper against the address server and checks a geocoding run
 * from end to end: the grid rows and their states, the point shapefile, and the two CSV files
 * beside it. It also checks the refusals before a run, the column layout of each method, the CSV
 * splitter and the projections behind the EPSG codes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using Xunit;

namespace XrGeocoder.Tests
{
    /// <summary>
    /// Test classes in the same xUnit collection run one at a time, so these tests never overlap
    /// with the other classes that share frmMain's static fields.
    /// </summary>
    [Collection("server")]
    public class GeocodingTests
    {
        private static string WriteCsv(string dir, params string[] lines)
        {
            string path = Path.Combine(dir, "in.csv");
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
            return path;
        }

        [Fact]
        public void RunGivesTheListTheShapefileAndTheCsvFiles()
        {
            string dir = Ui.TempDir(), shp = Path.Combine(dir, "out.shp");
            // There are three kinds of row. The first address is found exactly. The second has a
            // doubled space and an unknown house number, so the server matches it only by the text
            // before its last word (인근좌표). The third matches nothing even by prefix (실패).
            string csv = WriteCsv(dir, "이름,주소", "시청,서울특별시 중구 세종대로 110", "근처,서울특별시  중구 세종대로 999", "없음,없는 주소");
            Ui.Run(ui =>
            {
                ui.FileToOpen = csv;
                ui.Click("btnTxtFile");
                ui.Get<ComboBox>("cbAddressField").SelectedItem = "주소";
                ui.Get<TextBox>("tbResultFile").Text = shp;
                ui.Get<CheckBox>("cbTextSave").Checked = true;
                ui.Click("btnStart");

                // The run asks once to confirm the chosen address column and reports 완료 at the
                // end; no other message appears.
                Assert.Equal(new[] { "주소가 주소 필드가 맞습니까?", "완료" }, ui.Messages);
                List<string[]> rows = ui.Rows();
                Assert.Equal(new[] { "1", "시청", "서울특별시 중구 세종대로 110", "126.978388", "37.56661", "정좌표" }, rows[0]);
                Assert.Equal(new[] { "126.978388", "37.56661", "인근좌표" }, rows[1].Skip(3));
                Assert.Equal(new[] { "?", "?", "실패" }, rows[2].Skip(3));
                // A failed row is marked by a red background in the grid.
                Assert.Equal(System.Drawing.Color.Red, ui.Get<ListView>("lvAddress").Items[2].BackColor);
            });

            var features = Shapefile.ReadAllFeatures(shp);
            // Only the two rows with coordinates become features; the failed row goes to the error
            // CSV instead.
            Assert.Equal(2, features.Length);
            // The fields are the input columns plus 상태; the coordinates are kept only as the
            // geometry, not as attributes.
            Assert.Equal(new[] { "이름", "주소", "상태" }, features[0].Attributes.GetNames());
            // The address is written as given, with the doubled space, even though the server
            // matched it in normalized form.
            Assert.Equal(new object[] { "근처", "서울특별시  중구 세종대로 999", "인근좌표" }, features[1].Attributes.GetValues());
            Point point = (Point)features[0].Geometry;
            Assert.Equal(126.978388, point.X, 6);
            Assert.Equal(37.56661, point.Y, 6);

            // Found and failed rows go to two files named after the shapefile, each with the
            // grid's header; the failed row keeps its number 3.
            string[] found = File.ReadAllLines(shp + ".csv"), failed = File.ReadAllLines(shp + ".err.csv");
            Assert.Equal(new[] { "No,이름,주소,경도,위도,상태", "1,시청,서울특별시 중구 세종대로 110,126.978388,37.56661,정좌표", "2,근처,서울특별시  중구 세종대로 999,126.978388,37.56661,인근좌표" }, found);
            Assert.Equal(new[] { "No,이름,주소,경도,위도,상태", "3,없음,없는 주소,?,?,실패" }, failed);
        }

        [Fact]
        public void CsvSplittingKeepsQuotedCommas()
        {
            Ui.Run(ui =>
            {
                // SeperateStringWithComma is private, so it is reached by reflection and invoked
                // on the test's form.
                MethodInfo split = typeof(frmMain).GetMethod("SeperateStringWithComma", BindingFlags.Instance | BindingFlags.NonPublic);
                // A quoted field keeps its comma and loses its quotes.
                Assert.Equal(new[] { "a", "b,c", "d" }, (List<string>)split.Invoke(ui.Main, new object[] { "a,\"b,c\",d" }));
                // A trailing comma gives an empty last field.
                Assert.Equal(new[] { "a", "" }, (List<string>)split.Invoke(ui.Main, new object[] { "a," }));
            });
        }

        /// <summary>
        /// Each case projects longitude 127 and latitude 37.5 and compares to two decimals; for
        /// 3857, x is 6378137 × 127 × π/180 = 14137575.33.
        /// </summary>
        [Theory]
        [InlineData("5179", 955804.82, 1944643.72)]
        [InlineData("5174", 199744.46, 444510.07)]
        [InlineData("3857", 14137575.33, 4509031.39)]
        public void EpsgCodesProjectAsProjDoes(string epsg, double x, double y)
        {
            Ui.Run(ui =>
            {
                double dX = 127.0, dY = 37.5;
                // EPSGs is keyed by the code as text; To takes degrees, turns them into radians
                // for PROJ and overwrites both values.
                frmMain.EPSGs[epsg].To(ref dX, ref dY);
                Assert.Equal(x, dX, 2);
                Assert.Equal(y, dY, 2);
            });
        }

        [Fact]
        public void RunStopsWithoutResultPathOnExistingResultAndWithoutRows()
        {
            string dir = Ui.TempDir(), existing = Path.Combine(dir, "old.shp");
            // An empty old.shp is enough to trip the existing-file check.
            File.WriteAllText(existing, "");
            Ui.Run(ui =>
            {
                // The three clicks meet three checks in order: no result path, a result file that
                // already exists, then no loaded input; each one stops the run.
                ui.Click("btnStart");
                ui.Get<TextBox>("tbResultFile").Text = existing;
                ui.Click("btnStart");
                ui.Get<TextBox>("tbResultFile").Text = Path.Combine(dir, "new.shp");
                ui.Click("btnStart");
                Assert.Equal(new[] { "결과 SHP 파일을 지정해주세요.", "결과 SHP이 이미 존재합니다.", "입력 데이터를 지정해 주세요." }, ui.Messages);
                // The last refusal comes before anything is written, so new.shp is never created.
                Assert.False(File.Exists(Path.Combine(dir, "new.shp")));
            });
        }

        [Fact]
        public void MethodSwitchGivesTheOutputColumnsOfThatMethod()
        {
            // The file has no address column, so it is loaded while method index 1 is selected.
            string csv = WriteCsv(Ui.TempDir(), "이름,경도,위도", "시청,126.9784,37.5667");
            Ui.Run(ui =>
            {
                ComboBox method = ui.Get<ComboBox>("cbMethod");
                method.SelectedIndex = 1;
                ui.FileToOpen = csv;
                ui.Click("btnTxtFile");
                // Switching method rebuilds the columns from the loaded file's header: index 0
                // appends 경도, 위도 and 상태 (keyed _State), and index 1 appends 지번주소 and 도로명주소.
                method.SelectedIndex = 0;
                var columns = ui.Get<ListView>("lvAddress").Columns;
                Assert.Equal(new[] { "No", "이름", "경도", "위도", "경도", "위도", "상태" }, columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(6, columns.IndexOfKey("_State"));
                method.SelectedIndex = 1;
                Assert.Equal(new[] { "No", "이름", "경도", "위도", "지번주소", "도로명주소" }, columns.Cast<ColumnHeader>().Select(c => c.Text));
            });
        }
    }
}
