/*
 * Looks up amateur radio call signs in local files and builds those files from FCC-style data.
 * Main opens the merged data file, loads the call-sign index into static arrays and opens an
 * optional Canadian report, then runs the form. A lookup finds the call's byte offset in the
 * index, seeks the shared Data stream there and fills the labels. When a ZIP code is present, it
 * reads coordinates to show a grid square and a distance and heading from the saved home point.
 * Update Data rewrites the data and index files. All file names are relative to the working
 * directory.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CallsignLookup
{
    public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Label Address;
		private System.Windows.Forms.Label Class;
		private System.Windows.Forms.Label ExpireDate;
		private System.Windows.Forms.TextBox CallSign;
		private System.Windows.Forms.Label Vanity;
		private System.Windows.Forms.Label Zip;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label GrantDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label PrevClass;
		private System.Windows.Forms.Label Entity;
		private System.Windows.Forms.Label State;
		private System.Windows.Forms.Label PrevCallSign;
		private System.Windows.Forms.Label City;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ListBox listBox1;

		private System.Windows.Forms.TabPage LookupCallTab;
		private System.Windows.Forms.TabPage UpdateDataTab;

		private System.Windows.Forms.Button LookUpCall;
		private System.Windows.Forms.Button UpdateData;
		private System.Windows.Forms.TabPage HelpPage;
		private System.Windows.Forms.TabPage AboutPage;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Heading;
		private System.Windows.Forms.Label County;
		private System.Windows.Forms.TextBox Lat0;
		private System.Windows.Forms.TextBox Lon0;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label Distance;
		private System.Windows.Forms.Label lblVersion;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Restores the saved home latitude, longitude and window position from CallsignLookup.xml.
		/// If that file is missing, loc keeps the values it was created with.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			FileStream fsOut=null;

			try
			{
				// FileMode.Open throws FileNotFoundException when there is no settings file yet;
				// the catch below swallows only that exception.
				fsOut=new System.IO.FileStream ("CallsignLookup.xml",FileMode.Open);
				XmlSerializer serializer = new XmlSerializer(typeof(Loc));
				TextReader textReader = new StreamReader(fsOut);
				loc = (Loc) serializer.Deserialize(textReader);
				textReader.Close();
			}
			catch (System.IO.FileNotFoundException) {}

			finally
			{
				// Runs in finally, so the form gets its position and home point whether or not the
				// XML was read. Any exception other than FileNotFoundException still propagates
				// after this block.
				Lat0.Text = loc.Lat;
				Lon0.Text = loc.Lon;
				this.Location = loc.ScreenLocation;

				System.Reflection.Assembly assembly = typeof(Form1).Assembly;
				lblVersion.Text = "CallsignLookup Version " + assembly.GetName().Version;

				if (fsOut != null)	fsOut.Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Order matters: the data stream, index arrays and Canadian flag are static and must
			// be set before the form is built and any lookup can run.
			try
			{
				// Opened read/write and kept open for the life of the program; each lookup seeks
				// within this one stream.
				Data = new System.IO.FileStream("CallsignLookup.txt",FileMode.Open, FileAccess.ReadWrite);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message + "\n\nMust run Update Data first.", "File not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Each index line is "CALLSIGN|offset", where offset is the record's byte position in
			// CallsignLookup.txt. The arrays hold at most 1,000,000 entries.
			try
			{
				System.IO.FileInfo IndexFile = new System.IO.FileInfo("CallsignLookup.idx");
				System.IO.StreamReader InFile= IndexFile.OpenText();
				string inline;
				string[] HamIndexRec;

				inline=InFile.ReadLine();

				int i=0;
				while (inline!= null)
				{
					// numValidCalls and i count the same lines, so both end equal to the number of
					// index entries.
					numValidCalls++;
					HamIndexRec=inline.Split('|');
					CallSignIndex[i]=HamIndexRec[0];
					Position[i]= long.Parse(HamIndexRec[1]);

					inline=InFile.ReadLine();
					i++;
				}
					InFile.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message + "\n\nMust run Update Data first.", "File not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			//   Get Canadian address information from file.
			canadian=true;
			// The Canadian report is optional; when it cannot be opened, canadian is set false and
			// calls starting with "V" report that no Canadian data is present.
			try
			{
				caData= new System.IO.FileStream("AMATEUR.RPT",
					FileMode.Open, FileAccess.Read);
			}
			catch
			{
				canadian=false;
			}
			Application.Run(new Form1());
		}

		/// <summary>
		/// Resolves one call sign. Calls not starting with "V" go through the index to the merged
		/// file. Calls starting with "V" are scanned sequentially in the Canadian report.
		/// </summary>
		private void LookUpCall_Click(object sender, EventArgs e)
		{
			// New readers are built on each click. A StreamReader buffers ahead, so reusing one
			// after a Seek would return stale bytes; a fresh reader starts reading at the sought
			// position.
			StreamReader inFile = Data != null ? new System.IO.StreamReader(Data) : null;
			StreamReader caInFile = caData != null ? new System.IO.StreamReader(caData) : null;
			string inline;
			string[] HamRec;

			// The empty check also guards the Substring(0,1) below, which would throw on an empty
			// string.
			if (CallSign.Text == "")
			{
				MessageBox.Show("You must enter a Callsign.", 
					"Callsign Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			//   Clear screen.
			Entity.Text="";
			GrantDate.Text="";
			ExpireDate.Text="";
			Address.Text="";
			City.Text="";
			State.Text="";
			Zip.Text="";
			Class.Text="";
			PrevCallSign.Text="";
			PrevClass.Text="";
			Vanity.Text="";
			County.Text="";
			Heading.Text="";
			Distance.Text="";

			// Lets the cleared labels repaint before the search, which may take a while.
			Application.DoEvents();
			
			CallSign.Text=CallSign.Text.ToUpper();
			//   If CallSign is NORS style, skip Index search.
			if (CallSign.Text.Substring(0,1) != "V")
			{
				//   Lookup the HAM data.
				//   First, find the index to the data.
				int i=Array.IndexOf(CallSignIndex,CallSign.Text);
				// Array.IndexOf scans linearly and compares against the unused null slots too; a
				// negative result means the call is not in the index.
				if (i<0)
				{
					MessageBox.Show("Sorry, call not found.", "Call Not Found Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}	
				//   Lookup callsign in file.
				Data.Seek(Position[i],SeekOrigin.Begin);
				// Reads the single record that starts at the indexed offset. Fields follow the
				// order written by CreateOutputRecord, with field 0 the call sign itself.
				inline=inFile.ReadLine();
				HamRec=inline.Split('|');
					
				Entity.Text=HamRec[1];
				GrantDate.Text=HamRec[2];
				ExpireDate.Text=HamRec[3];
				Address.Text=HamRec[4];
				City.Text=HamRec[5];
				State.Text=HamRec[6];
				Zip.Text=HamRec[7];
				Class.Text=HamRec[8];
				PrevCallSign.Text=HamRec[9];
				PrevClass.Text=HamRec[10];
				Vanity.Text=HamRec[11];
				
				// Only a stored value of "A" shows "No"; any other value, including empty, shows
				// "Yes".
				if (Vanity.Text == "A") Vanity.Text = "No";
				else Vanity.Text="Yes";

				// The ZIP lookup runs only for the US path; Canadian results never fill county,
				// grid, distance or heading.
				if (Zip.Text!="")
				{
					LookupData(Zip.Text);
				}
			}
			//   Lookup a Canadian domestic call.
			else
			{
				if (canadian)
				{
					//   Find first line in caData.
					caData.Seek(0,SeekOrigin.Begin);
					// Skips the first four lines of the report; the fifth line read is the first
					// data row.
					inline=caInFile.ReadLine();
					inline=caInFile.ReadLine();
					inline=caInFile.ReadLine();
					inline=caInFile.ReadLine();
					inline=caInFile.ReadLine();

					// The scan depends on the report being sorted by call sign and ending with a
					// line that is exactly "EOF".
					while (!string.Equals(inline,"EOF"))
					{
						// Compares the first six columns, trimmed, to the entered call, ignoring
						// case. The switch expects the comparer to return exactly -1, 0 or 1.
						int j=string.Compare(inline.Substring(0,6).TrimEnd(' '),CallSign.Text,true);
						switch (j)
						{
							case -1:  // Data row less than callsign
								inline=caInFile.ReadLine();
								break;

							case 0:   // Callsign matched
								// Rows come in two fixed-width layouts chosen by length. Rows
								// shorter than 467 characters take name and address from the low
								// columns; longer rows take them from columns 208 and up.
								if (inline.Length < 467) 
								{
									Entity.Text=inline.Substring(7,35).TrimEnd(' ')+" "+inline.Substring(43,35).TrimEnd(' ');
									Address.Text=inline.Substring(79,70).TrimEnd(' ');
									City.Text=inline.Substring(150,35).TrimEnd(' ');
									State.Text=inline.Substring(186,2);
									Zip.Text=inline.Substring(189,10).TrimEnd(' ');
								}
								else
								{
									Entity.Text=inline.Substring(208,70).TrimEnd(' ')+" "+inline.Substring(279,70).TrimEnd(' ');
									Address.Text=inline.Substring(350,70).TrimEnd(' ');
									City.Text=inline.Substring(421,35).TrimEnd(' ');
									State.Text=inline.Substring(457,2);
									Zip.Text=inline.Substring(460,7).TrimEnd(' ');
								}
								// The class field sits at columns 200 to 206 in both layouts.
								Class.Text=inline.Substring(200,7).TrimEnd(' ');
								return;
							// Because rows are sorted, the first row greater than the call means
							// no later row can match, so the scan stops early.
							case 1:   // Data row greater than callsign
								MessageBox.Show("Sorry, Canadian call not found.", "Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
						}
					}
					MessageBox.Show("Sorry, Canadian call not found.", "Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show("Sorry, Canadian Data not present.", 
						"No Canadian Data Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
		}

		/// <summary>
		/// Pressing Enter in the call-sign box runs the same lookup as the button.
		/// </summary>
		private void CallSign_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r') 
			{
				LookUpCall_Click(sender,e);
			}
		}

		/// <summary>
		/// Rebuilds CallsignLookup.txt and CallsignLookup.idx from AM.dat, HD.dat and EN.dat. For
		/// each AM row it reads forward through HD and EN to the matching call. It keeps only rows
		/// whose status is "A", then sorts the index by call sign.
		/// </summary>
		private void UpdateData_Click(object sender, EventArgs e)
		{
			// One HamRecord is reused for every row because its Position field carries the running
			// byte offset from record to record.
			HamRecord Ham = new HamRecord();
			// The index is built in memory and sorted once. Capacity is 1,000,000 active calls.
			string[] HamIndexCallSign = new string[1000000];
			long[]HamIndexPosition = new long[1000000];
			string inline;
			bool debug = false;

			DateTime startTime= System.DateTime.Now;

			//   open output files.
			if (Data != null) Data.Close();
			// Closes the read/write lookup stream and reopens the file write-only. Lookups need a
			// restart, which also reloads the static index in Main.
			try
			{
				Data= new System.IO.FileStream("CallsignLookup.txt",
					FileMode.Create, FileAccess.Write);
			}
			catch{}

			System.IO.StreamWriter outFile = new System.IO.StreamWriter(Data);
			outFile.NewLine = "\r\n";	// Two bytes a line end, as RecSize counts them.
			// false means the index file is overwritten, not appended to.
			System.IO.StreamWriter outIndex = new System.IO.StreamWriter("CallsignLookup.idx",false);

			//   Open input files.
			System.IO.FileInfo amData = new System.IO.FileInfo("AM.dat");
			System.IO.StreamReader inFileAM= amData.OpenText();
			System.IO.FileInfo enData = new System.IO.FileInfo("EN.dat");
			System.IO.StreamReader inFileEN= enData.OpenText();
			System.IO.FileInfo hdData = new System.IO.FileInfo("HD.dat");
			System.IO.StreamReader inFileHD= hdData.OpenText();

			//   Merge data.
			int inCall=0, outCall=0;

			inline=inFileAM.ReadLine();
			listBox1.Items.Add("Starting Merge...");
			listBox1.Refresh();

			while (inline != null)
			{
				inCall++;
				ConvertAMRecord(Ham,inline);
				// HD and EN readers are shared across all iterations, and each search resumes
				// where the last match stopped. The merge therefore assumes both files list calls
				// in the same order as AM.dat; lines passed over are not revisited.
				ConvertHDRecord(inFileHD,Ham);
				ConvertENRecord(inFileEN,Ham);

				// Only active records are written and indexed; inCall minus outCall is the dropped
				// count reported below.
				if (Ham.Status == "A")
				{
					if (!debug)
						CreateOutputRecord(outFile, ref HamIndexCallSign[outCall], 
							ref HamIndexPosition[outCall],Ham);
					outCall++;
				}
				inline=inFileAM.ReadLine();
			}
			inFileAM.Close();
			inFileEN.Close();
			inFileHD.Close();

			//   Flush and release output file.
			outFile.Flush();

			DateTime mergeEndTime = System.DateTime.Now;
			TimeSpan diffTime = mergeEndTime-startTime;
			string ts=diffTime.ToString();

			// TimeSpan.ToString gives "hh:mm:ss.fffffff"; the first eight characters keep
			// hh:mm:ss, e.g. "00:03:12.4567890" becomes "00:03:12".
			ts=ts.Substring(0,8);
			listBox1.Items.Add(string.Format("Took {0,8} HH:MM:SS to process",ts));
			listBox1.Items.Add(string.Format("{0,8} calls. Dropped",inCall));
			listBox1.Items.Add(string.Format("{0,8} inactive calls, leaving",inCall-outCall));
			listBox1.Items.Add(string.Format("{0,8} active calls in database. ",outCall));
			listBox1.Items.Add(" ");
			listBox1.Items.Add("Starting Sort...");
			listBox1.Refresh();

			//   Sort output records.
			Array.Sort(HamIndexCallSign,HamIndexPosition,0, outCall);

			// Index lines are written in sorted call-sign order, each paired with the offset
			// recorded for that call before sorting.
			for (int i=0; i<outCall; i++)
			{
				outIndex.WriteLine("{0}|{1}",HamIndexCallSign[i],HamIndexPosition[i].ToString());
			}
			outIndex.Close();
			
			diffTime = System.DateTime.Now-mergeEndTime;
			ts=diffTime.ToString();
			ts=ts.Substring(0,8);
			listBox1.Items.Add(string.Format("Sort Ended, took {0,8} HH:MM:SS",ts));
			listBox1.Items.Add(" ");
			listBox1.Items.Add("All done.  Please exit program and rerun CallsignLookup.");
			listBox1.Refresh();
		}

		/// <summary>
		/// Takes call sign and class from fields 4 and 5 of the pipe-separated AM row, and previous
		/// call and class from fields 15 and 16.
		/// </summary>
		private static void ConvertAMRecord(HamRecord Ham, string line)
		{
			string[] item=line.Split('|');
			Ham.CallSign      = item[4];
			Ham.Class         = item[5];
			Ham.PrevCallSign  = item[15];
			Ham.PrevClass     = item[16];
		}

		/// <summary>
		/// Reads HD lines until the first with field 4 equal to the current call. If none match,
		/// the reader reaches end of file and Ham keeps its earlier values.
		/// </summary>
		private static void ConvertHDRecord(System.IO.StreamReader inFileHD, HamRecord Ham)
		{
			string[] item;

			string inline;

			for (inline=inFileHD.ReadLine(); inline!= null; inline=inFileHD.ReadLine())
			{
				item=inline.Split('|');
				if (item[4] == Ham.CallSign)
				{
					Ham.Status        = item[5];
					// Keeps only the second character of field 6.
					Ham.Vanity        = item[6].Substring(1,1);
					Ham.GrantDate     = item[7];
					Ham.ExpireDate    = item[8];
					return;                         // Exit at first match.
				}
			}
		}

		/// <summary>
		/// Fills name and address from the first EN line whose field 4 matches the current call. It
		/// uses the same forward-only reading as ConvertHDRecord.
		/// </summary>
		private static void ConvertENRecord(System.IO.StreamReader inFileEN, HamRecord Ham)
		{
			string[] item;
			string inline;

			// ZIP values of five characters or fewer are kept whole; longer ones are cut to the
			// first five, e.g. "123456789" becomes "12345".
			for (inline = inFileEN.ReadLine(); inline!= null; inline = inFileEN.ReadLine())
			{
				item = inline.Split('|');
				if (item[4] == Ham.CallSign)
				{
					Ham.EntityName	= item[7];
					Ham.Address		= item[15];
					Ham.City		= item[16];
					Ham.State		= item[17];
					//   Truncate zip+4
					if (item[18].Length < 6) Ham.Zip = item[18];
					else Ham.Zip=item[18].Substring(0,5);

					string pobox	= item[19];
					//   Add PO Box numbers.
					if (pobox != "" && pobox != " ")
					{
						// An empty or single-space address becomes "POB " plus the box number;
						// otherwise ", POB " and the number are appended.
						if (Ham.Address == "" || Ham.Address == " ")
							Ham.Address = "POB " + pobox;
						else
							Ham.Address = Ham.Address + ", POB " + pobox;
					}
					return;                         // Exit at first match.
				}
			}
		}

		/// <summary>
		/// Writes one pipe-separated record and returns its call sign and starting byte offset
		/// through the ref slots of the index arrays.
		/// </summary>
		private static void CreateOutputRecord(System.IO.StreamWriter outfccdata, ref string HamIndexCallSign, ref long HamIndexPosition, HamRecord Ham)
		{
			int RecSize=0;
			//   Write HamRecord out.
			//   Fixed format to avoid putting spaces in records.
			outfccdata.WriteLine("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}",
				Ham.CallSign,
				Ham.EntityName,
				Ham.GrantDate,
				Ham.ExpireDate,
				Ham.Address,
				Ham.City,
				Ham.State,
				Ham.Zip,
				Ham.Class,
				Ham.PrevCallSign,
				Ham.PrevClass,
				Ham.Vanity);

			// The length is the sum of the twelve field lengths, plus 11 separators, plus 2 for
			// the CRLF line end. For example, fields totalling 60 characters give 73, so the next
			// record starts 73 bytes later. This equals the bytes written only while every
			// character encodes as one byte.
			RecSize=Ham.CallSign.Length+1+
				Ham.EntityName.Length+1+
				Ham.GrantDate.Length+1+
				Ham.ExpireDate.Length+1+
				Ham.Address.Length+1+
				Ham.City.Length+1+
				Ham.State.Length+1+
				Ham.Zip.Length+1+
				Ham.Class.Length+1+
				Ham.PrevCallSign.Length+1+
				Ham.PrevClass.Length+1+
				Ham.Vanity.Length+2;

			// The offset stored is the one before this record's length is added, so it points at
			// the record's own first byte.
			HamIndexCallSign = Ham.CallSign;
			HamIndexPosition=Ham.Position;
			Ham.Position+=RecSize;
		}

		private void HelpPage_Click(object sender, EventArgs e)
		{
			// Opens the local help page through the shell only when the third tab is selected.
			if (this.tabControl1.SelectedIndex == 2)
			{
				System.Diagnostics.Process.Start("Help/FccData.htm");
			}
			
		}
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("www.screendesign.example");
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:author@mail.example");
		}

		/// <summary>
		/// 	The great circle distance d between two points  
		/// 	with coordinates {lat1,lon1} and {lat2,lon2}  is given by: 
		/// 	d=acos(sin(lat1)*sin(lat2)+cos(lat1)*cos(lat2)*cos(lon1-lon2)) 
		/// </summary>
		private void Azimuth_Distance(string lat0, string lon0, string lat1, string lon1, ref string distance, ref string heading)
		{
			//   No home location entered: leave distance and heading empty.
			double home;
			// Computes great-circle distance in statute miles and initial heading in degrees from
			// the home point to lat1 and lon1. If either home value does not parse as a number, it
			// returns with both outputs unchanged.
			if (!double.TryParse(lat0, out home) || !double.TryParse(lon0, out home))
				return;

			//   Convert Lat & Lon to radians
			double r1 = double.Parse(lat0)*(Math.PI/180);
			double r2 = double.Parse(lat1)*(Math.PI/180);

			//   Convert Lon from negative to zero at international dateline (multiply by -1)
			double s1 = double.Parse(lon0)*-1*(Math.PI/180);
			// Both longitudes are negated, so the east/west sign convention is reversed relative
			// to the input.
			double s2 = double.Parse(lon1)*-1*(Math.PI/180);

			// ang is the central angle in radians between the two points, using the spherical law
			// of cosines.
			double ang = Math.Acos(Math.Sin(r1) * Math.Sin(r2)+ Math.Cos(r1) * Math.Cos(r2)* Math.Cos(s1 - s2));

			double az;
			// For coincident points or a home point at the south pole, it returns without setting
			// distance or heading, so the caller shows neither.
			if (ang == 0 || r1 == -Math.PI/2)
			{
				az = 2 * Math.PI;
				return;
			}
			else
			{
				// y is the cosine of the heading. Rounding can push it slightly past ±1, so the
				// branches below clamp it to ±1 before Math.Acos.
				double y = (Math.Sin(r2) - Math.Sin(r1) * Math.Cos(ang)) / (Math.Sin(ang) * Math.Cos(r1));
					
				if (Math.Sin(s2 - s1) < 0.0)
				{
					// The sign of sin(s2 - s1) picks the half of the compass: Acos(y) gives 0 to
					// 180 degrees, and 2π minus it gives 180 to 360.
					if (Math.Abs(y) > 1)
					{
						y = y/Math.Abs(y);
					}
					az = Math.Acos(y);
				}
				else
				{
					if (Math.Abs(y) > 1)
					{
						y = y / Math.Abs(y);
					}
					az = 2 * Math.PI - Math.Acos(y);
				}
			}
			// Arc in minutes (nautical miles), converted to statute miles
			int d = (int)(ang * (180/Math.PI)* 60*1.150779448 + 0.5);
			// Degrees times 60 gives nautical miles, and times 1.150779448 gives statute miles;
			// adding 0.5 rounds. One degree of arc gives 60 × 1.150779448 + 0.5 ≈ 69.55, so the
			// distance is 69. A heading of π radians gives 180.
			int z = (int)(az * (180/Math.PI) + 0.5);
			distance = d.ToString();
			heading = z.ToString();
		}


		/// <summary>
		/// Builds a six-character Maidenhead grid locator, interleaving longitude and latitude
		/// places. For lat 40.5 and lon -75.25: longitude 104.75 gives places 5, 2, 9 and latitude
		/// 130.5 gives places 13, 0, 12, so the result is "FN20JM".
		/// </summary>
		private void GridSquare(string lat1, string lon1, ref string GS)
		{
			//      Six-character grid square: AB##CD

			double lat	=	double.Parse(lat1);
			double lon	=	double.Parse(lon1);

			int[] place = new int[6];

			// Shifting to 0..360 and 0..180 keeps every place non-negative for indexing the letter
			// and digit tables.
			lon	=	lon + 180;
			place[0] = (int)(lon/20);
			lon = lon - (20 * place[0]);
			place[2] = (int)(lon/2);
			lon = lon - (2 * place[2]);
			place[4] = (int)(lon*60/5);

			// Latitude steps are 10 degrees, then 1 degree, then 2.5 minutes (120/5 per degree).
			// Longitude steps are twice as wide: 20 degrees, 2 degrees, then 5 minutes.
			lat	=	lat + 90;
			place[1] = (int)(lat/10);
			lat = lat - (10 * place[1]);
			place[3] = (int)(lat);
			lat = lat - place[3];
			place[5] = (int)(lat*120/5);

			string[] numbers={"0","1","2","3","4","5","6","7","8","9"};
			string[] letters={"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};

			GS = letters[place[0]]
				+ letters[place[1]]
				+ numbers[place[2]]
				+ numbers[place[3]]
				+ letters[place[4]]
				+ letters[place[5]];
		}

		/// <summary>
		/// Scans ZipCodes.txt line by line for an exact match on field 0. It shows the second field
		/// with the grid square, then distance and heading from the saved home point. The reader is
		/// closed on both the found and not-found paths.
		/// </summary>
		private void LookupData(string Zipcode)
		{
			//   Open Zip lat/lon file and search it.
			System.IO.FileInfo zipdata = new System.IO.FileInfo("ZipCodes.txt");
			System.IO.StreamReader inFile= zipdata.OpenText();
			string inline;
			string[] LocData;
			string zip;
			string GS="";

			inline= inFile.ReadLine();

			while (inline != null)
			{
				LocData=inline.Split('|');
				zip=LocData[0];

				if (zip == Zipcode)
				{
					GridSquare(LocData[2],LocData[3], ref GS);
					if (GS != "") 
					{
						County.Text = LocData[1] + ", Gridsquare = " + GS;
					}

					string distance="";
					string heading="";

					// The home point comes from the text boxes as typed; blank or non-numeric
					// entries leave distance and heading empty, so those labels stay cleared.
					Azimuth_Distance(Lat0.Text, Lon0.Text, LocData[2], LocData[3], ref distance, ref heading); 
					if (distance != "") 
					{
						Distance.Text = "Distance\n"+distance+" miles";
					}
					if (heading != "") 
					{
						Heading.Text = "Heading\n"+heading+" degrees";
					}
					inFile.Close();
					return;
				}

				inline=inFile.ReadLine();
			}
			MessageBox.Show("Zip code not found.");
			inFile.Close();
		}

		/// <summary>
		/// Writes the current home point and window position to the same XML file the constructor
		/// reads, so they come back on the next start.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			loc.Lat=Lat0.Text;
			loc.Lon=Lon0.Text;
			loc.ScreenLocation=this.Location;

			XmlSerializer serializer = new XmlSerializer(typeof(Loc));
			TextWriter textWriter = new StreamWriter("CallsignLookup.xml");
			serializer.Serialize(textWriter, loc);
			textWriter.Close();
		}

	    /// <summary>
	    /// Data is shared by Main, lookups and Update Data. It is null when the data file could not
	    /// be opened at startup.
	    /// </summary>
	    private static System.IO.FileStream Data;
		private static System.IO.FileStream caData;
		//   Store Callsign-to-Binary-Seek index for fast access.
		private static string[] CallSignIndex = new string[1000000];
		/// <summary>
		/// Parallel to CallSignIndex: Position[i] is the byte offset of the record for
		/// CallSignIndex[i].
		/// </summary>
		private static long[] Position = new long[1000000];
		private static int numValidCalls=0;
		private static bool canadian=true;
		private Form1.Loc loc	= new Form1.Loc();

		/// <summary>
		/// Mutable holder for one merged call, filled by the three Convert methods and written by
		/// CreateOutputRecord.
		/// </summary>
		public class HamRecord
		{
			public string CallSign;
			public string EntityName;
			public string Address;
			public string City;
			public string State;
			public string Zip;
			public string Class;
			public string PrevClass;
			public string PrevCallSign;
			public string GrantDate;
			public string ExpireDate;
			public string Vanity;
			public string Status;
			/// <summary>
			/// Running byte offset in the output file, starting at 0 and advanced by each record
			/// written.
			/// </summary>
			public long Position;
		}
		
		/// <summary>
		/// Public fields are what XmlSerializer writes and reads for the saved settings.
		/// </summary>
		[System.Serializable]
		public class Loc
		{	
			public string Lat;
			public string Lon;
			public Point ScreenLocation;	// Location of form on screen.
		}

	}
}
