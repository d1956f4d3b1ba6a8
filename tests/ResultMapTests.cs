/*
 * Checks the online path of a run. With the connectivity flag set by reflection, a geocoding run
 * opens the result map with a point for each row and draws tiles and colored markers, and closing
 * the map only hides it. Outside the usable hours, both geocoding and reverse geocoding stop,
 * leaving the form usable and the shapefiles empty.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NetTopologySuite.IO.Esri;
using Xunit;

namespace XrGeocoder.Tests
{
    // The machine has no garammap.example, so these set the form's connectivity flag.
    [Collection("server")]
    public class ResultMapTests
    {
        private static void StartOnlineRun(Ui ui, string dir)
        {
            string csv = Path.Combine(dir, "in.csv");
            // The first address is found exactly, the second only by its prefix (checked below),
            // and the third fails.
            File.WriteAllLines(csv, new[] { "주소", "서울특별시 중구 세종대로 110", "부산광역시 연제구 중앙대로 1", "없는 주소" }, new UTF8Encoding(false));
            // bInternetConnected is private; setting it to true makes the run take the branch that
            // shows the result map.
            typeof(frmMain).GetField("bInternetConnected", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(ui.Main, true);
            ui.FileToOpen = csv;
            ui.Click("btnTxtFile");
            ui.Get<TextBox>("tbResultFile").Text = Path.Combine(dir, "out.shp");
            ui.Click("btnStart");
        }

        private static bool HasColor(Bitmap bmp, Color color)
        {
            // Scans the pixels column by column and stops at the first exact ARGB match.
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void RunShowsItsPointsOverTheTilesAndClosingHides()
        {
            Ui.Run(ui =>
            {
                StartOnlineRun(ui, Ui.TempDir());
                // Unlike the run in GeocodingTests, no 완료 message is expected here.
                Assert.Equal(new[] { "주소가 주소 필드가 맞습니까?" }, ui.Messages);
                frmResult map = ui.Get<frmResult>("frmResult");
                Assert.True(map.Visible);
                IList points = (IList)Ui.Field(map, "listPOI");
                // All three rows are added to the map, the failed one included.
                Assert.Equal(3, points.Count);
                Assert.Equal(129.075087, (double)Ui.Field(points[1], "X"), 6);
                Assert.Equal(35.179816, (double)Ui.Field(points[1], "Y"), 6);
                // The prefix-only match is stored as a vicinity point, which MapUpdate draws in
                // orange.
                Assert.Equal(true, (bool?)Ui.Field(points[1], "bVicinity"));

                Bitmap bmp = (Bitmap)((PictureBox)Ui.Field(map, "pbMap")).Image;
                // A pixel of the tile color shows that at least one tile was drawn under the
                // markers.
                Assert.True(HasColor(bmp, Color.FromArgb(238, 238, 230)), "tile");
                Assert.True(HasColor(bmp, Color.Blue), "exact point");
                Assert.True(HasColor(bmp, Color.Orange), "nearby point");

                // With bDoClose still false, Close only hides the form, so btnMapView can show the
                // same instance again.
                map.Close();
                Assert.False(map.Visible);
                Assert.False(map.IsDisposed);
                ui.Click("btnMapView");
                Assert.True(map.Visible);
            });
        }

        [Fact]
        public void RunsStopOutsideTheUsableHoursWithTheFormUsableAndTheShapefileClosed()
        {
            string dir = Ui.TempDir(), csv = Path.Combine(dir, "coords.csv");
            File.WriteAllLines(csv, new[] { "경도,위도", "126.9784,37.5667" }, new UTF8Encoding(false));
            Ui.Run(ui =>
            {
                // Start and end are both set to twelve hours from now, so the current hour falls
                // outside them; at 9 o'clock, both become 21.
                frmMain.USEABLE_START_HOUR_TIME = frmMain.USEABLE_END_HOUR_TIME = (DateTime.Now.Hour + 12) % 24;
                string hours = "Geocoder-Xr은 " + frmMain.USEABLE_START_HOUR_TIME + "시부터 " + frmMain.USEABLE_END_HOUR_TIME + "시까지 사용할 수 있도록 설정되어 있습니다.\n";
                StartOnlineRun(ui, dir);
                Assert.Equal(hours, ui.Messages[1]);
                // The first row's longitude cell stays empty because the run stopped before
                // geocoding it.
                Assert.Equal("", ui.Rows()[0][2]);
                Assert.True(ui.Get<Button>("btnClose").Enabled);

                // The second run uses method index 1 on a longitude and latitude file, with the
                // latitude column picked explicitly.
                ui.Get<ComboBox>("cbMethod").SelectedIndex = 1;
                ui.FileToOpen = csv;
                ui.Click("btnTxtFile");
                ui.Get<ComboBox>("cbLatitudeField").SelectedItem = "위도";
                ui.Get<TextBox>("tbResultFile").Text = Path.Combine(dir, "reverse.shp");
                ui.Click("btnStart");
                // The same hours message also stops the reverse run.
                Assert.Equal(hours, ui.Messages[3]);
                Assert.True(ui.Get<Button>("btnClose").Enabled);
            });
            // Both shapefiles can be read and hold no features, so each stopped run still closed
            // its writer.
            Assert.Empty(Shapefile.ReadAllFeatures(Path.Combine(dir, "out.shp")));
            Assert.Empty(Shapefile.ReadAllFeatures(Path.Combine(dir, "reverse.shp")));
        }
    }
}
