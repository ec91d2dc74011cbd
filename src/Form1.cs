using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace slideshow_0_4
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		Size screenSize;
		string currentFile;
		int pointer;
		ArrayList fileList;
		IEnumerator myEnumerator;
		string directoryName;
		string directoryParent;
		Button button;
		bool panelFlag;
		bool footerFlag;
		bool rotateFlag;
		float w;
		float h;

		private System.ComponentModel.Container components = null;
	
	
		public Form1()
		{
			InitializeComponent();

			// No border plus a client size equal to the primary screen gives a full-screen window.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		
			pointer = 0;
			panelFlag = false;
			footerFlag = false;
			rotateFlag = false;
			currentFile = "";

			SuspendLayout();

			screenSize = Screen.PrimaryScreen.Bounds.Size;		

			// No autoscaling, so the client size stays the size of the screen.
			AutoScaleBaseSize = new Size(0, 0); 
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(screenSize.Width, screenSize.Height);
			Name = "Slide Show";

			ResumeLayout(false);

			currentFile = BrowseOpen();
		
			try
			{
				//convert img to array -- get list of images based upon path/ name
				fileList = GetFileList(currentFile);

				//find item in array
				pointer = fileList.IndexOf(currentFile);

				Console.WriteLine("currentFile at startup = " + currentFile);
				Console.WriteLine("fileList[{0}]= {1}", pointer, fileList[pointer]);
			}
			catch (Exception e)
			{
				Console.WriteLine("This process failed: {0}", e.ToString());
				System.Environment.Exit(-1);
			}


			//Event Handlers
		
			this.KeyUp +=new KeyEventHandler (keyHandler);

			AddMenu();
		}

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

		protected override void OnPaint ( PaintEventArgs e)
		{
			// currentFile is refreshed only here, so Delete, Copy, rotate and the EXIF panel all
			// act on the image painted last, not on a pointer change that has not been painted
			// yet.
			Graphics g = e.Graphics;                                 // get canvas that need paint
			Activate();

			//choose the first image from ArrayList for the point of start
			currentFile = fileList[pointer].ToString();

			//EXIF variaboles
			int w1, h1;
			int x, y;
			Bitmap img1, img3;
			ExifReader exif;
			PointF FooterPosition;
			SolidBrush FooterBrush;
			
			
			//Logic based upon reading orientation data from EXIF file
			
			if (rotateFlag) 
			{
				//Get target image
				img3 = new Bitmap(currentFile);
				
				w1 = img3.Width;    //Image file width is in PIXELS
				h1 = img3.Height;   //Image file height is in PIXELS
				
				exif = new ExifReader(currentFile);
				String orientation;
				orientation = exif.GetOrientation();
				Console.WriteLine("Orientation: " + exif.GetOrientation());
				exif.MyDispose();
				img3.Dispose();
				 

				//Rotate Right
				if (w1 > h1 && orientation == "Rotate Right")
				{
					RotateRight();
				}
				
                //Rotate Left
				if (w1 > h1 && orientation == "Rotate Left")
				{
					RotateLeft();
				}
			}
			
			
			
			
			//===================================================================
			//Create (again) the original image and store width and height
			
			img1 = new Bitmap(currentFile);
			w1 = img1.Width;    //Image file width is in PIXELS
			h1 = img1.Height;   //Image file height is in PIXELS	
			
			
			//Store original proportion
			
			w = img1.Width;
			h = img1.Height;


			Console.WriteLine("w1 = " + w1 + " h1 = " + h1);
			// Fit the image to the screen with its proportion kept: first clamp the width, then
			// clamp the height. Example: a 4000x3000 image on a 1920x1080 screen gives 1920x1440
			// after the width step and 1440x1080 after the height step.
			if (img1.Width * img1.Height != 0)     //check to make sure it is not a zero size value
			{
				if (img1.Width > screenSize.Width)
				{
					h1 = (int)((h / w) * screenSize.Width);
					w1 = screenSize.Width;
				}


				if (h1 > screenSize.Height)
				{
					w1 = (int)((w / h) * screenSize.Height);
					h1 = screenSize.Height;
				}
			}	
			
			Console.WriteLine("w2 = " + w1 + " h2 = " + h1);
			
			
			//set variables
			x = 0;
			y = 0;
			
			// Centre the image on the axes where it is smaller than the screen. In the example
			// above, x = 960 - 720 = 240 and y = 0.
			if (w1 < screenSize.Width)
			{
				x = (screenSize.Width/2) - (w1/2);
			}
			if (h1 < screenSize.Height)
			{
				y = (screenSize.Height/2) - (h1/2);
			}
			
			//set actual rectangle size
			Rectangle rect = new Rectangle(x, y, w1, h1);

			// Source rectangle is the whole image in pixels. DrawImage scales it into rect.
			Rectangle rectActual = new Rectangle (0, 0, img1.Width, img1.Height);
			
			g.DrawImage(img1, rect, rectActual, GraphicsUnit.Pixel);
			//===========================================================================

			//Add Footer Option
			if (footerFlag)
			{
				exif = new ExifReader (currentFile);
				string Footer = "";
												
				//extract EXIF data

				String fstop, shutter, ec, iso, fl;
				
				fstop = exif.GetFNumber();
				shutter = exif.GetExposureTime();
				// A one-character exposure time is a whole number of seconds, such as "2", so the
				// unit is added to it.
				if (shutter.Length ==1)
				{
					shutter = shutter + " Sec";
				}
				
				// Exposure compensation is left out of the footer in manual exposure mode.
				if(exif.GetExposureMode() != "Manual Exposure")
				{	
				ec = exif.GetExposureBiasValue();
				}
				else
				{ec ="";}
				
				iso = exif.GetISO();
				fl = exif.GetFocalLength();

				FooterBrush = new SolidBrush(Color.Gray);

				// The image is treated as portrait when its height exceeds 90% of its width and
				// more than 300 px of the screen width is left free. In that case the data is
				// stacked in the side margin, one value per line, starting 205 px above the
				// bottom.
				if (((float)h1 / w1 > 0.90) && screenSize.Width - w1 >300)
				{ //portrait
					if (fstop != "")
						Footer += "F" + fstop + "\n";               //fstop data
					if (shutter != "")
						Footer += shutter + "\n";     //shutter speed
					if (ec != "")
						Footer += ec + "\n"; //exposure compensation
					if (iso != "")
						Footer += "ISO" + iso + "\n";
					if (fl != "")
						Footer += fl + "mm\n";
					
					Footer += Path.GetFileName(currentFile) + "\n";
					//Footer Position
					FooterPosition = new PointF (10, screenSize.Height - 205); //FOOTER POSITION
				}
				else                              
				{ //landscape
					if (fstop != "")
						Footer += "F" + fstop + ", ";               //fstop data
					if (shutter != "")
						Footer += shutter + ", ";     //shutter speed
					if (ec != "")
						Footer += ec + ", "; //exposure compensation
					if (iso != "")
						Footer += "ISO" + iso + ", ";
					if (fl != "")
						Footer += fl + "mm , ";
					
					// In landscape the data goes on one line, 40 px from the bottom. When the
					// image reaches into that band, the text is white instead of gray so it stays
					// readable over the picture.
					Footer += Path.GetFileName(currentFile);

					//Footer Position
					FooterPosition = new PointF (10, screenSize.Height - 40); //FOOTER POSITION
					
					//Check for height
					if(h1 > screenSize.Height - 40)
					{
						FooterBrush.Color = Color.White;
					}
				}

				//Apply Footer text based on position determined by proportion
				Font FooterFont = new Font("Arial", 22);
				g.DrawString(Footer, FooterFont, FooterBrush, FooterPosition);
				FooterFont.Dispose();
				FooterBrush.Dispose();

				exif.MyDispose();

			}

			img1.Dispose();


		}

		/// <summary>
		/// Returns every image in the folder of source, with the extension matched
		/// case-insensitively and the list sorted by full path. It also sets directoryName and
		/// directoryParent. directoryParent is the folder one level above the image folder, which
		/// is where _Delete and _Copy are created.
		/// </summary>
		public ArrayList GetFileList(string source)
		{
			string fileExtension;
			int n;

			ArrayList files = new ArrayList();
			myEnumerator = files.GetEnumerator();
			
			// A null source, which comes from a cancelled dialog, throws here. The constructor
			// catches that and exits the program.
			DirectoryInfo d = Directory.GetParent(source);
			
			//This is the directory path
			directoryName = d.FullName;
			n = directoryName.LastIndexOf(Path.DirectorySeparatorChar);
			directoryParent = directoryName.Substring(0, n);
			
			Console.WriteLine("directoryName = " + directoryName);
			Console.WriteLine("directoryParent = " + directoryParent);
			FileInfo[] list = d.GetFiles();

			foreach(FileInfo fi in list)
			{
				fileExtension = fi.Extension.ToLower();
				if (fileExtension ==".jpg"|| fileExtension ==".jpeg"|| fileExtension ==".gif" || 
					fileExtension ==".png"|| fileExtension ==".tif"|| fileExtension ==".tiff"|| fileExtension ==".bmp")
				{
					files.Add(fi.FullName);
					Console.WriteLine("Name = " + fi.FullName);
				}
				// Sorting happens inside the loop, so the list is sorted again after each file.
				// The order only matters once the loop ends.
				files.Sort();
			}
			
			return files;	
		}

		private string BrowseOpen()
		{
			OpenFileDialog fileOpen = new OpenFileDialog();
			fileOpen.Title  ="Please Select the First Image to Display.";
			fileOpen.Filter = "Image Files (JPEG,GIF,BMP,PNG,TIFF)|*.jpg;*.jpeg;*.gif;*.bmp;*.png;*.tif;*.tiff|" +
				"JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|" + 
				"GIF Files(*.gif)|*.gif|" +
				"BMP Files(*.bmp)|*.bmp|" +
				"PNG Files(*.png)|*.png|" +
				"TIFF Files(*.tif;*tiff)|*.tif;*.tiff";
			fileOpen.FilterIndex = 1;  
			
			// Returns null when the dialog is cancelled.
			if ( fileOpen.ShowDialog() == DialogResult.OK )
				return fileOpen.FileName;
			else
				return null;
		}

		private void keyHandler(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{ 
				Quit();
			}
			else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.PageDown)
			{
				Next();
			}
			else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left|| e.KeyCode == Keys.PageUp)

			{
				Prev();
			}
			else if (e.KeyCode == Keys.Home)
			{
				Home();
			}
			else if (e.KeyCode == Keys.End)
			{
				End();
			}
			else if (e.KeyCode == Keys.NumPad5)
			{
					Advance(5);
			}
			else if (e.KeyCode == Keys.F1)        // toggle footer
			{
				ToggleFooter();
			}
			else if (e.KeyCode == Keys.F2)        // toggle autorotate
			{
				ToggleRotate();
			}
			else if (e.KeyCode == Keys.Delete)      // delete
			{
				Delete();
			}
			else if (e.KeyCode == Keys.C)      // copy
			{
				Copy();
			}
			else if (e.KeyCode == Keys.Space)
			{
				DetailedEXIF();
			}
			else if (e.KeyCode == Keys.RButton)
			{
				MessageBox.Show("Hello");
				Invalidate();
			}
			else if (e.KeyCode == Keys.R)
			{
				RotateRight();
				Invalidate();
			}
			else if (e.KeyCode == Keys.L)
			{
				RotateLeft();
				Invalidate();
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			Controls.Remove(button);
			
			panelFlag = false;
			Invalidate();
		}

		public void Quit()
		{
		
			// Esc first closes the EXIF panel if it is showing, and only exits the program when no
			// panel is open.
			if (panelFlag)
			{
				Controls.Remove(button);
				
				panelFlag = false;
				Invalidate();
			}
			else
				System.Environment.Exit(-1);
			
		}

		public void Next()
		{
			// Next and Prev stop at the ends of the list and do not wrap around.
			if (pointer < fileList.Count - 1) 
			{
				pointer = pointer + 1;
				Invalidate();
			}
			Console.WriteLine("ArrayList at pointer " + pointer + " = " + fileList[pointer]);
			
		}
		
		
		public void Prev()
		{
			if (pointer > 0)
			{
				pointer = pointer - 1;
				Invalidate();
			}
			Console.WriteLine("ArrayList at pointer " + pointer + " = " + fileList[pointer]);
			
		}

		public void Home()
		{
			pointer = 0;
			Invalidate();
		}

		public void End()
		{
			pointer = fileList.Count -1;
			Invalidate();
		}

		public void Advance(int x)
		{
			// Jumps to the x-th image counted back from the end. Example: with 20 files and x = 5,
			// pointer becomes 15. With fewer than x files it goes to the first image.
			pointer = Math.Max(fileList.Count -x, 0);
			Invalidate();
		}

		public void ToggleFooter()
		{
		  if (footerFlag)
			footerFlag = false;
		  else
			footerFlag = true;
		  checkToggleFooter.Checked = footerFlag;
		  Invalidate();
		}
		
		public void ToggleRotate()
		{
		  if (rotateFlag)
			rotateFlag = false;
		  else
			rotateFlag = true;
		  checkToggleRotate.Checked = rotateFlag;
		  Invalidate();
		}
		
		public void Delete()
		{

			try
			{
				string dirPath, sourcePath, destPath;
				// The _Delete folder sits beside the image folder, not inside it, so moved files
				// never reappear in fileList.
				dirPath = directoryParent + Path.DirectorySeparatorChar + "_Delete";  //New directory
				if(!Directory.Exists(dirPath))                       // if directory does not exist, create it
					Directory.CreateDirectory(dirPath);
				
				destPath = dirPath + Path.DirectorySeparatorChar  + Path.GetFileName(currentFile);  //destination path for the file
				sourcePath = currentFile;     //original, current path
				
				// An existing file with the same name in _Delete is replaced.
				if (File.Exists(destPath))                       //If file already exists at destination, delete it.
					File.Delete(destPath);
				
				//Print and move
				
				Console.WriteLine("***Move from = " + sourcePath + " to = " + destPath);
				File.Move(sourcePath, destPath);
				
				// The entry is removed from the list after the file is moved, so a failed move
				// leaves it in the show. The pointer keeps its index, so the following image takes
				// its place; when the last image goes, the pointer steps back one. Removing the
				// only image exits.
				if (pointer < fileList.Count - 1)
				{
					fileList.RemoveAt(pointer);
				}
				else if (pointer == fileList.Count - 1)
				{
					pointer--;
					fileList.RemoveAt(fileList.Count - 1);
				}
				
				if (fileList.Count == 0)
					System.Environment.Exit(-1);
				
				Invalidate();

			}
			catch (Exception e)
			{
				Console.WriteLine("Delete process failed: {0}", e.ToString());
			}
		}

		public void Copy()
		{

			try
			{
				string dirPath, sourcePath, destPath;
				dirPath = directoryParent + Path.DirectorySeparatorChar + "_Copy";  //New directory
				if(!Directory.Exists(dirPath))                       // if directory does not exist, create it
					Directory.CreateDirectory(dirPath);
				
				destPath = dirPath + Path.DirectorySeparatorChar  + Path.GetFileName(currentFile);  //destination path for the file
				sourcePath = currentFile;     //original, current path
				
				// A copy replaces any earlier copy with the same name in _Copy.
				if (File.Exists(destPath))                       //If file already exists at destination, delete it.
					File.Delete(destPath);
				
				//Print and copy
				
				Console.WriteLine("***Move from = " + sourcePath + " to = " + destPath);
				File.Copy(sourcePath, destPath);

			}
			catch (Exception e)
			{
				Console.WriteLine("Delete process failed: {0}", e.ToString());
			}
		}
		
		
		public void DetailedEXIF()
		{
			// The panel is a Button sized to the full screen. It is removed by Space, Esc or a
			// click on it.
			if (panelFlag)
			{
				Controls.Remove(button);
				panelFlag = false;
			}
			else
			{
				panelFlag = true;
				
				ExifReader exif = new ExifReader(currentFile);
				string filename = Path.GetFileName(currentFile);
				
				string text = "\n";
				
				if (exif.GetFNumber()  != "")
					text +=	"   FStop: F" + exif.GetFNumber() + "\n";
				if (exif.GetExposureTime()  != "")
					text +=	"   Shutter Speed: " + exif.GetExposureTime() + "\n";
				if (exif.GetISO()  != "")
					text +=	"   ISO: " + exif.GetISO() + "\n";
				if (exif.GetExposureBiasValue()  != "")
					text +=	"   Exposure Compensation: " + exif.GetExposureBiasValue() + "\n";
				if (exif.GetExposureMode()  != "")
					text +=	"   Exposure Mode: " + exif.GetExposureMode() + "\n";
				if (exif.GetExposureProgram()  != "")
					text +=	"   Exposure Program: " + exif.GetExposureProgram() + "\n";
				if (exif.GetMeteringMode()  != "")
					text +=	"   Metering Mode: " + exif.GetMeteringMode() + "\n";
				if (exif.GetFlash() != "")
					text +=	"   Flash: " + exif.GetFlash() + "\n";
				if (exif.GetFocalLength() != "")
					text +=	"   Focal Length: " + exif.GetFocalLength() + "\n";
				if (exif.GetWhiteBalance() != "")
					text +=	"   White Balance: " + exif.GetWhiteBalance() + "\n";
				if (exif.GetMake() != "")
					text +=	"   Make: " + exif.GetMake() + "\n";
				if (exif.GetModel() != "")
					text +=	"   Model: " + exif.GetModel() + "\n";
                if (exif.GetCompression() != "")
					text +=	"   Compression: " + exif.GetCompression() + "\n";
				if (exif.GetArtist() != "")
					text +=	"   Artist: " + exif.GetArtist() + "\n";
				if (exif.GetSoftware() != "")
					text +=	"   Software: " + exif.GetSoftware() + "\n";
				if (exif.GetDateTimeOriginal() != "")
					text +=	"   DateTimeOriginal: " + exif.GetDateTimeOriginal() + "\n";
				
				//Add raw proportional data
				text +=	"   Width: " + w.ToString() + " pixels\n";
				text +=	"   Height: " + h.ToString() + " pixels\n";
				
				if (exif.GetImageUniqueID() != "")
					text += "   ImageUniqueID: " + exif.GetImageUniqueID() + "\n";
				
				text +=	"   Filename: " + filename + "\n";
				exif.MyDispose();
				
				button = new Button();
				
				button.Click += new EventHandler(button_Click);
				button.Text = text;
				
				Font myFont = new Font("Arial",22);
				button.Font = myFont;
				
				
				button.BackColor = Color.Black;
				button.ForeColor = Color.Gray;
				
				button.TextAlign = ContentAlignment.TopLeft;
				button.Size = new Size(screenSize.Width, screenSize.Height);
				
				Controls.Add(button);
			}
			
			
		}

		// ===========================================================================

		//Logic base on orientation in EXIF file
		//Rotate Right
		public void RotateRight ()
		{
			System.Drawing.Image image;
			string sfile;
			System.Drawing.Imaging.ImageCodecInfo codec =
				GetEncoderInfo("image/jpeg");
						
			//open file
			image = Image.FromFile(currentFile);
			// Only a JPEG is turned; any other format is left as it is.
			if (!image.RawFormat.Equals(ImageFormat.Jpeg))
			{
				image.Dispose();
				return;
			}
						
			// The rotated JPEG is first written to a side file. The original is disposed before it
			// is deleted, because Image.FromFile keeps the file locked, and the side file then
			// takes the original name.
			sfile = currentFile + ".temp";
			
			// The loaded image is turned 90 degrees clockwise before it is saved with the JPEG
			// codec; Rotate270FlipNone is used for a left turn.
			image.RotateFlip(RotateFlipType.Rotate90FlipNone);
						
			// save file
			image.Save(sfile, codec, null);
			
			// cleanup
			image.Dispose();
			image=null;
						
			File.Delete(currentFile);
			File.Move(sfile, currentFile);
		}
		
		
		//Rotate Left
		public void RotateLeft ()
		{
			System.Drawing.Image image;
			string sfile;
			System.Drawing.Imaging.ImageCodecInfo codec =
				GetEncoderInfo("image/jpeg");
						
			//open file
			image = Image.FromFile(currentFile);
			// Only a JPEG is turned; any other format is left as it is.
			if (!image.RawFormat.Equals(ImageFormat.Jpeg))
			{
				image.Dispose();
				return;
			}
						
			sfile = currentFile + ".temp";
			
			image.RotateFlip(RotateFlipType.Rotate270FlipNone);
			// save file
			image.Save(sfile, codec, null);
			
			// cleanup
			image.Dispose();
			image=null;
						
			File.Delete(currentFile);
			File.Move(sfile, currentFile);
		}
		
		/// <summary>
		/// Returns the first installed encoder for the MIME type, or null when there is none.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int j;
			System.Drawing.Imaging.ImageCodecInfo[] encoders;
			encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for(j=0; j < encoders.Length; j++)
			{
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

        // ===========================================================================

		//Add Menu
		
		public static void PrintValues(IEnumerable myList)
		{
			IEnumerator myEnumerator = myList.GetEnumerator();
			int i = 0;
			while ( myEnumerator.MoveNext() )
				Console.WriteLine("{0} = {1}", ++i, myEnumerator.Current);
		}

		ContextMenu popUpMenu;
		MenuItem  checkToggleFooter;
		MenuItem  checkToggleRotate;
		
		public void AddMenu()
		{
			popUpMenu = new ContextMenu();
			
			//Navigate
			popUpMenu.MenuItems.Add("Next Image \t        PgUp", new EventHandler(popup) );
			popUpMenu.MenuItems.Add("Previous Image \t        PgDn", new EventHandler(popup));
			popUpMenu.MenuItems.Add("First Image \t        Home", new EventHandler(popup));
			popUpMenu.MenuItems.Add("Last Image \t        End", new EventHandler(popup));

			//Files
			popUpMenu.MenuItems.Add("Delete \t        Del", new EventHandler(popup));
			popUpMenu.MenuItems.Add("Copy \t        C", new EventHandler(popup));

			//Rotate
			popUpMenu.MenuItems.Add("Rotate Right \t        R", new EventHandler(popup));
			popUpMenu.MenuItems.Add("Rotate Left \t        L", new EventHandler(popup));

			//Footer
			checkToggleFooter =  new MenuItem ("Toggle Footer \t        F1", new EventHandler (popup));
			popUpMenu.MenuItems.Add(checkToggleFooter);
			checkToggleFooter.Checked=false;

			//Autorotate
			checkToggleRotate =  new MenuItem ("Toggle Autorotate \t        F2", new EventHandler (popup));
			popUpMenu.MenuItems.Add(checkToggleRotate);
			checkToggleRotate.Checked=false;
					
			//Detailed Data
			popUpMenu.MenuItems.Add("Detailed EXIF Data \t        Space Bar", new EventHandler(popup));
			popUpMenu.MenuItems.Add("Exit \t        Esc", new EventHandler(popup));
			
			this.ContextMenu = popUpMenu;
		}

		/// <summary>
		/// Menu actions are chosen by comparing the exact item text, so a label changed in AddMenu
		/// has to be changed here as well.
		/// </summary>
		private void popup (object sender, EventArgs e)
		{
			MenuItem m = (MenuItem) sender;
			string name = m.Text;

			//Navigate
			if (name == "Next Image \t        PgUp")
			{Next();}
			if (name == "Previous Image \t        PgDn")
			{Prev();}
			if (name == "First Image \t        Home")
			{Home();}
			if (name == "Last Image \t        End")
			{End();}

			//Files
			if (name == "Delete \t        Del")
			{Delete();}
			if (name == "Copy \t        C")
			{Copy();}
			
			//Rotate
			if (name == "Rotate Right \t        R")
			{RotateRight();}
			if (name == "Rotate Left \t        L")
			{RotateLeft();}

			//Footer
			if (name == "Toggle Footer \t        F1")
			{ 
				ToggleFooter();
			}

			//Autorotate
			if (name == "Toggle Autorotate \t        F2")
			{ 
				ToggleRotate();
			}
			
			//Detailed Data
			if (name == "Detailed EXIF Data \t        Space Bar")
			{DetailedEXIF();}
			if (name == "Exit \t        Esc")
			{Quit();}

			// Repaints after every menu action, including the rotate items, which do not
			// invalidate by themselves.
			Invalidate();
			
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// Form1
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "Form1";
			this.Text = "Slide Show";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form1_Load);

		}
		#endregion

		
		/// <summary>
		/// Windows Forms and the file dialog need a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
		
		

	    private void Form1_Load(object sender, System.EventArgs e)
	    {

	    }
	    }
}
