/*
 * Tests a slideshow form and its EXIF reader against images written into a fresh temporary folder
 * for each test. MakeForm builds the form by reflection and fills its private fields. Set and Get
 * reach those fields by name, and Paint calls the protected OnPaint onto a 400x300 bitmap, so the
 * tests can check what is drawn and what is changed on disk. Folders such as _Delete and _Copy are
 * created beside the pics folder, inside root, so Dispose removes them with everything else.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace slideshow_0_4.Tests
{
	// Form1's constructor opens the file dialog, so each test makes the form without it and sets
	// what the constructor would after the user picked `first`.
	public class SlideShowTests : IDisposable
	{
		/// <summary>
		/// The GUID keeps separate runs, and the tests within one run, from sharing a folder.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "slideshow-" + Guid.NewGuid().ToString("N"));
		readonly string pics;
		/// <summary>
		/// The assertions below depend on this fixture's tags and on its 16x12 pixel size.
		/// </summary>
		static readonly string ExifJpeg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "exif.jpg");

		public SlideShowTests()
		{
			pics = Path.Combine(root, "pics");
			Directory.CreateDirectory(pics);
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}

		/// <summary>
		/// Writes a red picture whose top-left quarter is blue. Only a ".png" name gives PNG, and
		/// any other name is saved as JPEG. For example, an 80x40 image gets a 20x10 blue block at
		/// the origin, which Marked later locates.
		/// </summary>
		string Image(string name, int width, int height)
		{
			string path = Path.Combine(pics, name);
			using (Bitmap b = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(b))
				{
					g.Clear(Color.Red);
					g.FillRectangle(Brushes.Blue, 0, 0, width / 4, height / 4);
				}
				b.Save(path, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
			}
			return path;
		}

		static Form1 MakeForm(string first)
		{
			// GetUninitializedObject skips Form1's constructor and its field initializers. The
			// base Form constructor is then run by hand so Controls and the other Form state exist
			// before AddMenu and the tests use them.
			Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
			typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			// The size matches the bitmap and clip rectangle that Paint uses.
			Set(form, "screenSize", new Size(400, 300));
			Set(form, "currentFile", first);
			ArrayList files = form.GetFileList(first);
			Set(form, "fileList", files);
			// First must be a listed image in the folder, otherwise IndexOf gives -1.
			Set(form, "pointer", files.IndexOf(first));
			form.AddMenu();
			return form;
		}

		static void Set(Form1 form, string field, object value)
		{
			// GetField returns null for an unknown name, so a renamed Form1 field fails here at
			// run time.
			typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
		}

		static T Get<T>(Form1 form, string field)
		{
			return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static Bitmap Paint(Form1 form)
		{
			Bitmap screen = new Bitmap(400, 300);
			Graphics g = Graphics.FromImage(screen);
			typeof(Form1).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 400, 300)) });
			return screen;
		}

		[Fact]
		public void ExifReaderGivesTheTagsAsDisplayText()
		{
			ExifReader exif = new ExifReader(ExifJpeg);
			Assert.Equal("Rotate Right", exif.GetOrientation());
			Assert.Equal("Manual Exposure", exif.GetExposureMode());
			Assert.Equal("1/125", exif.GetExposureTime());
			Assert.Equal("2.8", exif.GetFNumber());
			Assert.Equal("50", exif.GetFocalLength());
			Assert.Equal("200", exif.GetISO());
			Assert.Equal("-0.7 EV", exif.GetExposureBiasValue());
			Assert.Equal("Manual control", exif.GetExposureProgram());
			Assert.Equal("Multi-segment", exif.GetMeteringMode());
			Assert.Equal("Flash did not fire", exif.GetFlash());
			Assert.Equal("Auto white balance", exif.GetWhiteBalance());
			Assert.Equal("JPEG (old-style)", exif.GetCompression());
			Assert.Equal("TestCam", exif.GetMake());
			Assert.Equal("T100", exif.GetModel());
			Assert.Equal("Ann", exif.GetArtist());
			Assert.Equal("gimp", exif.GetSoftware());
			Assert.Equal("2024:05:06 07:08:09", exif.GetDateTimeOriginal());
			Assert.Equal("abc123", exif.GetImageUniqueID());
			exif.MyDispose();
		}

		[Fact]
		public void ExifReaderGivesEmptyTextForAnImageWithoutExif()
		{
			ExifReader exif = new ExifReader(Image("plain.png", 8, 8));
			Assert.Equal("", exif.GetOrientation());
			Assert.Equal("", exif.GetExposureMode());
			Assert.Equal("", exif.GetExposureTime());
			Assert.Equal("", exif.GetExposureBiasValue());
			Assert.Equal("", exif.GetFlash());
			Assert.Equal("", exif.GetMake());
		}

		[Fact]
		public void GetFileListTakesTheImagesOfTheFolderSorted()
		{
			// The files are empty text, so the list can depend only on names. The expected result
			// shows that extensions match in any case, that both .tif and .tiff count, and that
			// .txt and .jpg.bak are left out.
			foreach (string name in new[] { "g.tiff", "a.JPG", "f.Tif", "c.gif", "b.jpeg", "e.BMP", "d.png", "h.txt", "i.jpg.bak" })
				File.WriteAllText(Path.Combine(pics, name), "");
			Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));

			ArrayList files = form.GetFileList(Path.Combine(pics, "d.png"));

			Assert.Equal(new[] { "a.JPG", "b.jpeg", "c.gif", "d.png", "e.BMP", "f.Tif", "g.tiff" },
				Array.ConvertAll((string[])files.ToArray(typeof(string)), Path.GetFileName));
			// directoryParent is the folder above pics, which is root.
			Assert.Equal(root, Get<string>(form, "directoryParent"));
		}

		[Fact]
		public void NavigationStopsAtTheEnds()
		{
			foreach (string name in new[] { "a.png", "b.png", "c.png", "d.png", "e.png", "f.png" })
				File.WriteAllText(Path.Combine(pics, name), "");
			Form1 form = MakeForm(Path.Combine(pics, "a.png"));

			form.Prev();
			Assert.Equal(0, Get<int>(form, "pointer"));
			form.Next();
			Assert.Equal(1, Get<int>(form, "pointer"));
			form.End();
			Assert.Equal(5, Get<int>(form, "pointer"));
			form.Next();
			Assert.Equal(5, Get<int>(form, "pointer"));
			form.Home();
			Assert.Equal(0, Get<int>(form, "pointer"));
			form.Advance(5);
			Assert.Equal(1, Get<int>(form, "pointer"));
			// Get returns the form's own ArrayList, so RemoveRange shrinks the list the form
			// navigates. That leaves d, e and f while pointer is still 1.
			Get<ArrayList>(form, "fileList").RemoveRange(0, 3);
			form.Advance(5);
			Assert.Equal(0, Get<int>(form, "pointer"));
		}

		[Fact]
		public void DeleteMovesTheImageBesideTheFolderAndShowsTheNext()
		{
			string a = Image("a.png", 8, 8), b = Image("b.png", 8, 8), c = Image("c.png", 8, 8);
			Form1 form = MakeForm(a);

			// The file is moved into a _Delete folder under the parent of pics, not inside pics.
			form.Delete();
			Assert.True(File.Exists(Path.Combine(root, "_Delete", "a.png")));
			Assert.False(File.Exists(a));
			// currentFile is checked only after a paint.
			Paint(form);
			Assert.Equal(b, Get<string>(form, "currentFile"));

			// With the list [b, c], deleting the last entry c must drop pointer back to 0 and
			// leave only b.
			form.End();
			Paint(form);
			form.Delete();
			Assert.True(File.Exists(Path.Combine(root, "_Delete", "c.png")));
			Assert.Equal(0, Get<int>(form, "pointer"));
			Assert.Equal(new ArrayList { b }, Get<ArrayList>(form, "fileList"));
		}

		[Fact]
		public void CopyReplacesAnOlderCopyBesideTheFolder()
		{
			string a = Image("a.png", 8, 8);
			// An existing copy with other content must be overwritten, and the source must stay in
			// place.
			Directory.CreateDirectory(Path.Combine(root, "_Copy"));
			File.WriteAllText(Path.Combine(root, "_Copy", "a.png"), "old");
			Form1 form = MakeForm(a);

			form.Copy();

			Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(root, "_Copy", "a.png")));
			Assert.True(File.Exists(a));
		}

		[Fact]
		public void FooterShowsTheExposureWithoutCompensationInManualMode()
		{
			string jpeg = Path.Combine(pics, "exif.jpg");
			File.Copy(ExifJpeg, jpeg);
			Form1 form = MakeForm(jpeg);
			// The footer is off until toggled.
			form.ToggleFooter();

			Bitmap screen = Paint(form);

			// Draws the expected footer with the same font, colour and position. It then compares
			// the bottom 100 rows pixel by pixel, so any change to the footer's wording, spacing
			// or placement fails. The fixture's -0.7 EV bias is left out of the text.
			Bitmap expected = new Bitmap(400, 300);
			using (Graphics g = Graphics.FromImage(expected))
				g.DrawString("F2.8, 1/125, ISO200, 50mm , exif.jpg", new Font("Arial", 22), new SolidBrush(Color.Gray), new PointF(10, 260));
			for (int y = 200; y < 300; y++)
				for (int x = 0; x < 400; x++)
					Assert.Equal(expected.GetPixel(x, y), screen.GetPixel(x, y));
		}

		[Fact]
		public void ExifPanelOpensAndClosesWithSpaceOrEsc()
		{
			string jpeg = Path.Combine(pics, "exif.jpg");
			File.Copy(ExifJpeg, jpeg);
			Form1 form = MakeForm(jpeg);
			Paint(form);

			// DetailedEXIF toggles a Button panel in Controls, and Quit also removes an open
			// panel.
			form.DetailedEXIF();
			Button panel = Get<Button>(form, "button");
			Assert.True(form.Controls.Contains(panel));
			// Each panel line starts with three spaces and ends with "\n". Width and height come
			// from the 16x12 fixture.
			Assert.Contains("   FStop: F2.8\n   Shutter Speed: 1/125\n   ISO: 200\n", panel.Text);
			Assert.Contains("   Width: 16 pixels\n   Height: 12 pixels\n", panel.Text);
			Assert.EndsWith("   Filename: exif.jpg\n", panel.Text);
			form.DetailedEXIF();
			Assert.False(form.Controls.Contains(panel));

			form.DetailedEXIF();
			form.Quit();
			Assert.False(form.Controls.Contains(Get<Button>(form, "button")));
		}

		static Bitmap Load(string path)
		{
			// Reading the bytes into a MemoryStream keeps the Bitmap from holding the file open,
			// so later rotations can rewrite it.
			return new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
		}

		static bool Marked(Bitmap image, int x, int y)
		{
			// Comparing channels rather than exact colours tolerates JPEG compression noise.
			return image.GetPixel(x, y).B > image.GetPixel(x, y).R;
		}

		[Fact]
		public void RotateRightAndLeftTurnTheJpegOnDisk()
		{
			// Trace: RotateRight turns 80x40 into 40x80 and moves the 20x10 corner block to the
			// top right (x 30..39, y 0..19). Two RotateLeft calls leave a net left turn, which
			// puts the block at the bottom left (x 0..9, y 60..79).
			string a = Image("a.jpg", 80, 40), png = Image("b.png", 80, 40);
			Form1 form = MakeForm(a);

			form.RotateRight();
			Bitmap right = Load(a);
			Assert.Equal(new Size(40, 80), right.Size);
			Assert.True(Marked(right, 35, 5) && !Marked(right, 5, 5));

			form.RotateLeft();
			form.RotateLeft();
			Bitmap left = Load(a);
			Assert.Equal(new Size(40, 80), left.Size);
			Assert.True(Marked(left, 5, 75) && !Marked(left, 5, 5));

			// Rotating the PNG must leave its bytes unchanged.
			byte[] before = File.ReadAllBytes(png);
			form.Next();
			Paint(form);
			form.RotateRight();
			form.RotateLeft();
			Assert.Equal(before, File.ReadAllBytes(png));
		}

		[Fact]
		public void AutoRotateTurnsOnlyALandscapeJpegTaggedToTurn()
		{
			string tagged = Path.Combine(pics, "a.jpg");
			File.Copy(ExifJpeg, tagged);
			string untagged = Image("b.jpg", 80, 40);
			Form1 form = MakeForm(tagged);
			form.ToggleRotate();

			Paint(form);
			// The fixture is tagged Rotate Right and is 16x12, so the painted file becomes 12x16.
			// The second paint must not turn it again.
			Assert.Equal(new Size(12, 16), Load(tagged).Size);
			Paint(form);
			Assert.Equal(new Size(12, 16), Load(tagged).Size);

			form.Next();
			Paint(form);
			// A JPEG without the tag keeps its 80x40 size.
			Assert.Equal(new Size(80, 40), Load(untagged).Size);
		}
	}
}
