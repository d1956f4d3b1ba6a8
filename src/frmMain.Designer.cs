namespace XrGeocoder {
    partial class frmMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.btnTxtFile = new System.Windows.Forms.Button();
            this.lvAddress = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.tbResultFile = new System.Windows.Forms.TextBox();
            this.btnSHPFile = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.cbTextSave = new System.Windows.Forms.CheckBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMapView = new System.Windows.Forms.Button();
            this.lblRoadDB = new System.Windows.Forms.Label();
            this.lblCadastralDB = new System.Windows.Forms.Label();
            this.lblNotice = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbMethod = new System.Windows.Forms.ComboBox();
            this.panelReverseGeocode = new System.Windows.Forms.Panel();
            this.cbLatitudeField = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbLongitudeField = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelGeocode = new System.Windows.Forms.Panel();
            this.cbEPSG = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbAddressField = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbUTF8 = new System.Windows.Forms.CheckBox();
            this.panelReverseGeocode.SuspendLayout();
            this.panelGeocode.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTxtFile
            // 
            this.btnTxtFile.Image = ((System.Drawing.Image)(resources.GetObject("btnTxtFile.Image")));
            this.btnTxtFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTxtFile.Location = new System.Drawing.Point(6, 5);
            this.btnTxtFile.Name = "btnTxtFile";
            this.btnTxtFile.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnTxtFile.Size = new System.Drawing.Size(109, 32);
            this.btnTxtFile.TabIndex = 3;
            this.btnTxtFile.Text = "    입력 파일";
            this.btnTxtFile.UseVisualStyleBackColor = true;
            this.btnTxtFile.Click += new System.EventHandler(this.btnTxtFile_Click);
            // 
            // lvAddress
            // 
            this.lvAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvAddress.BackColor = System.Drawing.SystemColors.Window;
            this.lvAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvAddress.FullRowSelect = true;
            this.lvAddress.GridLines = true;
            this.lvAddress.Location = new System.Drawing.Point(6, 91);
            this.lvAddress.Name = "lvAddress";
            this.lvAddress.Size = new System.Drawing.Size(1113, 449);
            this.lvAddress.TabIndex = 3;
            this.lvAddress.UseCompatibleStateImageBehavior = false;
            this.lvAddress.View = System.Windows.Forms.View.Details;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "결과 SHP 파일";
            // 
            // tbResultFile
            // 
            this.tbResultFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbResultFile.Location = new System.Drawing.Point(96, 41);
            this.tbResultFile.Name = "tbResultFile";
            this.tbResultFile.Size = new System.Drawing.Size(918, 23);
            this.tbResultFile.TabIndex = 5;
            // 
            // btnSHPFile
            // 
            this.btnSHPFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSHPFile.Location = new System.Drawing.Point(1017, 39);
            this.btnSHPFile.Name = "btnSHPFile";
            this.btnSHPFile.Size = new System.Drawing.Size(26, 26);
            this.btnSHPFile.TabIndex = 6;
            this.btnSHPFile.Text = "...";
            this.btnSHPFile.UseVisualStyleBackColor = true;
            this.btnSHPFile.Click += new System.EventHandler(this.btnSHPFile_Click);
            // 
            // btnStart
            // 
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStart.Location = new System.Drawing.Point(609, 5);
            this.btnStart.Name = "btnStart";
            this.btnStart.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnStart.Size = new System.Drawing.Size(89, 32);
            this.btnStart.TabIndex = 7;
            this.btnStart.Text = "    시 작";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(1037, 546);
            this.btnClose.Name = "btnClose";
            this.btnClose.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnClose.Size = new System.Drawing.Size(82, 32);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "      닫 기";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.OverwritePrompt = false;
            // 
            // cbTextSave
            // 
            this.cbTextSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTextSave.AutoSize = true;
            this.cbTextSave.Location = new System.Drawing.Point(894, 66);
            this.cbTextSave.Name = "cbTextSave";
            this.cbTextSave.Size = new System.Drawing.Size(197, 19);
            this.cbTextSave.TabIndex = 7;
            this.cbTextSave.Text = "결과를 CSV 파일 형태로도 저장";
            this.cbTextSave.UseVisualStyleBackColor = true;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(757, 15);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(356, 12);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(713, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 15);
            this.label1.TabIndex = 15;
            this.label1.Text = "진행률";
            // 
            // btnMapView
            // 
            this.btnMapView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMapView.Image = ((System.Drawing.Image)(resources.GetObject("btnMapView.Image")));
            this.btnMapView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMapView.Location = new System.Drawing.Point(917, 546);
            this.btnMapView.Name = "btnMapView";
            this.btnMapView.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnMapView.Size = new System.Drawing.Size(114, 32);
            this.btnMapView.TabIndex = 1;
            this.btnMapView.Text = "    지도 보기";
            this.btnMapView.UseVisualStyleBackColor = true;
            this.btnMapView.Click += new System.EventHandler(this.btnMapView_Click);
            // 
            // lblRoadDB
            // 
            this.lblRoadDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRoadDB.BackColor = System.Drawing.Color.White;
            this.lblRoadDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRoadDB.ForeColor = System.Drawing.Color.Black;
            this.lblRoadDB.Location = new System.Drawing.Point(6, 542);
            this.lblRoadDB.Name = "lblRoadDB";
            this.lblRoadDB.Padding = new System.Windows.Forms.Padding(2);
            this.lblRoadDB.Size = new System.Drawing.Size(207, 21);
            this.lblRoadDB.TabIndex = 17;
            this.lblRoadDB.Text = "도로명 DB 구축 일자 : 1900년 12월";
            // 
            // lblCadastralDB
            // 
            this.lblCadastralDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCadastralDB.BackColor = System.Drawing.Color.White;
            this.lblCadastralDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCadastralDB.ForeColor = System.Drawing.Color.Black;
            this.lblCadastralDB.Location = new System.Drawing.Point(6, 562);
            this.lblCadastralDB.Name = "lblCadastralDB";
            this.lblCadastralDB.Padding = new System.Windows.Forms.Padding(2);
            this.lblCadastralDB.Size = new System.Drawing.Size(207, 21);
            this.lblCadastralDB.TabIndex = 18;
            this.lblCadastralDB.Text = "지적도 DB 구축 일자 : 1900년 12월";
            // 
            // lblNotice
            // 
            this.lblNotice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotice.BackColor = System.Drawing.SystemColors.Control;
            this.lblNotice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNotice.Location = new System.Drawing.Point(216, 543);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(692, 40);
            this.lblNotice.TabIndex = 19;
            this.lblNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNotice.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Window;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(25, 73);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(10, 2, 10, 0);
            this.label4.Size = new System.Drawing.Size(81, 19);
            this.label4.TabIndex = 20;
            this.label4.Text = "주소 목록";
            // 
            // cbMethod
            // 
            this.cbMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMethod.FormattingEnabled = true;
            this.cbMethod.Items.AddRange(new object[] {
            "주소→좌표",
            "좌표→주소"});
            this.cbMethod.Location = new System.Drawing.Point(149, 11);
            this.cbMethod.Name = "cbMethod";
            this.cbMethod.Size = new System.Drawing.Size(92, 23);
            this.cbMethod.TabIndex = 24;
            this.cbMethod.SelectedIndexChanged += new System.EventHandler(this.cbMethod_SelectedIndexChanged);
            // 
            // panelReverseGeocode
            // 
            this.panelReverseGeocode.Controls.Add(this.cbLatitudeField);
            this.panelReverseGeocode.Controls.Add(this.label7);
            this.panelReverseGeocode.Controls.Add(this.cbLongitudeField);
            this.panelReverseGeocode.Controls.Add(this.label6);
            this.panelReverseGeocode.Location = new System.Drawing.Point(247, 11);
            this.panelReverseGeocode.Name = "panelReverseGeocode";
            this.panelReverseGeocode.Size = new System.Drawing.Size(337, 23);
            this.panelReverseGeocode.TabIndex = 26;
            // 
            // cbLatitudeField
            // 
            this.cbLatitudeField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLatitudeField.FormattingEnabled = true;
            this.cbLatitudeField.Location = new System.Drawing.Point(233, 0);
            this.cbLatitudeField.Name = "cbLatitudeField";
            this.cbLatitudeField.Size = new System.Drawing.Size(100, 23);
            this.cbLatitudeField.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(172, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 15);
            this.label7.TabIndex = 13;
            this.label7.Text = "위도필드";
            // 
            // cbLongitudeField
            // 
            this.cbLongitudeField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLongitudeField.FormattingEnabled = true;
            this.cbLongitudeField.Location = new System.Drawing.Point(64, 0);
            this.cbLongitudeField.Name = "cbLongitudeField";
            this.cbLongitudeField.Size = new System.Drawing.Size(100, 23);
            this.cbLongitudeField.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "경도필드";
            // 
            // panelGeocode
            // 
            this.panelGeocode.Controls.Add(this.cbEPSG);
            this.panelGeocode.Controls.Add(this.label5);
            this.panelGeocode.Controls.Add(this.cbAddressField);
            this.panelGeocode.Controls.Add(this.label3);
            this.panelGeocode.Location = new System.Drawing.Point(248, 11);
            this.panelGeocode.Name = "panelGeocode";
            this.panelGeocode.Size = new System.Drawing.Size(337, 23);
            this.panelGeocode.TabIndex = 27;
            // 
            // cbEPSG
            // 
            this.cbEPSG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEPSG.FormattingEnabled = true;
            this.cbEPSG.Location = new System.Drawing.Point(278, 0);
            this.cbEPSG.Name = "cbEPSG";
            this.cbEPSG.Size = new System.Drawing.Size(55, 23);
            this.cbEPSG.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(236, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 15);
            this.label5.TabIndex = 23;
            this.label5.Text = "EPSG:";
            // 
            // cbAddressField
            // 
            this.cbAddressField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAddressField.FormattingEnabled = true;
            this.cbAddressField.Location = new System.Drawing.Point(64, 0);
            this.cbAddressField.Name = "cbAddressField";
            this.cbAddressField.Size = new System.Drawing.Size(164, 23);
            this.cbAddressField.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 15);
            this.label3.TabIndex = 11;
            this.label3.Text = "주소필드";
            // 
            // cbUTF8
            // 
            this.cbUTF8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbUTF8.AutoSize = true;
            this.cbUTF8.Location = new System.Drawing.Point(1052, 43);
            this.cbUTF8.Name = "cbUTF8";
            this.cbUTF8.Size = new System.Drawing.Size(60, 19);
            this.cbUTF8.TabIndex = 28;
            this.cbUTF8.Text = "UTF-8";
            this.cbUTF8.UseVisualStyleBackColor = true;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1125, 586);
            this.Controls.Add(this.cbUTF8);
            this.Controls.Add(this.panelGeocode);
            this.Controls.Add(this.panelReverseGeocode);
            this.Controls.Add(this.cbMethod);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.lblCadastralDB);
            this.Controls.Add(this.lblRoadDB);
            this.Controls.Add(this.btnMapView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cbTextSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnSHPFile);
            this.Controls.Add(this.tbResultFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lvAddress);
            this.Controls.Add(this.btnTxtFile);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(700, 250);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "주소 좌표 변환툴, Geocoder-Xr v4.1 ㅡ (주)가람맵";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.panelReverseGeocode.ResumeLayout(false);
            this.panelReverseGeocode.PerformLayout();
            this.panelGeocode.ResumeLayout(false);
            this.panelGeocode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
