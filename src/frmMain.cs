/*
 * Turns a table of addresses into coordinates, or coordinates into addresses, by sending one HTTP
 * request per row to a remote geocoding service and writing each hit to a point SHP file, with an
 * optional CSV copy. Loading a CSV fills lvAddress with the rows plus trailing result columns, and
 * cbMethod_SelectedIndexChanged reshapes those columns for the chosen direction. btnStart_Click
 * then runs DoGeocoding or DoReverseGeocoding on the UI thread, pumping events between rows. The
 * service URL, the allowed hours and the throttling come from name=value text fetched in
 * frmMain_Load and kept in static fields. Each run also feeds points to frmResult for the map
 * view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace XrGeocoder
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Result map window, created once in the constructor with this form as its argument; each
        /// run clears it, adds one point per processed row and finally shows and updates it.
        /// </summary>
        private XrGeocoder.frmResult frmResult;
        /// <summary>
        /// Set once in the constructor by IsInternetConnected. When false, the map button stays
        /// disabled, the configuration is fetched from a local address, the time-window check is
        /// skipped and the map form is never shown.
        /// </summary>
        private bool bInternetConnected;
        /// <summary>
        /// When true, geocoding requests go to a local server, the per-row delays and time-window
        /// checks are skipped, and the state column shows the full address from the response
        /// instead of a match label.
        /// </summary>
        public bool bLocalTest=false;

        /// <summary>
        /// Host name for the time query in GetNetworkTime, filled from the TimeServer setting in
        /// frmMain_Load.
        /// </summary>
        public static string TIME_SERVER = "";
        /// <summary>
        /// Pause before each row once the row index passes MAX_COUNT_WITHOUT_DELAY; filled from the
        /// DelayMicroSecond setting and passed straight to Thread.Sleep.
        /// </summary>
        public static int DELAY_MILLISECONDS = 0;
        /// <summary>
        /// Rows with an index up to this value run without a pause. With 100, rows 0 to 100 run at
        /// once and rows from 101 on sleep.
        /// </summary>
        public static int MAX_COUNT_WITHOUT_DELAY = 0;
        /// <summary>
        /// The allowed hour range is inclusive at both ends and is compared with the hour of the
        /// network time. The defaults 0 and 24 allow every hour, since DateTime.Hour runs from 0 to
        /// 23.
        /// </summary>
        public static int USEABLE_START_HOUR_TIME = 0;
        public static int USEABLE_END_HOUR_TIME = 24;
        /// <summary>
        /// Base URL that both request builders put in front of "/Gp?command=..."; it stays empty
        /// until frmMain_Load reads GeocoderServerURL.
        /// </summary>
        public static string GEOCODER_SERVER_URL = "";

        private System.Windows.Forms.Button btnTxtFile;
        private System.Windows.Forms.ListView lvAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbResultFile;
        private System.Windows.Forms.Button btnSHPFile;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox cbTextSave;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnMapView;
        private System.Windows.Forms.Label lblRoadDB;
        private System.Windows.Forms.Label lblCadastralDB;
        private System.Windows.Forms.Label lblNotice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbMethod;
        private Panel panelReverseGeocode;
        private ComboBox cbLatitudeField;
        private Label label7;
        private ComboBox cbLongitudeField;
        private Label label6;
        private Panel panelGeocode;
        private ComboBox cbEPSG;
        private Label label5;
        private ComboBox cbAddressField;
        private Label label3;
        private CheckBox cbUTF8;

        /// <summary>
        /// Maps the EPSG codes offered in cbEPSG to the projection applied to geocoded coordinates.
        /// A null entry means the coordinates are written as the service returns them. The table is
        /// static and is filled in the constructor.
        /// </summary>
        public static Dictionary<string, Proj4> EPSGs = new Dictionary<string, Proj4>();

        // ICMP 이용하여 Internet 연결되어 있는지 확인하면 안되고, TCPClient을 이용하여 확인해야 한다.
        // 예> 서버가 정상 서비스 중임에도 Ping Time-out을 반환함.
        public bool IsInternetConnected()
        {
            // Only opening a TCP connection to port 80 counts. The connection is closed at once by
            // using, and any exception, such as a failed name lookup or a refused connection,
            // yields false. The call blocks the constructor until it finishes.
            try
            {
                using (TcpClient tcp = new TcpClient("garammap.example", 80))
                    return true;
            }
            catch
            {
                return false;
            }
        }

        public frmMain()
        {
            InitializeComponent();

            frmResult = new XrGeocoder.frmResult(this);

            EPSGs.Add("4326", null);
            EPSGs.Add("3857", new Proj4("+proj=merc +a=6378137 +b=6378137 +lat_ts=0.0 +lon_0=0.0 +x_0=0.0 +y_0=0 +k=1.0 +units=m +nadgrids=@null +no_defs", 0));
            EPSGs.Add("5174", new Proj4("+proj=tmerc +lat_0=38N +lon_0=127.0028902777778E +ellps=bessel +x_0=200000 +y_0=500000 +k=1 +units=m +no_defs", 10));
            EPSGs.Add("5179", new Proj4("+proj=tmerc +lat_0=38N +lon_0=127.5E +ellps=GRS80 +x_0=1000000 +y_0=2000000 +k=0.9996 +units=m +no_defs", 7));

            // Every key is offered in cbEPSG. Index 0 selects the first key listed, and
            // DoGeocoding looks the chosen text up in EPSGs again.
            var e = EPSGs.Keys.GetEnumerator();
            while (e.MoveNext())
                this.cbEPSG.Items.Add(e.Current);

            cbEPSG.SelectedIndex = 0;

            // The check runs here, before Load, so frmMain_Load already knows which configuration
            // address to use.
            bInternetConnected = IsInternetConnected();

            if (!bInternetConnected)
            {
                this.btnMapView.Enabled = false;
            }
        }

       
        // 파일에서 읽어들일 때, , 으로 구분되어진 문자열을 추출한다.
        private List<string> SeperateStringWithComma(string value)
        {
            // A double quote toggles an in-quotes flag, and commas inside quotes stay in the
            // field. Every double quote is then removed from each field, and the final field also
            // loses any single quotes. For example a,"b,c",d gives the fields a, b,c and d, and an
            // empty line gives one empty field.
            bool bSeperator = false;
            char chSearch = ',', chSeperator = '"';
            List<string> listValue = new List<string>();
            StringBuilder result = new StringBuilder();

            foreach (var ch in value)
            {
                if (ch == chSeperator)
                {
                    if (bSeperator == false)
                        bSeperator = true;
                    else
                        bSeperator = false;
                }

                if (ch == chSearch)
                {
                    if (bSeperator == false)
                    {
                        // The builder is cleared after copying so the next field starts empty; the
                        // field count is the number of unquoted commas plus one.
                        listValue.Add(result.Replace(chSeperator.ToString(), string.Empty).ToString());
                        result.Remove(0, result.Length);
                    }
                    else
                    {
                        result.Append(ch);
                    }
                }
                else
                {
                    result.Append(ch);
                }
            }

            listValue.Add(result.Replace("'", string.Empty).Replace(chSeperator.ToString(), string.Empty).ToString());
            return listValue;
        }

        // 사용하지 않음...
        private List<string> SeperateStringWithComma__(string value)
        {
            bool bSeperator = false;
            char chSearch = ',', chSeperator = '"';
            List<string> listValue = new List<string>();
            StringBuilder result = new StringBuilder();

            foreach (var ch in value)
            {
                if (ch == '\'' || ch ==chSeperator)
                {
                    if (bSeperator == false)
                        bSeperator = true;
                    else
                        bSeperator = false;
                }

                if (ch == chSearch)
                {
                    if (bSeperator == false)
                    {
                        listValue.Add(result.Replace("'", string.Empty).Replace(chSeperator.ToString(), string.Empty).ToString());
                        result.Remove(0, result.Length);
                    }
                    else
                    {
                        result.Append(ch);
                    }
                }
                else
                {
                    result.Append(ch);
                }
            }

            listValue.Add(result.Replace("'", string.Empty).Replace(chSeperator.ToString(), string.Empty).ToString());
            return listValue;
        }

        private void btnTxtFile_Click(object sender, System.EventArgs e)
        {
            this.openFileDialog.Filter = "CSV Files(*.csv)|*.csv|TXT Files(*.txt)|*.txt|All Files|*.*";
            this.openFileDialog.FilterIndex = 0;
            this.openFileDialog.FileName = "";
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Loading a file resets every field list and the whole table, columns included, so
                // nothing from a previous file remains.
                this.cbAddressField.Items.Clear();
                this.cbLongitudeField.Items.Clear();
                this.cbLatitudeField.Items.Clear();

                this.lvAddress.Items.Clear();
                this.lvAddress.Columns.Clear();

                // Reads with Encoding.Default, the system's default code page, which
                // WriteTextResult also uses for the CSV copy.
                StreamReader sr = new StreamReader(
                                                    this.openFileDialog.FileName,
                                                    Encoding.Default
                                                    );
                try
                {
                    // The first line is always taken as the header. It sets nColumns, the field
                    // count that every later line must match.
                    bool bHeaderRead = true;
                    int nColumns = 0;
                    int nRows = 0;
                    this.lvAddress.BeginUpdate();
                    do
                    {
                        // On an empty file ReadLine returns null, the parser throws on it, and the
                        // catch below reports the file as invalid.
                        string strLine = sr.ReadLine();

                        List<string> listResult = SeperateStringWithComma(strLine);

                        if (bHeaderRead == true)
                        {
                            // Column 0 holds the row number, and the input fields follow at 1..N
                            // keyed by their header text, so a field's column index is its header
                            // position plus one.
                            this.lvAddress.Columns.Add("No", "No");
                            nColumns = listResult.Count;
                            for (int i = 0; i < nColumns; i++)
                            {
                                string strField = listResult[i];

                                this.cbAddressField.Items.Add(strField);
                                this.cbLatitudeField.Items.Add(strField);
                                this.cbLongitudeField.Items.Add(strField);
                                
                                this.lvAddress.Columns.Add(strField, strField);
                            }

                            // Result columns follow the input fields: three (경도, 위도, _State) for
                            // geocoding and two (지번주소, 도로명주소) for reverse geocoding. DoGeocoding
                            // and DoReverseGeocoding find them by these keys.
                            if (cbMethod.SelectedIndex == 0)
                            {
                                this.lvAddress.Columns.Add("경도", "경도");
                                this.lvAddress.Columns.Add("위도", "위도");
                                this.lvAddress.Columns.Add("_State", "상태");
                            }
                            else
                            {
                                this.lvAddress.Columns.Add("지번주소", "지번주소");
                                this.lvAddress.Columns.Add("도로명주소", "도로명주소");
                            }

                            // Index 0 is valid because the parser always returns at least one
                            // field.
                            this.cbAddressField.SelectedIndex = 0;
                            this.cbLatitudeField.SelectedIndex = 0;
                            this.cbLongitudeField.SelectedIndex = 0;

                            bHeaderRead = false;
                        }
                        else if (listResult.Count == nColumns)
                        {
                            // Only rows with exactly nColumns fields are added and counted, so
                            // nRows numbers the accepted rows from 1.
                            nRows++;
                            ListViewItem li = new ListViewItem();
                            li.Text = nRows.ToString();

                            for (int i = 0; i < nColumns; i++)
                            {
                                string strField = listResult[i];

                                li.SubItems.Add(strField);
                            }
                            // Three empty result cells are always added, whatever the mode, so
                            // each row has N+4 subitems. cbMethod_SelectedIndexChanged later
                            // changes only the columns, never the rows.
                            li.SubItems.Add("");
                            li.SubItems.Add("");
                            li.SubItems.Add("");
                            this.lvAddress.Items.Add(li);
                        }
                        else
                        {
                            // nRows+2 adds the header line and the current line to the count of
                            // accepted rows. The line is dropped and loading goes on.
                            MessageBox.Show((nRows + 2).ToString() + "번째 문자열 오류:\n\n" + strLine + "\n\n(위의 문자열은 무시됩니다)" + listResult.Count.ToString() + " ?= " + nColumns.ToString());
                        }
                    } while (sr.Peek() != -1);
                }
                catch
                {
                    MessageBox.Show("옳바르지 못한 파일입니다.");
                }
                finally
                {
                    // EndUpdate runs even after an error, so the table redraws with the rows read
                    // so far.
                    sr.Close();
                    this.lvAddress.EndUpdate();
                }
            }
        }

        public bool ProcessingReverseGeocoding(double longitude, double latitude, ref string parcelAddress, ref string roadAddress)
        {
            // Sends one GET and returns true when at least one of the two addresses is non-empty.
            // Longitude goes in h and latitude in v. double.ToString uses the current culture, so
            // the decimal separator in the URL follows that culture.
            string szRequestURL = GEOCODER_SERVER_URL + "/Gp?command=revgc;h=" + longitude.ToString() + ";v=" + latitude.ToString() + ";db=postgis";

            String responseText;
            try
            {
                HttpWebRequest HttpWReq = WebRequest.Create(szRequestURL) as HttpWebRequest;
                HttpWReq.Method = "GET";

                HttpWebResponse HttpWResp = HttpWReq.GetResponse() as HttpWebResponse;

                StreamReader sr = new StreamReader(HttpWResp.GetResponseStream());
                responseText = sr.ReadToEnd().Trim();
                sr.Close();
            }
            catch (Exception)
            {
                // Any request or read failure returns false and leaves both ref strings as the
                // caller set them.
                return false;
            }

            // 도로명주소 파싱 !
            string addr_type = "\"도로명주소\":{\"address\":\"";
            // The response is searched as plain text for literal fragments, not parsed as JSON.
            // Given ..."도로명주소":{"address":"A",..., the road address is A, the text from the end of
            // the fragment up to the next quote and comma.
            int j = responseText.IndexOf(addr_type);
            if (j != -1)
            {
                int k = responseText.IndexOf("\",", j+1);
                roadAddress = responseText.Substring(j+ addr_type.Length, k-j-addr_type.Length);
            }
            else
            {
                roadAddress = "";
            }

            // 지번주소 파싱 !
            addr_type = "\"지번주소\":{\"address\":\"";
            j = responseText.IndexOf(addr_type);
            if (j != -1)
            {
                // The parcel address ends at the next quote followed by a closing brace instead.
                int k = responseText.IndexOf("\"}", j+1);
                parcelAddress = responseText.Substring(j+addr_type.Length, k-j-addr_type.Length);
            }
            else
            {
                parcelAddress = "";
            }

            // 데이터 취합...
            if (parcelAddress.Length == 0)
                return roadAddress.Length != 0;
            else
                return true;
        }

        string GetValueFromXML(string TagName, string ContentXML)
        {
            // Takes the first start tag and the first end tag, and returns null if either is
            // absent. For example, <A>1</A> with the tag name A gives 1.
            string strTagStart = "<" + TagName + ">";
            string strTagEnd = "</" + TagName + ">";

            int nStart = ContentXML.IndexOf(strTagStart);
            int nEnd = ContentXML.IndexOf(strTagEnd);
            if (nStart == -1 || nEnd == -1)
                return null;
            else
                return ContentXML.Substring(nStart + strTagStart.Length,
                        nEnd - (nStart + strTagStart.Length));
        }

        public bool ProcessingGeocoding(string Address, ref double X, ref double Y, ref string fullAddress,
            ref bool? bVicinity)
        {
            // 2018년 11월 23일 무명교차로[...],무명교차로[...]
            // 형식이 나타났다. 이는 (무명교차로[...]),(무명교차로[...])
            // 로 구분자 명시를 할 때 발생하는 문제이기에 추가되는 코드!
            int nFirstBracket = Address.LastIndexOf('(');
            // Only the last '(' and the last ')' are used, and only when the '(' comes first; the
            // span between them, brackets included, is cut out. For example A(B)C becomes AC,
            // while A)B(C is sent unchanged.
            int nLastBracket = Address.LastIndexOf(')');
            if (nFirstBracket != -1 && nLastBracket != -1)
            {
                if (nFirstBracket < nLastBracket)
                    Address = Address.Remove(nFirstBracket, nLastBracket - nFirstBracket + 1);
            }

            // 지오코딩 주소 to 좌표
            string szRequestURL;
            if (bLocalTest==true)
            {
                // Uri.EscapeDataString percent-encodes the address, so spaces, semicolons and
                // non-ASCII text in it stay inside the addr value of the ;-separated query.
                szRequestURL = "http://localhost:8080/Gp?command=gc;addr=" + Uri.EscapeDataString(Address);
            }
            else
            {
                szRequestURL = GEOCODER_SERVER_URL + "/Gp?command=gc;addr=" + Uri.EscapeDataString(Address);
            }

            String responseText;
            try
            {
                HttpWebRequest HttpWReq = WebRequest.Create(szRequestURL) as HttpWebRequest;
                HttpWReq.Method = "GET";

                HttpWebResponse HttpWResp = HttpWReq.GetResponse() as HttpWebResponse;

                StreamReader sr = new StreamReader(HttpWResp.GetResponseStream());
                responseText = sr.ReadToEnd().Trim();
                sr.Close();
            }
            catch (Exception)
            {
                // On a failed request, X, Y, fullAddress and bVicinity stay as the caller passed
                // them.
                return false;
            }
            string strTagStart = "<COORDINATE>";
            int nTagStart = strTagStart.Length;
            string strTagEnd = "</COORDINATE>";
            int nTagEnd = strTagEnd.Length;
            int idx = -1, nCurPos = 0;
            char[] tokens = { ',' };
            int nCount = 0;
            double totx = 0, toty = 0;
            // Every <COORDINATE> element must hold "(a,b)", and all of them are averaged. The
            // first number of each pair (the longitude) goes to X and the second to Y. For
            // example, (10,20) and (12,22) give X = 11, Y = 21.
            while (responseText.Length > nCurPos && (idx = responseText.IndexOf(strTagStart, nCurPos)) != -1)
            {
                int nEndTag = responseText.IndexOf(strTagEnd, idx);
                string strCoord = responseText.Substring(idx + nTagStart, nEndTag - idx - nTagStart);
                // Searching resumes after this end tag, so each element is read once.
                nCurPos = nEndTag + nTagEnd;
                if (strCoord.StartsWith("(") && strCoord.EndsWith(")"))
                {
                    strCoord = strCoord.Substring(1, strCoord.Length - 2);
                    string[] arrStr = strCoord.Split(tokens);
                    nCount++;
                    try
                    {
                        totx += Double.Parse(arrStr[0]);
                        toty += Double.Parse(arrStr[1]);
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            // A zero sum on either axis counts as failure. This also covers a response with no
            // COORDINATE element, so nCount is never zero in the divisions below.
            if (totx == 0 || toty == 0)
                return false;

            X = totx / nCount;
            Y = toty / nCount;

            // Both extras are optional. A missing FULL_ADDRESS gives null, and a missing VICINITY
            // gives null rather than false. VICINITY text that is present goes through
            // Convert.ToBoolean, which accepts True or False in any letter case.
            fullAddress = GetValueFromXML("FULL_ADDRESS", responseText);
            
            string s;
            s = GetValueFromXML("VICINITY", responseText);
            if (s != null)
                bVicinity = Convert.ToBoolean(s);
            else
                bVicinity = null;
            return true;
        }

        /// <summary>
        /// Defines one 64-character string field per input column plus the state column, in the
        /// same order that AddToSHPForGeocoding writes values, and creates a point SHP at the given
        /// path.
        /// </summary>
        private XrMapLib.EsriShpFileHandler CreateSHPFileForGeocoding(string SHPFileName)
        {
            XrMapLib.ITool Tool = new XrMapLib.ToolClass();
            XrMapLib.FieldSetDefine FieldSet = new XrMapLib.FieldSetDefineClass();
            // For N input fields Count is N+4, so Columns 1..N and the last (상태) become the N+1
            // fields that AddToSHPForGeocoding fills.
            for (int i = 0; i < lvAddress.Columns.Count - 4; i++)
            {
                FieldSet.AddStringField(lvAddress.Columns[i+1].Text, 64);
            }
            FieldSet.AddStringField(lvAddress.Columns[lvAddress.Columns.Count-1].Text, 64);

            return Tool.CreateEsriShpFileHandler(SHPFileName, XrMapLib.XrShapeTypeEnum.Point, FieldSet);
        }

        /// <summary>
        /// The field order must match AddToSHPForReverseGeocoding: the input columns except the two
        /// coordinate columns, then addr_parc and addr_road. For N = 3 with longitude at column 2
        /// and latitude at column 3, the loop runs for i = 1..3 and keeps only column 1, so the
        /// file gets three fields.
        /// </summary>
        private XrMapLib.EsriShpFileHandler CreateSHPFileForReverseGeocoding(string SHPFileName,int longitudeIndex,int latitudeIndex)
        {
            XrMapLib.ITool Tool = new XrMapLib.ToolClass();
            XrMapLib.FieldSetDefine FieldSet = new XrMapLib.FieldSetDefineClass();

            for (int i = 1; i < lvAddress.Columns.Count-2; i++)
            {
                if (i == 0 || i == longitudeIndex || i == latitudeIndex) continue;
                FieldSet.AddStringField(lvAddress.Columns[i].Text, 64);
            }

            FieldSet.AddStringField("addr_parc", 64);
            FieldSet.AddStringField("addr_road", 64);

            return Tool.CreateEsriShpFileHandler(SHPFileName, XrMapLib.XrShapeTypeEnum.Point, FieldSet);
        }

        /// <summary>
        /// Writes the point at X, Y with subitems 1..N and the last subitem, the state, matching
        /// the fields from CreateSHPFileForGeocoding. For N = 2 a row has 6 subitems, so the values
        /// come from subitems 1, 2 and 5.
        /// </summary>
        private bool AddToSHPForGeocoding(XrMapLib.EsriShpFileHandler SFH, ListViewItem.ListViewSubItemCollection subItem, double X,
            double Y)
        {
            XrMapLib.ValueList valueList = new XrMapLib.ValueListClass();
            for (int i = 0; i < subItem.Count-4; i++)
            {
                string strTemp = subItem[i+1].Text;

                valueList.AddValueByString(strTemp);
            }
            valueList.AddValueByString(subItem[subItem.Count-1].Text);

            return SFH.AddPoint(X, Y, valueList);
        }

        /// <summary>
        /// With N = 3, longitude at 2 and latitude at 3, a row has 7 subitems. The loop covers 0..5
        /// and writes subitems 1, 4 and 5, the remaining input field and the two addresses,
        /// matching the three fields of the SHP.
        /// </summary>
        private bool AddToSHPForReverseGeocoding(XrMapLib.EsriShpFileHandler SFH, ListViewItem.ListViewSubItemCollection subItem, double X,
            double Y,int longitudeIndex,int latitudeIndex)
        {
            XrMapLib.ValueList valueList = new XrMapLib.ValueListClass();
            // Column 0 and the two coordinate columns are skipped, as in
            // CreateSHPFileForReverseGeocoding, and so is the spare last subitem, which has no
            // column in the reverse layout.
            for (int i = 0; i < subItem.Count - 1; i++)
            {
                if (i == 0 || i == longitudeIndex || i == latitudeIndex) continue;

                string strTemp = subItem[i].Text;
                valueList.AddValueByString(strTemp);
            }

            return SFH.AddPoint(X, Y, valueList);
        }

        private void CloseSHPFileForGeocoding(XrMapLib.EsriShpFileHandler SFH)
        {
            SFH.Close();
        }

        private void CloseSHPFileForReverseGeocoding(XrMapLib.EsriShpFileHandler SFH)
        {
            SFH.Close();
        }

        /// <summary>
        /// Writes every table row as CSV to &lt;ResultFileName&gt;.csv, or to
        /// &lt;ResultFileName&gt;.err.csv when the row's second-to-last cell is "?". With out.shp
        /// the files are out.shp.csv and out.shp.err.csv. Both files get the same header line, and
        /// existing files are overwritten.
        /// </summary>
        private void WriteTextResult(string ResultFileName)
        {
            StreamWriter sw = new StreamWriter(ResultFileName + ".csv", false, Encoding.Default);
            StreamWriter swe = new StreamWriter(ResultFileName + ".err.csv", false, Encoding.Default);
            {
                int i, count;

                count = lvAddress.Columns.Count;
                for (i = 0; i < count; i++)
                {
                    ColumnHeader header = lvAddress.Columns[i];
                    sw.Write(header.Text);
                    swe.Write(header.Text);
                    if (i != (count - 1))
                    {
                        sw.Write(",");
                        swe.Write(",");
                    }
                }
            }
            sw.Write("\r\n");
            swe.Write("\r\n");
            {
                int i, count;

                count = lvAddress.Items.Count;
                for (i = 0; i < count; i++)
                {
                    ListViewItem item = lvAddress.Items[i];
                    int c = item.SubItems.Count;

                    StreamWriter write_stream = sw;
                    // The second-to-last cell is 위도 in geocoding and 도로명주소 in reverse geocoding;
                    // UpdateListViewAddress sets both to "?" on failure.
                    if (item.SubItems[c - 2].Text.CompareTo("?") == 0)
                    {
                        write_stream = swe;
                    }

                    int j;
                    for (j = 0; j < c; j++)
                    {
                        string szData = item.SubItems[j].Text;
                        // Cells holding a comma are wrapped in double quotes so
                        // SeperateStringWithComma reads them back as one field.
                        if (szData.Contains(","))
                        {
                            write_stream.Write("\"" + szData + "\"");
                        }
                        else
                        {
                            write_stream.Write(szData);
                        }
                        if (j != (c - 1))
                        {
                            write_stream.Write(",");
                        }
                    }
                    write_stream.Write("\r\n");
                }
            }
            sw.Close();
            sw.Dispose();
            swe.Close();
            swe.Dispose();
        }

        /// <summary>
        /// Y goes to the LatiIndex cell and X to the LongIndex cell. The reverse run passes its
        /// parcel and road indexes here to mark failures. A row turns red only when X is "?".
        /// </summary>
        public void UpdateListViewAddress(int iAddress, int LatiIndex, int LongIndex, string X, string Y)
        {
            lvAddress.Items[iAddress].SubItems[LatiIndex].Text = Y;
            lvAddress.Items[iAddress].SubItems[LongIndex].Text = X;
            if (X.CompareTo("?") == 0)
            {
                lvAddress.Items[iAddress].BackColor = Color.Red;
            }
        }

        public void ShowResultForm()
        {
            // The map form is shown modeless with this form as owner, but only when it is hidden
            // and the program is online. Otherwise, including when the map is already open, a
            // completion message box appears instead.
            if (frmResult.Visible == false && bInternetConnected == true)
            {
                frmResult.Show(this);
            }
            else
            {
                MessageBox.Show("완료");
            }
        }

        /// <summary>
        /// Locks or unlocks input for a run. The loops pump events with Application.DoEvents, so an
        /// enabled Start button could still be clicked during a run. The map button is only touched
        /// when online, so offline it stays disabled.
        /// </summary>
        private void EnableControls(bool bEnable)
        {
            this.btnTxtFile.Enabled = bEnable;
            this.cbAddressField.Enabled = bEnable;
            this.tbResultFile.Enabled = bEnable;
            this.cbTextSave.Enabled = bEnable;
            this.btnStart.Enabled = bEnable;
            this.btnClose.Enabled = bEnable;
            this.btnSHPFile.Enabled = bEnable;
            if (bInternetConnected == true)
                this.btnMapView.Enabled = bEnable;
            
            this.cbMethod.Enabled = bEnable;
            this.cbLatitudeField.Enabled = bEnable;
            this.cbLongitudeField.Enabled = bEnable;

            this.cbEPSG.Enabled = bEnable;
        }

        private bool IsEnableTimePeriod()
        {
            // When offline or in local-test mode, no time check is made.
            if (bInternetConnected == false || bLocalTest==true)
                return true;
            DateTime dt;
            bool bNetworkOK;
            // If the time query fails, bOK is false and the run is allowed. With a window from 9
            // to 18, hour 18 is still allowed, and hour 19 stops the run with a message.
            dt = GetNetworkTime(out bNetworkOK);
            int nNowTime = dt.Hour;

            if (bNetworkOK == true)
            {
                if (nNowTime >= USEABLE_START_HOUR_TIME && nNowTime <= USEABLE_END_HOUR_TIME)
                {

                }
                else
                {
                    MessageBox.Show("Geocoder-Xr은 " +
                                    USEABLE_START_HOUR_TIME.ToString() + "시부터 " +
                                    USEABLE_END_HOUR_TIME.ToString() + "시까지 사용할 수 있도록 설정되어 있습니다.\n");
                    return false;
                }
            }
            return true;
        }

        private void DoGeocoding()
        {
            // Only the exact .shp path is checked for an existing file.
            string StrResultFile = this.tbResultFile.Text;
            if (StrResultFile.Length == 0)
            {
                MessageBox.Show("결과 SHP 파일을 지정해주세요.");
                return;
            }
            if (System.IO.File.Exists(StrResultFile))
            {
                MessageBox.Show("결과 SHP이 이미 존재합니다.");
                return;
            }

            if (lvAddress.Items.Count == 0)
            {
                MessageBox.Show("입력 데이터를 지정해 주세요.");
                return;
            }

            string addressFieldName = cbAddressField.Text;

            // Any answer but Yes, No and Cancel alike, aborts before any file is created.
            if (MessageBox.Show(addressFieldName + "가 주소 필드가 맞습니까?", "확인", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
            {
                return;
            }

            progressBar.Minimum = 0;
            // Maximum is count-1 while each row adds one; ProgressBar.Increment clamps Value at
            // Maximum.
            progressBar.Maximum = lvAddress.Items.Count - 1;
            progressBar.Value = 0;

            // A null handler ends the run before the controls are locked.
            XrMapLib.EsriShpFileHandler SFH = CreateSHPFileForGeocoding(StrResultFile);
            if (SFH == null)
            {
                MessageBox.Show("SHP 파일을 생성할 수 없습니다.");
                return;
            }
            // The encoding flag is set before any point is added.
            SFH.UTF8 = this.cbUTF8.Checked;

            int itemCount = lvAddress.Items.Count;
            // Result columns are found by key, and the address column by its header text, so with
            // duplicate headers the first one is used.
            int addrFieldIndex = lvAddress.Columns.IndexOfKey(addressFieldName);
            int LatiIndex = lvAddress.Columns.IndexOfKey("위도");
            int LongIndex = lvAddress.Columns.IndexOfKey("경도");
            int StateIndex = lvAddress.Columns.IndexOfKey("_State");

            this.EnableControls(false);

            // The EPSG choice is read once per run; "4326" maps to null and leaves the coordinates
            // unchanged.
            Proj4 trans = EPSGs[this.cbEPSG.Text];
            // The map is reset for each run, and each row then adds one point.
            frmResult.ClearPOI();

            string fullAddress;
            bool? bVicinity;
            fullAddress = null;
            bVicinity = null;

            for (int i = 0; i < itemCount; i++)
            {
                // The time window is rechecked only every 20 rows, because each check is a UDP
                // round trip that can block for up to 3 s. Stopping here ends the run at that
                // row, with the rows before it kept in the SHP.
                if (i % 20 == 0 && IsEnableTimePeriod() == false)
                {
                    EnableControls(true);
                    CloseSHPFileForGeocoding(SFH);
                    return;
                }

                // Throttling starts after MAX_COUNT_WITHOUT_DELAY rows. With 100 and a delay of
                // 50, each row from index 101 on waits 50 ms. Local tests never wait.
                if (i > MAX_COUNT_WITHOUT_DELAY && bLocalTest==false)
                    Thread.Sleep(DELAY_MILLISECONDS);

                progressBar.Increment(1);
                // The loop runs on the UI thread, so DoEvents is what lets the progress bar and
                // the list repaint between requests.
                Application.DoEvents();

                string strAddress = lvAddress.Items[i].SubItems[addrFieldIndex].Text;
                double dX = 0, dY = 0;

                bool bResult =ProcessingGeocoding(strAddress, ref dX, ref dY, ref fullAddress, ref bVicinity);
                // The map point uses the coordinates as the service returned them, before
                // projection; the table and the SHP get the projected ones.
                frmResult.AddPOI(dX, dY, false, fullAddress, bVicinity);

                // trans.To receives dX and dY by reference, and its result replaces them.
                if (trans != null)
                    trans.To(ref dX, ref dY);
               
                if (bResult)
                {
                    lvAddress.Items[i].SubItems[LatiIndex].Text = dY.ToString();
                    lvAddress.Items[i].SubItems[LongIndex].Text = dX.ToString();
                    if (bLocalTest == true)
                    {
                        lvAddress.Items[i].SubItems[StateIndex].Text = fullAddress;
                    }
                    else
                    {
                        // A null bVicinity counts as 정좌표.
                        lvAddress.Items[i].SubItems[StateIndex].Text = bVicinity == true ? "인근좌표" : "정좌표";
                    }
                    lvAddress.Items[i].ToolTipText = fullAddress;
                }
                else
                {
                    lvAddress.Items[i].SubItems[StateIndex].Text = "실패";
                    UpdateListViewAddress(i, LatiIndex, LongIndex, "?", "?");
                }

                // 결과를 File로 작성
                if ((bResult) && (!AddToSHPForGeocoding(SFH, lvAddress.Items[i].SubItems, dX, dY)))
                {
                    // Only successful rows are written. A write failure stops the run, keeps the
                    // points already added, and skips the CSV copy and the map update.
                    EnableControls(true);
                    MessageBox.Show("SHP 파일에 저장할 수 없습니다.");
                    CloseSHPFileForGeocoding(SFH);
                    return;
                }
                // Scrolls so that the row just processed is visible.
                lvAddress.EnsureVisible(i);
            }
            // The SHP is closed before the CSV copy is written, and the map is updated only after
            // a full run.
            CloseSHPFileForGeocoding(SFH);

            if (cbTextSave.Checked)
            {
                WriteTextResult(StrResultFile);
            }

            EnableControls(true);
            ShowResultForm();
            frmResult.MapUpdate();
        }

        private void DoReverseGeocoding()
        {
            string StrResultFile = this.tbResultFile.Text;
            if (StrResultFile.Length == 0)
            {
                MessageBox.Show("결과 SHP 파일을 지정해 주세요.");
                return;
            }
            if (System.IO.File.Exists(StrResultFile))
            {
                MessageBox.Show("결과 SHP이 이미 존재합니다.");
                return;
            }

            if (lvAddress.Items.Count == 0)
            {
                MessageBox.Show("입력 데이터를 지정해 주세요.");
                return;
            }

            // The two fields must differ by name. Each row's coordinates are then read from these
            // columns and parsed with double.TryParse in the current culture.
            string longitudeFieldName = cbLongitudeField.Text;
            string latitudeFieldName = cbLatitudeField.Text;

            if(longitudeFieldName.Equals(latitudeFieldName))
            {
                MessageBox.Show("경도와 위도에 대한 필드를 옳바르게 지정해 주세요.");
                return;
            }

            if (MessageBox.Show(longitudeFieldName + "가 경도, " + latitudeFieldName + "가 위도에 대한 필드가 맞습니까?", "확인", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
            {
                return;
            }

            progressBar.Minimum = 0;
            progressBar.Maximum = lvAddress.Items.Count - 1;
            progressBar.Value = 0;

            int itemCount = lvAddress.Items.Count;
            int longitudeIndex = lvAddress.Columns.IndexOfKey(longitudeFieldName);
            int latitudeIndex = lvAddress.Columns.IndexOfKey(latitudeFieldName);

            int parcelIndex = lvAddress.Columns.IndexOfKey("지번주소");
            int roadIndex = lvAddress.Columns.IndexOfKey("도로명주소");
           
            // The coordinate column indexes decide which input fields the SHP leaves out.
            XrMapLib.EsriShpFileHandler SFH = CreateSHPFileForReverseGeocoding(StrResultFile,longitudeIndex,latitudeIndex);

            if (SFH == null)
            {
                MessageBox.Show("SHP 파일을 생성할 수 없습니다.");
                return;
            }
            SFH.UTF8 = this.cbUTF8.Checked;

            this.EnableControls(false);

            frmResult.ClearPOI();

            for (int i = 0; i < itemCount; i++)
            {
                // Here the time window is rechecked every 100 rows rather than every 20.
                if (i % 100 == 0 && IsEnableTimePeriod() == false)
                {
                    EnableControls(true);
                    CloseSHPFileForReverseGeocoding(SFH);
                    return;
                }
                if (i > MAX_COUNT_WITHOUT_DELAY && bLocalTest == false) 
                    Thread.Sleep(DELAY_MILLISECONDS);

                progressBar.Increment(1);
                Application.DoEvents();

                string strLongitude = lvAddress.Items[i].SubItems[longitudeIndex].Text;
                string strLatitude = lvAddress.Items[i].SubItems[latitudeIndex].Text;
                double dLongitude, dLatitude;
                // Rows whose coordinates do not parse are marked "?" and skipped without a
                // request, a map point or a SHP record.
                if (!double.TryParse(strLongitude, out dLongitude) || !double.TryParse(strLatitude, out dLatitude))
                {
                    UpdateListViewAddress(i, parcelIndex, roadIndex, "?", "?");
                    continue;
                }

                string parcelAddress = "";
                string roadAddress = "";
                bool bResult = ProcessingReverseGeocoding(dLongitude, dLatitude,ref parcelAddress,ref roadAddress);
                // Every parsed row is mapped at its input coordinates, whether or not an address
                // was found.
                frmResult.AddPOI(dLongitude, dLatitude, false, null, null);

                if (bResult == true)
                {
                    lvAddress.Items[i].SubItems[parcelIndex].Text = parcelAddress;
                    lvAddress.Items[i].SubItems[roadIndex].Text = roadAddress;
                }
                else
                {
                    UpdateListViewAddress(i, parcelIndex, roadIndex, "?", "?");
                }

                //결과를 File로 작성
                if ((bResult) && (!AddToSHPForReverseGeocoding(SFH, lvAddress.Items[i].SubItems, dLongitude, dLatitude, longitudeIndex, latitudeIndex)))
                {
                    // Points are written at the input longitude and latitude, and only rows with
                    // an address are written.
                    EnableControls(true);
                    MessageBox.Show("SHP 파일에 저장할 수 없습니다.");
                    CloseSHPFileForGeocoding(SFH);
                    return;
                }
                lvAddress.EnsureVisible(i);
            }
            CloseSHPFileForReverseGeocoding(SFH);

            if (cbTextSave.Checked)
            {
                WriteTextResult(StrResultFile);
            }

            EnableControls(true);
            ShowResultForm();
            frmResult.MapUpdate();
        }

        private void btnStart_Click(object sender, System.EventArgs e)
        {
            // Index 0 is address to coordinates and index 1 is coordinates to address, matching
            // the order of cbMethod's items.
            if (this.cbMethod.SelectedIndex == 0)
            {
                DoGeocoding();
            }
            else
            {
                DoReverseGeocoding();
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // The flag on frmResult is raised before Close. FormClosing raises it again and then
            // exits the application.
            frmResult.bDoClose = true;
            this.Close();
        }

        private void btnSHPFile_Click(object sender, System.EventArgs e)
        {
            // OverwritePrompt is off in the designer, so the dialog accepts an existing file.
            // DoGeocoding and DoReverseGeocoding then refuse it.
            this.saveFileDialog.Filter = "SHP Files(*.shp)|*.shp|All Files|*.*";
            this.saveFileDialog.FilterIndex = 0;
            this.saveFileDialog.FileName = "";
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.tbResultFile.Text = this.saveFileDialog.FileName;
            }
        }

        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // Setting the index here raises SelectedIndexChanged (Mono raises no TextChanged for
            // it), which shows the matching panel. No columns exist yet at this point.
            this.cbMethod.SelectedIndex = 0;
            this.lvAddress.ShowItemToolTips = true;

            string szServerInfoURL;
            // Online, the configuration comes from the remote server. Offline, it comes from a
            // local port, and the title is marked as local.
            if (bInternetConnected == true)
            {
                szServerInfoURL = "http://garammap.example:8080/config/Geocoder-Xr";
            }
            else
            {
                szServerInfoURL = "http://localhost:3224/Geocoder-Xr";

                this.Text = this.Text + " (Local Version)";
            }

            // 파싱될 서버 코드
            string szServerInfo = DownloadRemoteFile(szServerInfoURL);
            // Without a configuration the form closes itself, and FormClosing then calls
            // Application.Exit.
            if (szServerInfo == null)
            {
                MessageBox.Show("GARAMMAP-XR 서버에 연결할 수 없습니다.");
                this.Close();
                return;
            }

            char[] tokens = { '\n' };
            string[] arrStr = szServerInfo.Split(tokens);
            tokens[0] = '=';
            for (int i = 0; i < arrStr.Length; i++)
            {
                string[] arrStr2 = arrStr[i].Split(tokens);
                if (arrStr2.Length == 2)
                {
                    string strName = arrStr2[0].Trim();
                    string strValue = arrStr2[1].Trim();
                    if (strName.CompareTo("VWorld_TMS_URL") == 0)
                    {
                        XrGeocoder.frmResult.VWORLD_TMS_URL = strValue;
                    }
                    else if (strName.CompareTo("UseableStartHourTime") == 0)
                    {
                        USEABLE_START_HOUR_TIME = int.Parse(strValue);
                    }
                    else if (strName.CompareTo("UseableEndHourTime") == 0)
                    {
                        USEABLE_END_HOUR_TIME = int.Parse(strValue);
                    }
                    else if (strName.CompareTo("DelayMicroSecond") == 0)
                    {
                        DELAY_MILLISECONDS = int.Parse(strValue);
                    }
                    else if (strName.CompareTo("MaxCountWithoutDelay") == 0)
                    {
                        MAX_COUNT_WITHOUT_DELAY = int.Parse(strValue);
                    }
                    else if (strName.CompareTo("RoadAddressDate") == 0)
                    {
                        lblRoadDB.Text = "도로명 DB 구축 일자 : " + strValue;
                    }
                    else if (strName.CompareTo("CadastralDate") == 0)
                    {
                        lblCadastralDB.Text = "지적도 DB 구축 일자 : " + strValue;
                    }
                    else if (strName.CompareTo("TimeServer") == 0)
                    {
                        TIME_SERVER = strValue;
                    }
                    else if (strName.CompareTo("GeocoderServerURL") == 0)
                    {
                        GEOCODER_SERVER_URL = strValue;
                    }
                    else if (strName.CompareTo("Notice") == 0)
                    {
                        // The notice label appears only when the configuration has a Notice line.
                        lblNotice.Visible = true;
                        lblNotice.Text = strValue;
                    }
                }

            }
        }

        private void btnMapView_Click(object sender, System.EventArgs e)
        {
            ShowResultForm();
            frmResult.MapUpdate();
        }

        private static string DownloadRemoteFile(string uri)
        {
            // Returns the body as text, or null when the request fails, the status is not OK, 301
            // or 302, or a read fails. GetResponse throws for error statuses, which also ends in
            // null, and HttpWebRequest follows redirects by default.
            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(uri);
            System.Net.HttpWebResponse rsp = null;
            try
            {
                rsp = (System.Net.HttpWebResponse)req.GetResponse();
            }
            catch (System.Exception)
            {
                return null;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // If Http status code : OK, MovedPermanently, Found
            if (rsp.StatusCode == System.Net.HttpStatusCode.OK ||
                rsp.StatusCode == System.Net.HttpStatusCode.MovedPermanently ||
                rsp.StatusCode == System.Net.HttpStatusCode.Found)
            {

                using (System.IO.Stream stream = rsp.GetResponseStream())
                {
                    try
                    {
                        // The body is read in 4096-byte blocks, and the char buffer is sized with
                        // GetMaxCharCount so one decoded block always fits.
                        byte[] buf = new byte[4096];
                        char[] chars = new char[System.Text.Encoding.UTF8.GetMaxCharCount(buf.Length)];
                        // The decoder keeps a character that a read splits until its last byte comes.
                        System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
                        int size = 0;
                        do
                        {
                            size = stream.Read(buf, 0, buf.Length);
                            if (size > 0)
                            {
                                sb.Append(chars, 0, decoder.GetChars(buf, 0, size, chars, 0));
                            }
                        }
                        while (size != 0);
                    }
                    catch (System.IO.IOException)
                    {
                        return null;
                    }
                }
                return sb.ToString();
            }
            return null;
        }

        public static DateTime GetNetworkTime(out bool bOK)
        {
            // Sends one 48-byte NTP client request over UDP to port 123 of the first address the
            // host name resolves to, and reads the server's transmit time. Any failure, a timeout
            // included, sets bOK to false and returns the epoch start below in local time.
            try
            {
                String host = frmMain.TIME_SERVER; 
                byte[] ntpData = new byte[48];  // RFC 2030
                ntpData[0] = 0x1B;              // LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode);
                // Time server's IP Address
                IPEndPoint ep = new IPEndPoint(System.Net.Dns.GetHostEntry(host).AddressList[0], 123);
                // Receive throws once 3000 ms pass without a reply. The socket is closed by using,
                // and the catch below then reports bOK = false.
                using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    s.Connect(ep);
                    s.ReceiveTimeout = 3000;
                    s.Send(ntpData);
                    s.Receive(ntpData);
                    s.Close();
                }

                // Bytes 40..43 hold the whole seconds and bytes 44..47 the fraction, both
                // big-endian and counted from the epoch used below.
                const byte serverReplyTime = 40;

                //Get the seconds part
                ulong intPart = System.BitConverter.ToUInt32(ntpData, serverReplyTime);

                //Get the seconds fraction
                ulong fractPart = System.BitConverter.ToUInt32(ntpData, serverReplyTime + 4);

                //Convert From big-endian to little-endian
                intPart = SwapEndianness(intPart);
                fractPart = SwapEndianness(fractPart);

                // The fraction is in units of 1/2^32 s, so 0x80000000 adds 500 ms. intPart is a
                // ulong, so intPart*1000 does not overflow.
                var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

                //**UTC** time
                var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

                bOK = true;
                // The time is converted to local time, so IsEnableTimePeriod compares hours in the
                // machine's time zone.
                return networkDateTime.ToLocalTime();
            }
            catch (Exception)
            {
                bOK = false;
                return (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).ToLocalTime();
            }
        }

        /// <summary>
        /// Reverses the four low bytes, so 0x11223344 becomes 0x44332211; any higher bits of x are
        /// dropped.
        /// </summary>
        static uint SwapEndianness(ulong x)
        {
            return (uint)(((x & 0x000000ff) << 24) +
                           ((x & 0x0000ff00) << 8) +
                           ((x & 0x00ff0000) >> 8) +
                           ((x & 0xff000000) >> 24));
        }

        private void cbMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows keep their N+4 subitems; only the trailing result columns change. Geocoding has
            // three result columns and reverse geocoding two, so switching removes the old set and
            // adds the new one.
            int ncount = lvAddress.Columns.Count;

            if (cbMethod.SelectedIndex == 0)
            {
                this.panelGeocode.Visible = true;
                this.panelReverseGeocode.Visible = false;
                // More than three columns means a file is loaded; with no columns nothing is
                // removed. Coming from reverse geocoding there are N+3 columns, so the two address
                // columns go and the three geocoding columns take their place.
                if (ncount > 3)
                {
                    lvAddress.Columns.RemoveAt(ncount - 1);
                    lvAddress.Columns.RemoveAt(ncount - 2);
                    lvAddress.Columns.Add("경도", "경도");
                    lvAddress.Columns.Add("위도", "위도");
                    lvAddress.Columns.Add("_State", "상태");
                }
            }
            else
            {
                this.panelGeocode.Visible = false;
                this.panelReverseGeocode.Visible = true;
                // Coming from geocoding there are N+4 columns; the last three go and the two
                // address columns take their place.
                if (ncount > 3)
                {
                    lvAddress.Columns.RemoveAt(ncount - 1);
                    lvAddress.Columns.RemoveAt(ncount - 2);
                    lvAddress.Columns.RemoveAt(ncount - 3);
                    lvAddress.Columns.Add("지번주소", "지번주소");
                    lvAddress.Columns.Add("도로명주소", "도로명주소");
                }
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmResult.bDoClose = true;
            // Application.Exit ends the message loop for all open forms, including frmResult. It
            // closes this form again, and Mono raises this handler for that too: exit only once.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }
    }
}
