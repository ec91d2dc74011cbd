/*
 * Loads every metadata directory of the file once in the constructor, and each getter then looks
 * up its tag in those directories. Find picks the first EXIF directory that holds the tag, and one
 * of four helpers formats the value: Name indexes a label table, Description uses the library's
 * own text, Number formats a double in invariant culture, and Text returns the string. A missing
 * tag always gives "". Getters must not be called after MyDispose, because Find would then
 * enumerate a null list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace slideshow_0_4
{
	/// <summary>
	/// Reads the EXIF tags of an image file with MetadataExtractor and gives each tag as the
	/// text that the slide show displays, or "" when the file does not hold it. The file is
	/// closed again before the constructor returns.
	/// </summary>
	public class ExifReader
	{
		/// <summary>
		/// The EXIF orientation value is used directly as the index, so slot 0 stays "" and 6 gives
		/// "Rotate Right".
		/// </summary>
		static readonly string[] orientations = { "", "Normal", "Flip Horizontal", "Rotate 180",
			"Flip Vertical", "Transpose", "Rotate Right", "Transverse", "Rotate Left" };
		/// <summary>
		/// Exposure mode values 0 to 2 index this directly, so 1 gives "Manual Exposure".
		/// </summary>
		static readonly string[] exposureModes = { "Auto Exposure", "Manual Exposure", "Auto Bracket" };

		IReadOnlyList<Directory> directories;

		public ExifReader(string path)
		{
			// No exception is caught here, so a read failure leaves the constructor.
			directories = ImageMetadataReader.ReadMetadata(path);
		}

		public void MyDispose()
		{
			directories = null;
		}

		public string GetOrientation() { return Name(ExifDirectoryBase.TagOrientation, orientations); }
		public string GetExposureMode() { return Name(ExifDirectoryBase.TagExposureMode, exposureModes); }
		public string GetExposureProgram() { return Description(ExifDirectoryBase.TagExposureProgram); }
		public string GetMeteringMode() { return Description(ExifDirectoryBase.TagMeteringMode); }
		public string GetFlash() { return Description(ExifDirectoryBase.TagFlash); }
		public string GetWhiteBalance() { return Description(ExifDirectoryBase.TagWhiteBalanceMode); }
		public string GetCompression() { return Description(ExifDirectoryBase.TagCompression); }
		public string GetFNumber() { return Number(ExifDirectoryBase.TagFNumber, "0.#"); }
		public string GetFocalLength() { return Number(ExifDirectoryBase.TagFocalLength, "0.#"); }
		public string GetISO() { return Number(ExifDirectoryBase.TagIsoEquivalent, "0"); }
		public string GetMake() { return Text(ExifDirectoryBase.TagMake); }
		public string GetModel() { return Text(ExifDirectoryBase.TagModel); }
		public string GetArtist() { return Text(ExifDirectoryBase.TagArtist); }
		public string GetSoftware() { return Text(ExifDirectoryBase.TagSoftware); }
		public string GetDateTimeOriginal() { return Text(ExifDirectoryBase.TagDateTimeOriginal); }
		public string GetImageUniqueID() { return Text(ExifDirectoryBase.TagImageUniqueId); }

		public string GetExposureBiasValue()
		{
			// The sections cover positive, negative and zero values, so 0.33 gives "+0.3", -1
			// gives "-1" and 0 gives "0".
			string bias = Number(ExifDirectoryBase.TagExposureBias, "+0.#;-0.#;0");
			return bias == "" ? "" : bias + " EV";
		}

		/// <summary>
		/// "1/125" below one second, and seconds such as "2" from one second up.
		/// </summary>
		public string GetExposureTime()
		{
			Directory d = Find(ExifDirectoryBase.TagExposureTime);
			if (d == null)
				return "";
			double seconds = d.GetDouble(ExifDirectoryBase.TagExposureTime);
			// For example, 0.008 s gives 1/0.008 = 125, which prints as "1/125", and 2.5 prints as
			// "2.5". Zero and negative values skip the fraction.
			if (seconds > 0 && seconds < 1)
				return "1/" + Math.Round(1 / seconds).ToString(CultureInfo.InvariantCulture);
			return seconds.ToString("0.#", CultureInfo.InvariantCulture);
		}

		// The first EXIF directory (main image, then sub-IFD, then thumbnail) that holds the tag.
		Directory Find(int tag)
		{
			return directories.OfType<ExifDirectoryBase>().FirstOrDefault(d => d.ContainsTag(tag));
		}

		string Name(int tag, string[] names)
		{
			Directory d = Find(tag);
			if (d == null)
				return "";
			int value = d.GetInt32(tag);
			// A value outside the table prints as its number, so orientation 9 gives "9".
			return value >= 0 && value < names.Length ? names[value] : value.ToString();
		}

		string Description(int tag)
		{
			Directory d = Find(tag);
			return d == null ? "" : d.GetDescription(tag) ?? "";
		}

		string Number(int tag, string format)
		{
			Directory d = Find(tag);
			// With invariant culture the decimal mark is always a dot, so 5.6 prints as "5.6" and
			// 2.0 as "2".
			return d == null ? "" : d.GetDouble(tag).ToString(format, CultureInfo.InvariantCulture);
		}

		string Text(int tag)
		{
			Directory d = Find(tag);
			// Trailing NUL padding is cut off the string.
			return d == null ? "" : (d.GetString(tag) ?? "").TrimEnd('\0');
		}
	}
}
