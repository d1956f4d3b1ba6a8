using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace XrGeocoder
{
    /// <summary>
    /// The result map: the last run's points over the background map tiles.
    /// </summary>
    public partial class frmResult : System.Windows.Forms.Form
    {
        // XYZ Web Mercator tiles of 256 px, fetched from VWORLD_TMS_URL + "/{z}/{x}/{y}.png".
        public static string VWORLD_TMS_URL = "";
        private const int TILE_SIZE = 256;
        private const int MAX_ZOOM = 18;

        // Until it is set, closing the window only hides it.
        public bool bDoClose = false;

        private class POI
        {
            public double X, Y;
            public string FullAddress;
            public bool? bVicinity;
        }

        private List<POI> listPOI = new List<POI>();

        public frmResult(frmMain parent)
        {
            InitializeComponent();
            this.Icon = parent.Icon;
        }

        public void ClearPOI()
        {
            listPOI.Clear();
        }

        /// <summary>
        /// x is the longitude and y the latitude in degrees. bVicinity null means no state.
        /// </summary>
        public void AddPOI(double x, double y, bool bRedraw, string fullAddress, bool? bVicinity)
        {
            POI poi = new POI();
            poi.X = x;
            poi.Y = y;
            poi.FullAddress = fullAddress;
            poi.bVicinity = bVicinity;
            listPOI.Add(poi);

            if (bRedraw == true)
                MapUpdate();
        }

        // World pixel position at the zoom level, Web Mercator.
        private static PointF ToPixel(double longitude, double latitude, int zoom)
        {
            double size = TILE_SIZE * Math.Pow(2, zoom);
            double lat = Math.Max(-85.05112878, Math.Min(85.05112878, latitude)) * Math.PI / 180.0;
            double px = (longitude + 180.0) / 360.0 * size;
            double py = (1.0 - Math.Log(Math.Tan(lat) + 1.0 / Math.Cos(lat)) / Math.PI) / 2.0 * size;
            return new PointF((float)px, (float)py);
        }

        private static Image DownloadTile(int z, int x, int y)
        {
            try
            {
                HttpWebRequest req = WebRequest.Create(VWORLD_TMS_URL + "/" + z + "/" + x + "/" + y + ".png") as HttpWebRequest;
                req.Timeout = 3000;
                using (HttpWebResponse rsp = req.GetResponse() as HttpWebResponse)
                using (Stream stream = rsp.GetResponseStream())
                {
                    MemoryStream ms = new MemoryStream();
                    stream.CopyTo(ms);
                    return Image.FromStream(ms);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fits the view to the points, draws the tiles and then the points. A point at 0 on
        /// either axis is a failed row (ProcessingGeocoding never returns one) and is left out.
        /// A hidden map is drawn when it is shown.
        /// </summary>
        public void MapUpdate()
        {
            if (this.Visible == false)
                return;

            List<POI> listShown = listPOI.FindAll(p => p.X != 0 && p.Y != 0);
            int nWidth = Math.Max(pbMap.ClientSize.Width, 1);
            int nHeight = Math.Max(pbMap.ClientSize.Height, 1);
            Bitmap bmp = new Bitmap(nWidth, nHeight);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                if (listShown.Count > 0)
                {
                    double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
                    foreach (POI p in listShown)
                    {
                        minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                        minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
                    }

                    // The highest zoom at which the points fit, with a margin of 40 px.
                    int zoom = MAX_ZOOM;
                    while (zoom > 0)
                    {
                        PointF a = ToPixel(minX, maxY, zoom), b = ToPixel(maxX, minY, zoom);
                        if (b.X - a.X <= nWidth - 80 && b.Y - a.Y <= nHeight - 80)
                            break;
                        zoom--;
                    }

                    PointF center = ToPixel((minX + maxX) / 2, (minY + maxY) / 2, zoom);
                    float left = center.X - nWidth / 2f, top = center.Y - nHeight / 2f;
                    int nTiles = 1 << zoom;

                    for (int ty = (int)Math.Floor(top / TILE_SIZE); ty * TILE_SIZE < top + nHeight; ty++)
                    {
                        if (ty < 0 || ty >= nTiles) continue;
                        for (int tx = (int)Math.Floor(left / TILE_SIZE); tx * TILE_SIZE < left + nWidth; tx++)
                        {
                            Image tile = DownloadTile(zoom, ((tx % nTiles) + nTiles) % nTiles, ty);
                            if (tile == null) continue;
                            g.DrawImage(tile, tx * TILE_SIZE - left, ty * TILE_SIZE - top, TILE_SIZE, TILE_SIZE);
                            tile.Dispose();
                        }
                    }

                    foreach (POI p in listShown)
                    {
                        PointF pt = ToPixel(p.X, p.Y, zoom);
                        float x = pt.X - left, y = pt.Y - top;
                        // 정좌표 blue, 인근좌표 orange, no state gray.
                        Color color = p.bVicinity == null ? Color.Gray : (p.bVicinity == true ? Color.Orange : Color.Blue);
                        using (Brush brush = new SolidBrush(color))
                            g.FillEllipse(brush, x - 5, y - 5, 10, 10);
                        g.DrawEllipse(Pens.Black, x - 5, y - 5, 10, 10);
                        if (p.FullAddress != null)
                            g.DrawString(p.FullAddress, this.Font, Brushes.Black, x + 7, y - 7);
                    }
                }
            }

            Image old = pbMap.Image;
            pbMap.Image = bmp;
            if (old != null)
                old.Dispose();
        }

        private void frmResult_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the window, until frmMain sets bDoClose to end the program.
            if (bDoClose == false)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
