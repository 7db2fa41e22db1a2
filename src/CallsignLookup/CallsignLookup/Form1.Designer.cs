namespace CallsignLookup
{
	partial class Form1
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.LookupCallTab = new System.Windows.Forms.TabPage();
			this.UpdateDataTab = new System.Windows.Forms.TabPage();
			this.HelpPage = new System.Windows.Forms.TabPage();
			this.AboutPage = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.CallSign = new System.Windows.Forms.TextBox();
			this.LookUpCall = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.Entity = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.Address = new System.Windows.Forms.Label();
			this.City = new System.Windows.Forms.Label();
			this.State = new System.Windows.Forms.Label();
			this.Zip = new System.Windows.Forms.Label();
			this.County = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.Class = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.GrantDate = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.ExpireDate = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.PrevCallSign = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.PrevClass = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.Vanity = new System.Windows.Forms.Label();
			this.Heading = new System.Windows.Forms.Label();
			this.Distance = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.Lat0 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.Lon0 = new System.Windows.Forms.TextBox();
			this.UpdateData = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label10 = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.LookupCallTab,
				this.UpdateDataTab,
				this.HelpPage,
				this.AboutPage});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Click += new System.EventHandler(this.HelpPage_Click);
			this.LookupCallTab.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1,
				this.CallSign,
				this.LookUpCall,
				this.label2,
				this.Entity,
				this.label3,
				this.Address,
				this.City,
				this.State,
				this.Zip,
				this.County,
				this.label4,
				this.Class,
				this.label5,
				this.GrantDate,
				this.label6,
				this.ExpireDate,
				this.label7,
				this.PrevCallSign,
				this.label8,
				this.PrevClass,
				this.label9,
				this.Vanity,
				this.Heading,
				this.Distance,
				this.groupBox1});
			this.LookupCallTab.Name = "LookupCallTab";
			this.LookupCallTab.Text = "Lookup Call";
			this.UpdateDataTab.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.UpdateData,
				this.listBox1});
			this.UpdateDataTab.Name = "UpdateDataTab";
			this.UpdateDataTab.Text = "Update Data";
			this.HelpPage.Name = "HelpPage";
			this.HelpPage.Text = "Help";
			this.AboutPage.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.pictureBox1,
				this.label10,
				this.lblVersion,
				this.linkLabel1,
				this.linkLabel2});
			this.AboutPage.Name = "AboutPage";
			this.AboutPage.Text = "About";
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Call Sign";
			this.CallSign.Location = new System.Drawing.Point(110, 12);
			this.CallSign.Name = "CallSign";
			this.CallSign.Size = new System.Drawing.Size(100, 20);
			this.CallSign.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CallSign_KeyPress);
			this.LookUpCall.Location = new System.Drawing.Point(220, 10);
			this.LookUpCall.Name = "LookUpCall";
			this.LookUpCall.Size = new System.Drawing.Size(90, 23);
			this.LookUpCall.Text = "Look Up";
			this.LookUpCall.Click += new System.EventHandler(this.LookUpCall_Click);
			this.label2.Location = new System.Drawing.Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Text = "Name";
			this.Entity.Location = new System.Drawing.Point(110, 48);
			this.Entity.Name = "Entity";
			this.Entity.Size = new System.Drawing.Size(430, 23);
			this.label3.Location = new System.Drawing.Point(12, 72);
			this.label3.Name = "label3";
			this.label3.Text = "Address";
			this.Address.Location = new System.Drawing.Point(110, 72);
			this.Address.Name = "Address";
			this.Address.Size = new System.Drawing.Size(430, 23);
			this.City.Location = new System.Drawing.Point(110, 96);
			this.City.Name = "City";
			this.City.Size = new System.Drawing.Size(200, 23);
			this.State.Location = new System.Drawing.Point(315, 96);
			this.State.Name = "State";
			this.State.Size = new System.Drawing.Size(30, 23);
			this.Zip.Location = new System.Drawing.Point(350, 96);
			this.Zip.Name = "Zip";
			this.County.Location = new System.Drawing.Point(110, 120);
			this.County.Name = "County";
			this.County.Size = new System.Drawing.Size(430, 23);
			this.label4.Location = new System.Drawing.Point(12, 150);
			this.label4.Name = "label4";
			this.label4.Text = "Class";
			this.Class.Location = new System.Drawing.Point(110, 150);
			this.Class.Name = "Class";
			this.label5.Location = new System.Drawing.Point(12, 174);
			this.label5.Name = "label5";
			this.label5.Text = "Granted";
			this.GrantDate.Location = new System.Drawing.Point(110, 174);
			this.GrantDate.Name = "GrantDate";
			this.label6.Location = new System.Drawing.Point(12, 198);
			this.label6.Name = "label6";
			this.label6.Text = "Expires";
			this.ExpireDate.Location = new System.Drawing.Point(110, 198);
			this.ExpireDate.Name = "ExpireDate";
			this.label7.Location = new System.Drawing.Point(250, 150);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 23);
			this.label7.Text = "Previous Call";
			this.PrevCallSign.Location = new System.Drawing.Point(370, 150);
			this.PrevCallSign.Name = "PrevCallSign";
			this.label8.Location = new System.Drawing.Point(250, 174);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(110, 23);
			this.label8.Text = "Previous Class";
			this.PrevClass.Location = new System.Drawing.Point(370, 174);
			this.PrevClass.Name = "PrevClass";
			this.label9.Location = new System.Drawing.Point(250, 198);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(110, 23);
			this.label9.Text = "Vanity";
			this.Vanity.Location = new System.Drawing.Point(370, 198);
			this.Vanity.Name = "Vanity";
			this.Heading.Location = new System.Drawing.Point(12, 230);
			this.Heading.Name = "Heading";
			this.Heading.Size = new System.Drawing.Size(200, 36);
			this.Distance.Location = new System.Drawing.Point(250, 230);
			this.Distance.Name = "Distance";
			this.Distance.Size = new System.Drawing.Size(200, 36);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label12,
				this.Lat0,
				this.label13,
				this.Lon0});
			this.groupBox1.Location = new System.Drawing.Point(12, 280);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(340, 60);
			this.groupBox1.Text = "Home Location (decimal degrees, west negative)";
			this.label12.Location = new System.Drawing.Point(10, 25);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(60, 23);
			this.label12.Text = "Latitude";
			this.Lat0.Location = new System.Drawing.Point(70, 22);
			this.Lat0.Name = "Lat0";
			this.Lat0.Size = new System.Drawing.Size(80, 20);
			this.label13.Location = new System.Drawing.Point(170, 25);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(70, 23);
			this.label13.Text = "Longitude";
			this.Lon0.Location = new System.Drawing.Point(240, 22);
			this.Lon0.Name = "Lon0";
			this.Lon0.Size = new System.Drawing.Size(80, 20);
			this.UpdateData.Location = new System.Drawing.Point(12, 12);
			this.UpdateData.Name = "UpdateData";
			this.UpdateData.Size = new System.Drawing.Size(100, 23);
			this.UpdateData.Text = "Update Data";
			this.UpdateData.Click += new System.EventHandler(this.UpdateData_Click);
			this.listBox1.Location = new System.Drawing.Point(12, 45);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(520, 300);
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.label10.Location = new System.Drawing.Point(90, 12);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(440, 40);
			this.label10.Text = "CallsignLookup looks up US and Canadian amateur radio call signs, with distance, heading and grid square from home.";
			this.lblVersion.Location = new System.Drawing.Point(90, 60);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(440, 23);
			this.linkLabel1.Location = new System.Drawing.Point(90, 90);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(440, 23);
			this.linkLabel1.Text = "www.screendesign.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.linkLabel2.Location = new System.Drawing.Point(90, 115);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(440, 23);
			this.linkLabel2.Text = "author@mail.example";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			this.ClientSize = new System.Drawing.Size(560, 400);
			this.Controls.Add(this.tabControl1);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "CallsignLookup";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
		}
	}
}
