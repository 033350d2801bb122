using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace dalverex.dams.plugins
{
	/// <summary>
	/// MS Filter Plugin
	/// </summary>
	public class MSFilter : IPlugin
	{
		//Attributes
		private static string[] f_SupportedFileFormats =
			{                                         "JPEG image",                 "TIFF image", "Bitmap image", "Enhanced Windows metafile image format", "Exchangeable Image File (Exif) format", "Graphics Interchange Format (GIF) image format", "W3C Portable Network Graphics (PNG) image format", "Windows icon image format", "Windows metafile (WMF) image format"};
		private static string[] f_SupportedExtensions =
			                             {                                             "*.jpg;*.jpeg;*.jpe",                                            "*.tif;*.tiff", "*.bmp;*.rle;*.dib", "*.emf", "*.exif", "*.gif", "*.png", "*.ico", "*.wmf"};
		private static string[] f_SupportedMacFileTypes =
			{ "JPEG", "TIFF", "BMP", "EMF", "EXIF", "GIF", "PNG", "ICON", "WMF"};
		private string f_SourceFile;
		private Image f_Image;
		private int f_Index; 

		//Constructor & Destructor
		public MSFilter()
		{
			f_SourceFile = "";
			f_Image = null;
			// -1 marks the state where no format has been identified.
			f_Index = -1;
		}

		#region //MSFilter Operations
		//Operations
		/// <summary>
		/// Check if the source file is a valid image file. Return false if it's not a valid image file.
		/// </summary>
		public bool OpenFile(string FileName)
		{
			f_SourceFile = FileName;
			try
			{
				// Image.FromFile keeps the file open until the image is disposed, so CloseFile
				// must be called to release it.
				f_Image = System.Drawing.Image.FromFile(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
				// Sets f_Index, which FileFormat, Extension and MacFileType use to index the
				// parallel format arrays.
				CheckFileFormat();
			} 
			catch (Exception)
			{
				// Any load failure leaves the filter in its closed state, with no image and an
				// empty source path.
				f_SourceFile = "";
				f_Image = null;
				return false;
			}
			return true;
		}

		public void CloseFile()
		{
			// Needs an image loaded by a successful OpenFile, otherwise f_Image is null here.
			f_Image.Dispose();
			f_SourceFile = "";
			f_Image = null;
			f_Index = -1;
		}
		#endregion

		#region //MSFilter Properties
		public int FilterID 
		{
			get{return 1;}
		}

		public string FilterName
		{
			get{return "MS Filter";}
		}
		public string[] SupportedFileFormats
		{
			get{return f_SupportedFileFormats;}
		}

		public string[] SupportedExtensions
		{
			get{return f_SupportedExtensions;}
		}

		public string[] SupportedMacFileTypes
		{
			get{return f_SupportedMacFileTypes;}
		}

		/// <summary>
		/// Return the file format name in a string.
		/// </summary>
		public string FileFormat
		{
			get
			{
				if (f_Image == null)
				{
					return ("");
				}
				// When the format is not recognised, f_Index stays at -1 while an image is loaded,
				// and this indexing then throws.
				return (f_SupportedFileFormats[f_Index]);
			}
		}

		/// <summary>
		/// Return the pixel size in a Size object.
		/// </summary>
		public Size PixelSize
		{
			get 
			{
				if (f_Image == null)
				{
					Size tmp = new Size(0,0);
					return (tmp);
				}
				return (f_Image.Size);
			}
		}

		/// <summary>
		/// Return the image size in an SizeF object. (Unit is in inch)
		/// </summary>
		public SizeF ImageSize
		{
			get 
			{
				SizeF tmp = new SizeF(0,0);
				if (f_Image == null)
				{
					return (tmp);
				}
				tmp = f_Image.PhysicalDimension;
				if (IsRasterImage == true)
				{
					// Raster PhysicalDimension is in pixels, so dividing by DPI gives inches: 600
					// px at 300 DPI is 2 inches.
					tmp.Width /= f_Image.HorizontalResolution;
					tmp.Height /= f_Image.VerticalResolution;
				}
				else
				{
					// Vector images report PhysicalDimension in 0.01 mm units, so this converts to
					// inches: 2540 units * 0.01 / 25.4 = 1 inch.
					tmp.Width = tmp.Width * 0.01f / 25.4f;
					tmp.Height = tmp.Height * 0.01f / 25.4f;
				}
				return (tmp);
			}
		}

		/// <summary>
		/// Return the X Resolution of the image in DPI.
		/// </summary>
		public int X_Resolution
		{
			get 
			{
				// The DPI is truncated to an int, so 72.5 reports as 72.
				return ((int)f_Image.HorizontalResolution);
			}
		}

		/// <summary>
		/// Return the Y Resolution of the image in DPI.
		/// </summary>
		public int Y_Resolution
		{
			get 
			{
				return ((int)f_Image.VerticalResolution);
			}
		}

		/// <summary>
		/// Return the Color Depth of the image in Bits.
		/// Unsupported Format will return 0.
		/// </summary>
		public int ColorDepth
		{
			get {return (GetColorDepth());}
		}
		
		/// <summary>
		/// Identify raster/vector image. 
		/// </summary>
		public bool IsRasterImage
		{
			get
			{
				// Only EMF and WMF count as vector formats; every other format is handled as
				// raster.
				if (f_Image.RawFormat.Equals(ImageFormat.Emf) ||
					f_Image.RawFormat.Equals(ImageFormat.Wmf))
				{
					return (false);
				}
				return (true);
			}
		}

		/// <summary>
		/// Return the time length in a TimeSpan object. All images will return 0.
		/// </summary>
		public TimeSpan TimeLength
		{
			get 
			{
				TimeSpan tmp = new TimeSpan(0);
				return (tmp);
			}
		}

		/// <summary>
		/// Return the file extension in a string.
		/// </summary>
		public string Extension
		{
			get 
			{
				if (f_Image == null)
				{
					return ("");
				}
				return (f_SupportedExtensions[f_Index]);
			}
		}

		/// <summary>
		/// Return the MAC file format in a string.
		/// </summary>
		public string MacFileType
		{
			get
			{
				if (f_Image == null)
				{
					return ("");
				}
				return (f_SupportedMacFileTypes[f_Index]);
			}
		}
		#endregion

		#region //Generate Thumbnail
		//Generate thumbnail
		/// <summary>
		/// Generate thumbnails and save them into a JPG file. 
		/// Resolution unit is in DPI.
		/// </summary>
		public bool GenerateThumbFile(string DestFile, int Resolution)
		{
			if (IsRasterImage == true)
			{
				// When the resolution already matches, the image is re-encoded as JPEG without
				// resampling.
				if ((f_Image.HorizontalResolution == Resolution) && 
					(f_Image.VerticalResolution == Resolution))
				{
					SaveImage(DestFile);
				}
				else
				{
					// The pixel count scales by the DPI ratio: 1200 px at 300 DPI, drawn at 72
					// DPI, gives 1200*72/300 = 288 px. The integer division truncates the result,
					// and a source resolution below 1 DPI makes the divisor zero.
					int Height = f_Image.Height*Resolution/(int)f_Image.VerticalResolution;
					int Width = f_Image.Width*Resolution/(int)f_Image.HorizontalResolution;
					Bitmap tmp = ImageUtils.ScaleBitmap(f_Image, f_Image.Width,f_Image.Height, Width, Height, true);
					if (tmp == null)
					{
						return (false);
					}
					// Stamps the requested DPI on the output, so the saved JPEG reports the
					// resolution the caller asked for.
					tmp.SetResolution(Resolution, Resolution);
					tmp.Save(DestFile.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg);
					tmp.Dispose();
				}
			}
			else
			{
				int destWidth, destHeight;
				Image thumbNail;
				SizeF origSize = f_Image.PhysicalDimension;
				// Converts 0.01 mm units to inches, then to pixels at the requested DPI: 2540
				// units at 96 DPI gives 96 px.
				destWidth = (int)(origSize.Width * 0.01f * Resolution / 25.4F);
				destHeight = (int)(f_Image.PhysicalDimension.Height * 0.01f * Resolution / 25.4F);
				thumbNail = f_Image.GetThumbnailImage(destWidth, destHeight, null, IntPtr.Zero);
				thumbNail.Save(DestFile.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg);
				thumbNail.Dispose();
			}
			return (true);
		}

		
		/// <summary>
		/// Generate thumbnails and save them into a JPG file. StartPage and EndPage are unused.
		/// Resolution unit is in DPI.
		/// </summary>
		public bool GenerateThumbFile(string DestFile, int StartPage, int EndPage, int Resolution)
		{
			return (GenerateThumbFile(DestFile, Resolution));
		}

		/// <summary>
		/// Generate thumbnails and save them into a JPG file in the specified width and height.
		/// </summary>
		public bool GenerateThumbFile(string DestFile, int Width, int Height)
		{
			// Compares the aspect ratios by cross-multiplying, so no fractions are needed; r < 0
			// means the box is relatively taller than the image, so the height is shrunk, and r >
			// 0 shrinks the width.
			long r = Width*f_Image.Height - f_Image.Width*Height;
			if (r < 0)
			{
				// Keeps the image's aspect ratio inside the requested box: a 400x200 image in a
				// 100x100 box gives a height of 200*100/400 = 50.
				Height = f_Image.Height*Width/f_Image.Width;
			}
			else if (r > 0)
			{
				Width = f_Image.Width*Height/f_Image.Height;
			}
			if (IsRasterImage == true)
			{
				// Only an exact same-size, same-ratio request skips scaling and re-encodes the
				// image at its own size.
				if ((r == 0) && 
					(Width == f_Image.Width))
				{
					SaveImage(DestFile);
				}
				else
				{
					Bitmap tmp = ImageUtils.ScaleBitmap(f_Image, f_Image.Width,f_Image.Height, Width, Height, false);
					if (tmp == null)
					{
						return (false);
					}
					// A thumbnail sized to a box has no target DPI, so it is saved with 72 DPI.
					tmp.SetResolution(72, 72);
					tmp.Save(DestFile.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg);
					tmp.Dispose();
				}
			}
			else
			{
				Image thumbNail = f_Image.GetThumbnailImage(Width, Height, null, IntPtr.Zero);
				thumbNail.Save(DestFile.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg);
				thumbNail.Dispose();
			}
			return (true);
		}

		/// <summary>
		/// Generate thumbnails and save them into a JPG file in the specified width and height.
		/// StartPage and EndPage are unused.
		/// </summary>
		public bool GenerateThumbFile(string DestFile, int StartPage, int EndPage, int Width, int Height)
		{
			return (GenerateThumbFile(DestFile, Width, Height));
		}
		#endregion

		#region //Supplement Operations
		//Supplement Operations
		/// <summary>
		/// Copy the current image and paste it to the destination file.
		/// </summary>
		private void SaveImage(string DestFile)
		{
			// Draws onto a 24bpp RGB bitmap first, since JPEG cannot store alpha or indexed
			// pixels.
			Bitmap tmp = new Bitmap(f_Image.Width, f_Image.Height, PixelFormat.Format24bppRgb);
			Graphics g = Graphics.FromImage(tmp);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			Rectangle r = new Rectangle(0, 0, f_Image.Width, f_Image.Height);
			g.DrawImage(f_Image, r, 0, 0, f_Image.Width, f_Image.Height, GraphicsUnit.Pixel);
			g.Dispose();
			tmp.Save(DestFile.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Jpeg);
			tmp.Dispose();
		}

		/// <summary>
		/// Check for file type change. Check .NET Class Library for raster file format.
		/// </summary>
		private void CheckFileFormat()
		{
			// Each index must match the position of the format in f_SupportedFileFormats,
			// f_SupportedExtensions and f_SupportedMacFileTypes, so reordering those arrays means
			// updating these numbers.
			if (f_Image.RawFormat.Equals(ImageFormat.Bmp))
			{
				f_Index = 2;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Emf))
			{
				f_Index = 3;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Exif))
			{
				f_Index = 4;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Gif))
			{
				f_Index = 5;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Jpeg))
			{
				f_Index = 0;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Png))
			{
				f_Index = 6;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Tiff))
			{
				f_Index = 1;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Wmf))
			{
				f_Index = 8;
				return;
			}
			if (f_Image.RawFormat.Equals(ImageFormat.Icon))
			{
				f_Index = 7;
				return;
			}
			//Unsupport File Format
			f_Index = -1;
		}

		/// <summary>
		/// Check for color depth according to pixel format
		/// </summary>
		private int GetColorDepth()
		{
			// Pixel formats that are not listed report a depth of 0.
			int Depth = 0;
			switch (f_Image.PixelFormat)
			{
				case PixelFormat.Format16bppArgb1555:
				case PixelFormat.Format16bppGrayScale:
				case PixelFormat.Format16bppRgb555:
				case PixelFormat.Format16bppRgb565:
					Depth = 16;
					break;
				case PixelFormat.Format1bppIndexed:
					Depth = 1;
					break;
				case PixelFormat.Format24bppRgb:
					Depth = 24;
					break;
				case PixelFormat.Format32bppArgb:
				case PixelFormat.Format32bppPArgb:
				case PixelFormat.Format32bppRgb:
					Depth = 32;
					break;
				case PixelFormat.Format4bppIndexed:
					Depth = 4;
					break;
				case PixelFormat.Format48bppRgb:
					Depth = 48;
					break;
				case PixelFormat.Format64bppArgb:
				case PixelFormat.Format64bppPArgb:
					Depth = 64;
					break;
				case PixelFormat.Format8bppIndexed:
					Depth = 8;
					break;
				default:
				{
					//Unsupport Pixel Format
					break;
				}
			}
			return (Depth);
		}
		#endregion
	}
}
