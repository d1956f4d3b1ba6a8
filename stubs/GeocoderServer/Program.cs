// Stand-in for the company's geocoding server (GARAMMAP-XR), on this machine's loopback only.
// It serves the config text (config.txt), geocoding and reverse geocoding over a small address
// table (addresses.csv: road address, parcel address, longitude, latitude), one plain map tile
// for every tile path, and an NTP reply with this machine's clock. Not the real server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GeocoderServer
{
    public class Server
    {
        // 3224: the offline config and the geocoder; 8080: the online config; 80: the
        // connectivity check of the online mode.
        public static readonly int[] HttpPorts = { 3224, 8080, 80 };
        public const double MAX_REVERSE_DISTANCE_METERS = 200;

        private readonly string strDataDir;
        private readonly List<string[]> listAddress = new List<string[]>();
        private readonly List<TcpListener> listListener = new List<TcpListener>();
        private UdpClient udpNtp;

        public Server(string dataDir)
        {
            strDataDir = dataDir;
            foreach (string strLine in File.ReadAllLines(Path.Combine(dataDir, "addresses.csv"), Encoding.UTF8))
            {
                string[] arrField = strLine.Split(',');
                if (arrField.Length == 4)
                    listAddress.Add(arrField);
            }
        }

        public void Start()
        {
            foreach (int nPort in HttpPorts)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, nPort);
                listener.Start();
                listListener.Add(listener);
                new Thread(() => AcceptLoop(listener)) { IsBackground = true }.Start();
            }
            udpNtp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123));
            new Thread(NtpLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            foreach (TcpListener listener in listListener)
                listener.Stop();
            listListener.Clear();
            udpNtp.Close();
        }

        private void AcceptLoop(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string strRequest = reader.ReadLine();
                    if (strRequest == null)
                        return;
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }

                    string[] arrPart = strRequest.Split(' ');
                    string strStatus = "200 OK", strType = "text/plain; charset=utf-8";
                    byte[] body = Answer(arrPart.Length > 1 ? arrPart[1] : "/", ref strStatus, ref strType);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + strStatus + "\r\nContent-Type: " + strType +
                        "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        private byte[] Answer(string strTarget, ref string strStatus, ref string strType)
        {
            int nQuery = strTarget.IndexOf('?');
            string strPath = nQuery == -1 ? strTarget : strTarget.Substring(0, nQuery);

            if (strPath.EndsWith("/Geocoder-Xr"))
                return File.ReadAllBytes(Path.Combine(strDataDir, "config.txt"));
            if (strPath.StartsWith("/tiles/") && strPath.EndsWith(".png"))
            {
                strType = "image/png";
                return File.ReadAllBytes(Path.Combine(strDataDir, "tile.png"));
            }
            if (strPath == "/Gp" && nQuery != -1)
            {
                // Parameters are separated by ';', each name=value, the value percent-encoded UTF-8.
                Dictionary<string, string> dictParam = new Dictionary<string, string>();
                foreach (string strParam in strTarget.Substring(nQuery + 1).Split(';'))
                {
                    int nEqual = strParam.IndexOf('=');
                    if (nEqual > 0)
                        dictParam[strParam.Substring(0, nEqual)] = Uri.UnescapeDataString(strParam.Substring(nEqual + 1));
                }
                string strCommand;
                dictParam.TryGetValue("command", out strCommand);
                if (strCommand == "gc" && dictParam.ContainsKey("addr"))
                    return Encoding.UTF8.GetBytes(Geocode(dictParam["addr"]));
                double dLongitude, dLatitude;
                if (strCommand == "revgc" && dictParam.ContainsKey("h") && dictParam.ContainsKey("v") &&
                    double.TryParse(dictParam["h"], NumberStyles.Float, CultureInfo.InvariantCulture, out dLongitude) &&
                    double.TryParse(dictParam["v"], NumberStyles.Float, CultureInfo.InvariantCulture, out dLatitude))
                    return Encoding.UTF8.GetBytes(ReverseGeocode(dLongitude, dLatitude));
            }
            strStatus = "404 Not Found";
            return Encoding.UTF8.GetBytes("Not Found");
        }

        private static string Normalize(string strAddress)
        {
            return Regex.Replace(strAddress.Trim(), @"\s+", " ");
        }

        // An address equal to a row's road or parcel address is found exactly; else one whose
        // text without its last word begins a row's address is found nearby.
        public string Geocode(string strAddress)
        {
            string strWanted = Normalize(strAddress);
            string[] arrFound = listAddress.Find(row => Normalize(row[0]) == strWanted || Normalize(row[1]) == strWanted);
            bool bVicinity = false;
            int nLastSpace = strWanted.LastIndexOf(' ');
            if (arrFound == null && nLastSpace > 0)
            {
                string strPrefix = strWanted.Substring(0, nLastSpace);
                arrFound = listAddress.Find(row => Normalize(row[0]).StartsWith(strPrefix) || Normalize(row[1]).StartsWith(strPrefix));
                bVicinity = true;
            }
            if (arrFound == null)
                return "<RESULT><FULL_ADDRESS></FULL_ADDRESS></RESULT>";
            return "<RESULT><COORDINATE>(" + arrFound[2] + "," + arrFound[3] + ")</COORDINATE><FULL_ADDRESS>" +
                arrFound[0] + "</FULL_ADDRESS><VICINITY>" + (bVicinity ? "true" : "false") + "</VICINITY></RESULT>";
        }

        // The nearest row within MAX_REVERSE_DISTANCE_METERS, else neither address.
        public string ReverseGeocode(double dLongitude, double dLatitude)
        {
            string[] arrNearest = null;
            double dNearest = MAX_REVERSE_DISTANCE_METERS;
            foreach (string[] row in listAddress)
            {
                double dLon = double.Parse(row[2], CultureInfo.InvariantCulture), dLat = double.Parse(row[3], CultureInfo.InvariantCulture);
                double dx = (dLon - dLongitude) * Math.Cos(dLatitude * Math.PI / 180) * 111320, dy = (dLat - dLatitude) * 110540;
                double dDistance = Math.Sqrt(dx * dx + dy * dy);
                if (dDistance <= dNearest)
                {
                    dNearest = dDistance;
                    arrNearest = row;
                }
            }
            if (arrNearest == null)
                return "{\"result\":[]}";
            return "{\"result\":{\"도로명주소\":{\"address\":\"" + arrNearest[0] + "\",\"distance\":" +
                Math.Round(dNearest).ToString(CultureInfo.InvariantCulture) + "},\"지번주소\":{\"address\":\"" + arrNearest[1] + "\"}}}";
        }

        // Answers each NTP request with this machine's clock as the transmit time (bytes 40-47).
        private void NtpLoop()
        {
            try
            {
                while (true)
                {
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    udpNtp.Receive(ref remote);
                    // Only byte 0 and the transmit timestamp are filled, whatever the request
                    // holds. A standard NTP server also copies the request's transmit time into
                    // the originate field and sets the stratum and the receive time; all of these
                    // stay zero here.
                    byte[] reply = new byte[48];
                    reply[0] = 0x1C; // LI = 0, VN = 3, Mode = 4 (server)
                    TimeSpan since1900 = DateTime.UtcNow - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    ulong seconds = (ulong)since1900.TotalSeconds;
                    ulong fraction = (ulong)((since1900.TotalSeconds - seconds) * 0x100000000L);
                    for (int i = 0; i < 4; i++)
                    {
                        reply[40 + i] = (byte)(seconds >> (24 - 8 * i));
                        reply[44 + i] = (byte)(fraction >> (24 - 8 * i));
                    }
                    udpNtp.Send(reply, reply.Length, remote);
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        static void Main(string[] args)
        {
            Server server = new Server(AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            Console.WriteLine("GeocoderServer stand-in: HTTP on 127.0.0.1 ports " + string.Join(", ", HttpPorts) + ", NTP on 127.0.0.1:123");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
