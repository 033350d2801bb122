/*
 * Lists the files of an asset folder in a thumbnail list view and fills in their thumbnails, and
 * also supports a side panel for selected files, a dictionary download, the config dialog and
 * file-name helpers. ListMetadataFilesInFolder runs on a worker thread and builds one ListViewItem
 * per file. Each item has fixed subitems: full path, extension, metadata path, width, height and
 * thumbnail path. It passes each item to AddNewThumbNodeInThread through Invoke, and that method
 * adds the image and applies the status filters. Files with no cached thumbnail are queued until
 * the whole folder is listed. GenerateThumbnailFile then decodes each one, writes its pixel size
 * into the metadata, saves a JPEG through SaveThumbnailWithBG and calls RefreshThumbnail to swap
 * the image in place. Slots in the large and small image lists are addressed by each item's
 * ImageIndex, so images are only ever appended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MetadataEditor
{
    public partial class FormMain : Form
    {
		/// <summary>
		/// Takes an object so it can serve as a thread start, and the argument must be the folder
		/// path string. It works in two passes: first every file is listed, then the missing
		/// thumbnails are generated one by one. The list is therefore complete before any slow
		/// decoding starts.
		/// </summary>
		private void ListMetadataFilesInFolder(Object objFolderName)
		{
			string strFolderName = (string)objFolderName;
            ListViewItem NewMetaItem = null;
			// The order of this array drives the progress values and the order in which image-list
			// slots are taken.
			string[] files = System.IO.Directory.GetFiles(strFolderName);
			string strImageFile = "";
			string strImageFileAlone = "";
			string strImageFileName = "";
			string strImageFileExt = "";
			string strMetaFileName = "";
			String strThumbFile = "";
			XMLService.AXMDocument axmDoc = new XMLService.AXMDocument();
			// itemIndex only holds the position of the last dot in the file name, not a list
			// position.
			int i, itemIndex=-1;
			// The next free image slot. Each listed file takes the current value as its
			// ImageIndex, starting at 0, and AddNewThumbNodeInThread appends that file's image
			// even when the filter hides the item.
			int imgcnt = 0;
			AddNewThumbNodeInThreadDelegate AddNewThumbNodeDelegate = new AddNewThumbNodeInThreadDelegate(this.AddNewThumbNodeInThread);
	        Image imgThumb = null;
	        Image imgSmallThumb = null;
			int iSourceWidth = 0;
			int iSourceHeight = 0;
			ThumbThreadData NewThumbThreadData;
			List<ThumbThreadData> ThumbThreadDataList;
			object[] objAddNewThumbNodeInThreadParameters;

            // Cached thumbnails live in a thumbs subfolder, and it is created up front so the
            // later JPEG saves have a target.
            if (System.IO.Directory.Exists(strFolderName + @"\thumbs") == false)
			    System.IO.Directory.CreateDirectory(strFolderName + @"\thumbs");

			NewThumbThreadData = null;
			ThumbThreadDataList = new List<ThumbThreadData>();

			// The total includes files that are skipped below. Skipped files send no progress
			// update, so the final call after the loop is what closes the progress bar.
			int totalFileCount = files.Length;

			for (i = 0; i < files.Length; i++)
			{
				strImageFile = files[i];
				// The part after the last separator gets a leading backslash, so the name checks
				// below compare against "\THUMBS.DB" and "\~$".
				strImageFileAlone = @"\" + strImageFile.Substring( strImageFile.LastIndexOfAny(new char[] { '\\', '/' }) + 1 );

				if ( strImageFileAlone.ToUpper() == @"\THUMBS.DB")
				{
					continue;
				}

				// Queued uploads are keyed as folder + backslash + name, the same form built here,
				// and such files are left out of the listing.
				if (UploadFileQueueList.Contains(strFolderName + strImageFileAlone))			
				{
					continue;
				}

				if (strImageFileAlone.StartsWith(@"\~$"))		// Workbook File!!
				{
					continue;
				}

				// This is the name relative to the folder, and it relies on each path starting
				// with the folder plus one separator. For example, "D:\a\pic.JPG" in "D:\a" gives
				// "pic.JPG" and the extension ".JPG".
				strImageFileName = strImageFile.Substring( strFolderName.Length + 1);
				itemIndex = strImageFileName.LastIndexOf(".");
				if ( itemIndex > -1 )
					strImageFileExt = strImageFileName.Substring( itemIndex );
				else
					strImageFileExt = "";

				// Only the extension is swapped: "D:\a\pic.JPG" becomes "D:\a\pic.xml". A file
				// with no extension gets ".xml" appended.
				strMetaFileName = files[i].Substring( 0, files[i].Length - strImageFileExt.Length ) + ".xml";

                // Metadata sidecars are not listed themselves. An update with a null image and
                // item is still sent so the progress bar advances, and the handler adds nothing
                // for it.
                if ( strImageFileExt.ToLower() == ".xml" )
                {
					objAddNewThumbNodeInThreadParameters = new object[6];
					objAddNewThumbNodeInThreadParameters[3] = totalFileCount;
					objAddNewThumbNodeInThreadParameters[4] = i;
					objAddNewThumbNodeInThreadParameters[5] = imgcnt;
                    this.Invoke(AddNewThumbNodeDelegate, objAddNewThumbNodeInThreadParameters);

                    continue;
                }

				// The thumbnail keeps the full source name, extension included, plus ".jpg", so
				// pic.JPG and pic.PNG get separate thumbnails.
				strThumbFile = strFolderName + @"\thumbs\" + strImageFileAlone + ".jpg";
                imgThumb = null;

				if (System.IO.File.Exists(strThumbFile))
				{
					// The decoded image is copied into a new Bitmap so that the file stream can be
					// closed. An image made by Image.FromStream needs its stream to stay open. If
					// decoding fails, imgThumb stays null and the icon fallback below is used.
					FileStream fs = new FileStream(strThumbFile, FileMode.Open, FileAccess.Read);
					try
					{
						Image img = Image.FromStream(fs);
						imgThumb = new Bitmap(img);
						img.Dispose();
					}
					catch { }
					fs.Close();

					// One image object serves both lists, and each ImageList scales it to its own
					// size.
					imgSmallThumb = imgThumb;
				}
				else
				{
					// A file with no cached thumbnail is queued for the second pass and shows its
					// system icon until then.
					NewThumbThreadData = new ThumbThreadData();
					NewThumbThreadData.MetadataFile = strMetaFileName;
					NewThumbThreadData.SourceImageFile = strImageFile;
					NewThumbThreadData.ThumbnailFile = strThumbFile;
					// The item is found later by its metadata path, since a filter may leave some
					// files out of the list; it addresses the image lists by its ImageIndex.
					NewThumbThreadData.ItemIndex = -1;
					ThumbThreadDataList.Add(NewThumbThreadData);
				}

                if (imgThumb == null)
                {
					try
					{
						// The file type's system icon is a placeholder. If it cannot be obtained,
						// imgThumb stays null, and AddNewThumbNodeInThread then adds neither the
						// item nor an image.
						SystemIcons SystemIconsProvider = new SystemIcons();
						System.Drawing.Icon tmp_icon = SystemIconsProvider.GetSystemFileIcon(strImageFile);
						imgThumb = tmp_icon.ToBitmap();
					}
					catch { };
					imgSmallThumb = imgThumb;
                }

				NewMetaItem = new ListViewItem(strImageFileName);
				// A file whose metadata holds no pixel size shows 0 x 0, not the previous file's.
				iSourceWidth = 0;
				iSourceHeight = 0;

				// A metadata file that cannot be read maps to state 0, as a missing one does.
				if (System.IO.File.Exists(strMetaFileName) == true && axmDoc.OpenFile(strMetaFileName))
				{
					// StatusID "10" maps to state 4, "1" to state 3 and anything else to 0. These
					// states are what the Proved, Saved and New filter buttons test in
					// AddNewThumbNodeInThread.
					if (axmDoc.GetData("StatusID") == "10")
						NewMetaItem.StateImageIndex = 4;
					else if (axmDoc.GetData("StatusID") == "1")
						NewMetaItem.StateImageIndex = 3;
					else
						NewMetaItem.StateImageIndex = 0;
					try
					{
						// A value that is not a number throws and is caught, so the width stays 0.
						iSourceWidth = Convert.ToInt32( axmDoc.GetData("PixelWidth") );
					}
					catch { }
					try
					{
						iSourceHeight = Convert.ToInt32( axmDoc.GetData("PixelHeight") );
					}
					catch { }
				}
				else
				{
					NewMetaItem.StateImageIndex = 0;
				}

				// The subitem order is fixed: 1 full path, 2 extension, 3 metadata path, 4 width,
				// 5 height, 6 thumbnail path. RefreshThumbnail and DisplaySelectLargePhoto read
				// these columns by index.
				NewMetaItem.SubItems.Add(strImageFile);
				NewMetaItem.SubItems.Add(strImageFileExt);
				NewMetaItem.SubItems.Add(strMetaFileName);
				NewMetaItem.SubItems.Add(iSourceWidth.ToString());
				NewMetaItem.SubItems.Add(iSourceHeight.ToString());
                NewMetaItem.SubItems.Add(strThumbFile);

				// The item takes the slot number before the increment, so the first listed file
				// uses slot 0.
				NewMetaItem.ImageIndex = imgcnt;
				NewMetaItem.BackColor = Color.White;

				imgcnt += 1;

				// Slot 4 carries the loop index as the finished count, and slot 5 carries the
				// image count after this file.
				objAddNewThumbNodeInThreadParameters = new object[6];
				objAddNewThumbNodeInThreadParameters[0] = imgThumb;
				objAddNewThumbNodeInThreadParameters[1] = imgSmallThumb;
				objAddNewThumbNodeInThreadParameters[2] = NewMetaItem;
				objAddNewThumbNodeInThreadParameters[3] = totalFileCount;
				objAddNewThumbNodeInThreadParameters[4] = i;
				objAddNewThumbNodeInThreadParameters[5] = imgcnt;
                // Invoke blocks until the UI thread has handled the item, so items arrive in file
                // order and image slots fill in step with imgcnt.
                this.Invoke(AddNewThumbNodeDelegate, objAddNewThumbNodeInThreadParameters);

                Thread.Sleep(0); // Yield
			}

			// The closing update passes the total as the finished count, so the handler's test
			// total + 1 >= total always hides the progress bar. This also covers an empty folder
			// and a folder whose last files were skipped.
			objAddNewThumbNodeInThreadParameters = new object[6];
			objAddNewThumbNodeInThreadParameters[3] = totalFileCount;
			objAddNewThumbNodeInThreadParameters[4] = totalFileCount;
			objAddNewThumbNodeInThreadParameters[5] = imgcnt;
			this.Invoke(AddNewThumbNodeDelegate, objAddNewThumbNodeInThreadParameters);

			// The second pass runs sequentially on this same worker thread, after the list is
			// filled.
			for (i = 0; i < ThumbThreadDataList.Count; i++)
			{
				GenerateThumbnailFile(ThumbThreadDataList[i]);
				Thread.Sleep(0); // Yield
			}
		}

		/// <summary>
		/// Inserts one file at position Index, called on the UI thread. FileName must start with
		/// the folder of the selected tree node plus a separator. The item always shows the system
		/// icon and a size of 0 x 0, and no filter or editing check is applied.
		/// </summary>
		private void AddNewThumbNodeFromFile(String FileName, Int32 Index, Boolean Select)
		{
            Image thumbnail = null;
            Image thumbnailSmall = null;

			// A tree node must be selected, because its text names the subfolder under the assets
			// folder.
			string strFolder = configData.assets_folder + @"\" + treeViewFolders.SelectedNode.Text;
			string strImageFile = FileName;
			string strImageFileAlone = strImageFile.Substring( strFolder.Length + 1);
			string strImageFileExt = GetFileExt(strImageFileAlone);
			string strMetaFileName = ChangeFileExt(strImageFile, ".xml");
			// The new image goes at the end of both lists, so the current count is its slot.
			Int32 intImageIndex = imageListLargeThumbnails.Images.Count;

			XMLService.AXMDocument axmDoc = new XMLService.AXMDocument();
			int iSourceWidth=0, iSourceHeight=0;
            ListViewItem NewMetaItem;

            // thumbnail is still null at this point, so the icon is always used.
            if (thumbnail == null)
            {
				try
				{
					SystemIcons SystemIconsProvider = new SystemIcons();
					System.Drawing.Icon tmp_icon = SystemIconsProvider.GetSystemFileIcon(strImageFile);
					thumbnail = tmp_icon.ToBitmap();
				}
				catch { };
				thumbnailSmall = thumbnail;
            }
                        
		    NewMetaItem = new ListViewItem(strImageFileAlone);
			NewMetaItem.SubItems.Add(strImageFile);
			NewMetaItem.SubItems.Add(strImageFileExt);
			NewMetaItem.SubItems.Add(strMetaFileName);
			NewMetaItem.SubItems.Add(iSourceWidth.ToString());
			NewMetaItem.SubItems.Add(iSourceHeight.ToString());
			NewMetaItem.SubItems.Add(strFolder + @"\thumbs\" + strImageFileAlone + ".jpg");
			NewMetaItem.ToolTipText = strImageFileAlone;
			NewMetaItem.ImageIndex = intImageIndex;
			NewMetaItem.BackColor = Color.White;

			// Uses the same StatusID-to-state mapping as the folder listing.
			if (System.IO.File.Exists(strMetaFileName) == true && axmDoc.OpenFile(strMetaFileName))
			{
				if (axmDoc.GetData("StatusID") == "10")
					NewMetaItem.StateImageIndex = 4;
				else if (axmDoc.GetData("StatusID") == "1")
					NewMetaItem.StateImageIndex = 3;
				else
					NewMetaItem.StateImageIndex = 0;
			}
			else
			{
				NewMetaItem.StateImageIndex = 0;
			}

            imageListLargeThumbnails.Images.Add(thumbnail);
            imageListSmallThumbnails.Images.Add(thumbnailSmall);
			// Index must lie between 0 and the current item count.
			listViewThumbnails.Items.Insert(Index, NewMetaItem);

			if ( Select == true ) 
				listViewThumbnails.Items[Index].Selected = true;

			// The status bar shows the total number of items in the list.
			toolStripStatusLabelFileTotal.Text = "共 " + Convert.ToString(listViewThumbnails.Items.Count) + " 個檔案";
        }

        /// <summary>
        /// Takes an object so it can serve as a thread start, and it runs off the UI thread. It
        /// decodes the source, falling back to the plugins and then to the system icon. It then
        /// records the pixel size in the metadata, saves the thumbnail JPEG and hands the result to
        /// RefreshThumbnail on the UI thread.
        /// </summary>
        private void GenerateThumbnailFile(Object ThreadData)
        {
			String strMetaFile = ((ThumbThreadData)ThreadData).MetadataFile;
			String strSourceImageFile = ((ThumbThreadData)ThreadData).SourceImageFile;
			String strThumbnailFile = ((ThumbThreadData)ThreadData).ThumbnailFile;
			int intItemIndex = ((ThumbThreadData)ThreadData).ItemIndex;
			int SourceWidth = 0;
			int SourceHeight = 0;
	        Image imgThumbnail = null;
		    RefreshThumbnailDelegate RefreshThumbnailDel = new RefreshThumbnailDelegate(this.RefreshThumbnail);
            FileStream fs = null;

			try
			{
                fs = new FileStream(strSourceImageFile, FileMode.Open, FileAccess.Read);
			}
			catch { }

			// If the source cannot be opened, nothing is written or refreshed, and the item keeps
			// its icon.
			if ( fs == null ) return;

            try
			{
                Image imgSource = Image.FromStream(fs);
                imgThumbnail = new Bitmap(imgSource);
				// The size comes from the decoded source, so a file decoded here gets its real
				// dimensions.
				SourceWidth = imgSource.Width;
				SourceHeight = imgSource.Height;
				imgSource.Dispose();
			}
			catch
			{
				imgThumbnail = null;
			}
			fs.Close();

            if (imgThumbnail == null)       // Image or Bitmap Corrupted
            {
				// Plugins are tried with FillBackground set, and they return the source size
				// through the ref arguments.
				imgThumbnail = GenerateThumbnailWithPlugins(strSourceImageFile, 100, 100, true, ref SourceWidth, ref SourceHeight);
            }
                 
            if (imgThumbnail == null)		// Still Can't Generate
            {
				try
				{
					SystemIcons SystemIconsProvider = new SystemIcons();
					System.Drawing.Icon tmp_icon = SystemIconsProvider.GetSystemFileIcon(strSourceImageFile);
					imgThumbnail = tmp_icon.ToBitmap();
				}
				catch { };
            }

			XMLService.AXMDocument axmDoc = new XMLService.AXMDocument();
			// A missing metadata file is replaced by a new document, and the pixel size is written
			// into it. One that exists but cannot be read is left as it is.
			try
			{
				// If OpenFile throws, the document is recreated empty by the catch below, whether
				// or not the file exists.
				if (!axmDoc.OpenFile(strMetaFile) && File.Exists(strMetaFile)) axmDoc = null;
			}
			catch
			{
				axmDoc.CreateNew();
			}
			if (axmDoc != null)
			{
				// The size is written even when it is 0 x 0, which happens when only the icon
				// could be produced.
				axmDoc.SetData("PixelWidth", SourceWidth.ToString());
				axmDoc.SetData("PixelHeight", SourceHeight.ToString());
				axmDoc.SaveFile(strMetaFile);
			}


            // The thumbnail is limited to 100 x 100 and given a white 1-pixel border.
            SaveThumbnailWithBG(imgThumbnail, strThumbnailFile, 100, 100, Color.White);
            imgThumbnail.Dispose();

			// From the folder listing intItemIndex is -1, so RefreshThumbnail finds the item by
			// its metadata path.
			object[] objRefreshThumbnailParameters = new object[5];
			objRefreshThumbnailParameters[0] = strMetaFile;
			objRefreshThumbnailParameters[1] = strThumbnailFile;
			objRefreshThumbnailParameters[2] = intItemIndex;
			objRefreshThumbnailParameters[3] = SourceWidth;
			objRefreshThumbnailParameters[4] = SourceHeight;
            // Invoke blocks until the list is updated, and RefreshThumbnail reads the JPEG that
            // was just saved.
            this.Invoke(RefreshThumbnailDel, objRefreshThumbnailParameters);
        }

		/// <summary>
		/// Writes the width and height into subitems 4 and 5 and reloads the item's images from the
		/// thumbnail JPEG. When called off the UI thread, it re-invokes itself there with the same
		/// arguments.
		/// </summary>
		public void RefreshThumbnail(String MetadataFile, String ThumbnailFile, int ItemIndex, int ImageWidth, int ImageHeight)
        {
	        if ( listViewThumbnails.InvokeRequired == false )
            {
	            // With -1 the list is searched for the first item whose metadata path matches,
	            // ignoring case. If no item matches, for example because a filter hid it, nothing
	            // changes. Any exception here is swallowed.
	            if ( ItemIndex == -1 )
	            {
					try
					{
						int imgIndex = -1;
						for ( int I=0; I < listViewThumbnails.Items.Count; I++ )
						{
							if ( listViewThumbnails.Items[I].SubItems[3].Text.ToUpper() == MetadataFile.ToUpper() )
							{
								listViewThumbnails.Items[I].SubItems[4].Text = ImageWidth.ToString();
								listViewThumbnails.Items[I].SubItems[5].Text = ImageHeight.ToString();
								imgIndex = listViewThumbnails.Items[I].ImageIndex;

								// The item's own ImageIndex picks the slot in both lists, and the
								// images are rebuilt at 100 x 100 and 32 x 32.
								if ( imgIndex > -1 )
								{
                                    FileStream fs = new FileStream(ThumbnailFile, FileMode.Open, FileAccess.Read);
									try
									{
										Image img = Image.FromStream(fs);
										imageListLargeThumbnails.Images[imgIndex] = new Bitmap( img, 100, 100);
										imageListSmallThumbnails.Images[imgIndex] = new Bitmap( img, 32, 32);
										img.Dispose();
									}
									catch { };
									fs.Close();

									// Assigning the unchanged index alone would not change the
									// property, so it passes through -1 first to make the item
									// take the replaced image.
									listViewThumbnails.Items[I].ImageIndex = -1;
									listViewThumbnails.Items[I].ImageIndex = imgIndex;
								}
								break;
							}
						}
					}
					catch {}
	            }
	            else
	            {
					// A given index is used both as the list position and as the image slot. The
					// update only happens when the item at that position has the expected metadata
					// path.
					if ( listViewThumbnails.Items[ItemIndex].SubItems[3].Text.ToUpper() == MetadataFile.ToUpper() )
					{
						listViewThumbnails.Items[ItemIndex].SubItems[4].Text = ImageWidth.ToString();
						listViewThumbnails.Items[ItemIndex].SubItems[5].Text = ImageHeight.ToString();

                        FileStream fs = new FileStream(ThumbnailFile, FileMode.Open, FileAccess.Read);
						try
						{
							Image img = Image.FromStream(fs);
							imageListLargeThumbnails.Images[ItemIndex] = new Bitmap( img, 100, 100);
							imageListSmallThumbnails.Images[ItemIndex] = new Bitmap( img, 32, 32);
							img.Dispose();
						}
						catch { };
						fs.Close();

						listViewThumbnails.Items[ItemIndex].ImageIndex = -1;
						listViewThumbnails.Items[ItemIndex].ImageIndex = ItemIndex;
					}
	            }
	        }
	        else
	        {
                RefreshThumbnailDelegate RefreshThumbnailDel = new RefreshThumbnailDelegate(this.RefreshThumbnail);

				object[] objRefreshThumbnailParameters = new object[5];
				objRefreshThumbnailParameters[0] = MetadataFile;
				objRefreshThumbnailParameters[1] = ThumbnailFile;
				objRefreshThumbnailParameters[2] = ItemIndex;
				objRefreshThumbnailParameters[3] = ImageWidth;
				objRefreshThumbnailParameters[4] = ImageHeight;
                this.Invoke(RefreshThumbnailDel, objRefreshThumbnailParameters);
	        }
        }

        /// <summary>
        /// Scales SourceImage to fit the box while keeping its aspect ratio. It never grows past
        /// the source size, centres the image, draws a 1-pixel border in penColor and saves the
        /// result as JPEG.
        /// </summary>
        public void SaveThumbnailWithBG(Image SourceImage, String ThumbnailFileName, int imgWidth, int imgHeight, Color penColor)
        {
            Bitmap b = new Bitmap(SourceImage);
            // The output is clamped to the source size, so a 40 x 30 source in a 100 x 100 box
            // gives a 40 x 30 output.
            imgWidth = (b.Width > imgWidth) ? imgWidth : b.Width;
            imgHeight = (b.Height > imgHeight) ? imgHeight : b.Height;
            Bitmap bmpOutput = new Bitmap(imgWidth, imgHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(bmpOutput);
            int nW = imgWidth;
            int nH = imgHeight;
            // The longer side fills the box. A 400 x 200 source in 100 x 100 gives nW = 100 and nH
            // = 200 / 400 * 100 = 50, drawn at x = 0, y = 25. A square source fills the whole box.
            if (b.Width > b.Height)
                nH = (int)((float)b.Height / (float)b.Width * nW);
            else if (b.Width < b.Height)
                nW = (int)((float)b.Width / b.Height * nH);

            //center image
            int x = imgWidth / 2 - nW / 2;
            int y = imgHeight / 2 - nH / 2;

            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.DrawImage(b, x, y, nW, nH);

            //outer border
            Pen p = new Pen(penColor, 1);
            // The border ends at width - 1 and height - 1 so it lies on the last pixel row and
            // column.
            g.DrawRectangle(p, 0, 0, bmpOutput.Width - 1, bmpOutput.Height - 1);

            g.Save();

            // Backslashes become the platform separator, so the same path strings also work where
            // '/' is the separator.
            bmpOutput.Save(ThumbnailFileName.Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);
            p.Dispose();
            g.Dispose();
            b.Dispose();
            bmpOutput.Dispose();
        }

        /// <summary>
        /// Handles one update from the folder listing on the UI thread. A null image or item only
        /// updates the file count and may hide the progress bar. Off the UI thread, it re-invokes
        /// itself with the same arguments.
        /// </summary>
        private void AddNewThumbNodeInThread(Image ThumbLargeImage, Image ThumbSmallImage, ListViewItem NewMetaItem, int TotalFileCount, int FinishedFileCount, int ValidFileCount)
        {
	        if ( listViewThumbnails.InvokeRequired == false )
            {
                if (ThumbLargeImage != null && NewMetaItem != null)
                {
                    if (toolStripProgressBarLoadingFolder.Visible == false)
                        toolStripProgressBarLoadingFolder.Visible = true;
                    toolStripProgressBarLoadingFolder.Maximum = TotalFileCount;
                    // Value is the finished index plus one: file index 4 of 10 shows 5 of 10.
                    toolStripProgressBarLoadingFolder.Value = FinishedFileCount+1;

                    // Images are appended before the filter test, so hidden items still take their
                    // slot and later ImageIndex values stay valid.
                    imageListLargeThumbnails.Images.Add(ThumbLargeImage);
					imageListSmallThumbnails.Images.Add(ThumbSmallImage);

					// Editing?
					for ( int i=0; i < EditingFileList.Count; i++ )
					{
						// A file that is open for editing, matched by its XML path ignoring case,
						// gets state 2 in place of its metadata status.
						if ( EditingFileList[i].XMLFileName.ToLower() == NewMetaItem.SubItems[3].Text.ToLower() ) 
						{
							NewMetaItem.StateImageIndex = 2;
							break;
						}
					}

                    // New shows states 0 and 1, Editing shows 2, Saved shows 3 and Proved shows 4.
                    // If no matching button is checked, the item is not added, although its image
                    // was.
                    if ((toolStripButtonFilterFileNew.Checked == true && NewMetaItem.StateImageIndex <= 1) ||
                        (toolStripButtonFilterFileEditing.Checked == true && NewMetaItem.StateImageIndex == 2) ||
                        (toolStripButtonFilterFileSaved.Checked == true && NewMetaItem.StateImageIndex == 3) ||
                        (toolStripButtonFilterFileProved.Checked == true && NewMetaItem.StateImageIndex == 4))
	                    listViewThumbnails.Items.Add(NewMetaItem);
                }
                toolStripStatusLabelFileTotal.Text = "共 " + Convert.ToString(listViewThumbnails.Items.Count) + " 個檔案";

				// The bar hides once the last index is reached: a total of 10 with a finished
				// index of 9 gives 10 >= 10.
				if (FinishedFileCount + 1 >= TotalFileCount)
					toolStripProgressBarLoadingFolder.Visible = false;
			}
	        else
	        {
	            AddNewThumbNodeInThreadDelegate AddNewThumbNodeInThreadDel = new AddNewThumbNodeInThreadDelegate(this.AddNewThumbNodeInThread);

				object[] objAddNewThumbNodeInThreadParameters = new object[6];
				objAddNewThumbNodeInThreadParameters[0] = ThumbLargeImage;
				objAddNewThumbNodeInThreadParameters[1] = ThumbSmallImage;
				objAddNewThumbNodeInThreadParameters[2] = NewMetaItem;
				objAddNewThumbNodeInThreadParameters[3] = TotalFileCount;
				objAddNewThumbNodeInThreadParameters[4] = FinishedFileCount;
				objAddNewThumbNodeInThreadParameters[5] = ValidFileCount;
                this.Invoke(AddNewThumbNodeInThreadDel, objAddNewThumbNodeInThreadParameters);		
			}
        }

        private void SelectAllFiles()
        {
			// Select All Files in listViewThumbnails
			if ( listViewThumbnails.Items.Count == 0 ) return;

            listViewThumbnails.Focus();
            // The old selection is cleared before every item is selected.
            listViewThumbnails.SelectedItems.Clear();

            // The selection runs from the first item to the last one. Keys sent with SendKeys
            // ("{HOME}", then "+{END}") do not reach the list under Mono.
            for (int i = 0; i < listViewThumbnails.Items.Count; i++)
                listViewThumbnails.Items[i].Selected = true;
		}

        /// <summary>
        /// Removes the side-panel entry for FileName and moves the panels below it up.
        /// MidThumbFileList and MidThumbPanelList are parallel, so the same index holds a file's
        /// name and its panel.
        /// </summary>
        private void RemoveSelectLargePhoto(string FileName)
        {
			// Remove Panel & Items of the FileName
			int i=-1;
			int BaseTop=2;

			i = MidThumbFileList.IndexOf(FileName);
			if ( i >= 0 )  // Found in MidThumbFileList
			{
				try
				{
					MidThumbPanelList[ i ].Dispose();
					MidThumbPanelList.RemoveAt( i );
					MidThumbFileList.RemoveAt( i );
				}
				catch {}

				// Each panel after the removed one is placed 2 pixels below the bottom of the
				// previous panel, and the first panel sits at top 2. For example, panels of height
				// 200 at 2, 204 and 406: removing the first moves the others to 2 and 204.
				for ( int j=i; j < MidThumbPanelList.Count; j++ )
				{
					if ( j == 0 )
						BaseTop = 2;
					else
						BaseTop = MidThumbPanelList[j-1].Top + MidThumbPanelList[j-1].Height + 2;
					MidThumbPanelList[j].Top = BaseTop;
				}
			}
		}

        /// <summary>
        /// Adds a side panel for each selected item that has none, stacked below the existing
        /// panels. It does nothing when the option is off or while files are being added.
        /// </summary>
        private void DisplaySelectLargePhoto()
        {
			if ( configData.DisplaySelectedThumb == false ) return;
			if ( this.isInAddingProcess == true ) return;

			Panel formP = null;
			Label formL1 = null, formL2 = null, formL3 = null;
			PictureBox formTN = null;
			int BaseTop = 2;
			Boolean TN32 = false;
			string w = "0";
			string h = "0";

            // New panels start 2 pixels below the last existing one.
            if (MidThumbPanelList.Count > 0) BaseTop = MidThumbPanelList[MidThumbPanelList.Count - 1].Top + MidThumbPanelList[MidThumbPanelList.Count - 1].Height + 2;

			for ( int i=0; i < listViewThumbnails.SelectedItems.Count; i++ )
			{
				// Panels are matched to items by the item text, which is the name relative to the
				// folder.
				if ( MidThumbFileList.IndexOf( listViewThumbnails.SelectedItems[i].Text ) >= 0 ) // Exist!
				{
					BaseTop = MidThumbPanelList[MidThumbPanelList.Count-1].Top + MidThumbPanelList[MidThumbPanelList.Count-1].Height + 2;
					continue;
				}
				// The width and height come from subitems 4 and 5 and stay "0" until a size is
				// known.
				w = listViewThumbnails.SelectedItems[i].SubItems[4].Text;
				h = listViewThumbnails.SelectedItems[i].SubItems[5].Text;

                formP = new Panel();
				formP.Parent = panelLargePhoto;
				formP.BorderStyle = BorderStyle.Fixed3D;
				formP.BackColor = Color.FromArgb(247, 247, 247);
				formP.Left = 2;
				formP.Top = BaseTop;
				formP.Height = 200;
				formP.Width = 156;

                MidThumbPanelList.Add(formP);
                MidThumbFileList.Add(listViewThumbnails.SelectedItems[i].Text);

				formTN = new PictureBox();
				formTN.Parent = formP;
				formTN.Left = 2;
				formTN.Top = 2;
				formTN.SizeMode = PictureBoxSizeMode.StretchImage;
				formTN.Width = 150;
				formTN.Height = 150;

				TN32 = (ValidImageFileExt.IndexOf(listViewThumbnails.SelectedItems[i].SubItems[2].Text.ToLower()) >= 0);
				// The picture is the item's image from the large thumbnail list.
				formTN.Image = imageListLargeThumbnails.Images[listViewThumbnails.SelectedItems[i].ImageIndex];

				formL1 = new Label();
				formL1.Parent = formP;
				formL1.AutoSize = true;
				formL1.Top = formTN.Height + 4;
				formL1.Left = 2;
				formL1.Text = "原始檔名：" + ExtractFileName( listViewThumbnails.SelectedItems[i].Text );
				formL1.ForeColor = Color.FromArgb(0,80,80);

				formL2 = new Label();
				formL2.Parent = formP;
				formL2.AutoSize = true;
				formL2.Top = formL1.Top + 12;
				formL2.Left = 2;
				formL2.Text = "檔案類型：" + GetFileTypeDescription( listViewThumbnails.SelectedItems[i].SubItems[2].Text );
				formL2.ForeColor = Color.FromArgb(0, 80, 80);

				// The size line is shown only when both values are non-zero. The panel's height is
				// then cut from 200 to fit its last label.
				if (w != "0" && h != "0")
				{
					formL3 = new Label();
					formL3.Parent = formP;
					formL3.AutoSize = true;
					formL3.Top = formL2.Top + 12;
					formL3.Left = 2;
					formL3.Text = "寬 x 高：" + w + " x " + h;
					formL3.ForeColor = Color.FromArgb(0, 80, 80);
					formP.Height = formL3.Top+formL3.Height+4;
				}
				else
				{
					formP.Height = formL2.Top + formL2.Height + 4;
				}

				// The next panel goes 2 pixels below this one.
				BaseTop = formP.Top+formP.Height+2;
			}
        }

        /// <summary>
        /// Downloads the dictionary over HTTP into dictionary.tmp in the application folder and
        /// copies it over dictionary.xml. Any failure is swallowed, and dictionary.xml is left as
        /// it was. The temporary file is deleted at the start and at the end, including when the
        /// location is null or blank.
        /// </summary>
        private void UpdateDictionaryFromWeb(string dictionary_update_location)
        {
            File.Delete(System.Windows.Forms.Application.StartupPath + @"\dictionary.tmp");
            if (dictionary_update_location == null)
            {
                return;
            }

            if (dictionary_update_location.Trim() == "")
            {
                // dictionary update location not specified, no need update.
                return;
            }
            try
            {
                System.Net.HttpWebRequest HttpWebRequest1 = System.Net.WebRequest.Create(dictionary_update_location) as System.Net.HttpWebRequest;
                // The request gives up after 6000 ms.
                HttpWebRequest1.Timeout = 6000;
                using (System.Net.HttpWebResponse HttpWebResponse1 = HttpWebRequest1.GetResponse() as System.Net.HttpWebResponse)
                {
                    System.IO.StreamReader StreamReader1 = new System.IO.StreamReader(HttpWebResponse1.GetResponseStream());
                    // The body is written as UTF-8 with a trailing newline. The writer is closed
                    // by its using block before the copy reads the file.
                    using (System.IO.StreamWriter StreamWriter1 = new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath + @"\dictionary.tmp", false, System.Text.Encoding.UTF8))
                        StreamWriter1.WriteLine(StreamReader1.ReadToEnd());

                    StreamReader1.Close();

                    System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + @"\dictionary.tmp", System.Windows.Forms.Application.StartupPath + @"\dictionary.xml", true);
                }
            }
            catch
            {
            }
            File.Delete(System.Windows.Forms.Application.StartupPath + @"\dictionary.tmp");
        }

        /// <summary>
        /// Labels the selected dictionary entry and up to eight entries after it as 1 to 9, labels
        /// the entry before it as 0 and blanks all the rest. Each label number is also used as the
        /// item's state image. The list is hidden while it is relabelled, and focus is given back
        /// if it had it.
        /// </summary>
        private void listViewDictionary_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listViewDictionary.Items.Count <= 0) return;
            if (e.IsSelected == false) return;

            Boolean wasFocused = listViewDictionary.Focused;
            listViewDictionary.Visible = false;
            try
            {
                int selIndex = e.ItemIndex;
                int i;

                for (i = 0; i < listViewDictionary.Items.Count; i++)
                {
                    listViewDictionary.Items[i].SubItems[1].Text = " ";
                    listViewDictionary.Items[i].StateImageIndex = -1;
                }

                // For a selection at 5, item 4 gets "0" and items 5 to 13 get "1" to "9". A
                // selection at 0 has no "0" entry.
                if (selIndex != 0)
                {
                    listViewDictionary.Items[selIndex - 1].SubItems[1].Text = "0";
                    listViewDictionary.Items[selIndex - 1].StateImageIndex = 0;
                }

                for (i = 0; i < 9 && i + selIndex < listViewDictionary.Items.Count; i++)
                {
                    listViewDictionary.Items[i + selIndex].SubItems[1].Text = Convert.ToString(i + 1);
                    listViewDictionary.Items[i + selIndex].StateImageIndex = i + 1;
                }
            }
            catch { }
            listViewDictionary.Visible = true;
            // The selected entry is scrolled into view after the list is shown again.
            listViewDictionary.SelectedItems[0].EnsureVisible();
            if (wasFocused == true) listViewDictionary.Focus();
        }

        /// <summary>
        /// Returns the text from the last dot on, for example ".jpg" from "a.b.jpg", or "" if there
        /// is no dot. The whole string is searched, so a dot in a folder name counts too.
        /// </summary>
        public string GetFileExt(string FileName)
        {
            int dotIndex = -1;
            string strExt = "";

            dotIndex = FileName.LastIndexOf(".");
            if (dotIndex > -1) strExt = FileName.Substring(dotIndex);
            return strExt;
        }

        /// <summary>
        /// Replaces everything from the last dot on: "pic.JPG" with ".xml" gives "pic.xml", and
        /// "README" gives "README.xml".
        /// </summary>
        public string ChangeFileExt(string FileName, string NewExt)
        {
            int dotIndex = -1;
            string strResult = FileName;

            dotIndex = FileName.LastIndexOf(".");
            if (dotIndex > -1) strResult = FileName.Substring(0, dotIndex);
            strResult += NewExt;
            return strResult;
        }

        /// <summary>
        /// The default value of the extension's key under HKEY_CLASSES_ROOT names a file type, and
        /// that type's default value is its description. A missing key or value throws and is
        /// caught, and the fallback is the extension followed by the word for "file".
        /// </summary>
        public string GetFileTypeDescription(string fileext)
        {
            try
            {
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(fileext);
                string strFileType = regKey.GetValue("").ToString();
                regKey = Registry.ClassesRoot.OpenSubKey(strFileType);
                return regKey.GetValue("").ToString();
            }
            catch
            {
                return fileext + " 檔案";
            }
        }

        public string ExtractFileName(string FileName)
        {
            // A name with no separator gives -1 + 1 = 0, so the whole string is returned.
            return FileName.Substring(FileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        /// <summary>
        /// Uses FillBackground false and discards the source size.
        /// </summary>
        public Image GenerateThumbnailWithPlugins(string OriginalFile, int ThumbWidth, int ThumbHeight)
        {
            int SourceWidth = 0;
            int SourceHeight = 0;
            return GenerateThumbnailWithPlugins(OriginalFile, ThumbWidth, ThumbHeight, false, ref SourceWidth, ref SourceHeight);
        }

        /// <summary>
        /// Discards the source size reported by the full overload.
        /// </summary>
        public Image GenerateThumbnailWithPlugins(string OriginalFile, int ThumbWidth, int ThumbHeight, bool FillBackground)
        {
            int SourceWidth = 0;
            int SourceHeight = 0;
            return GenerateThumbnailWithPlugins(OriginalFile, ThumbWidth, ThumbHeight, FillBackground, ref SourceWidth, ref SourceHeight);
        }

        /// <summary>
        /// Uses FillBackground false and passes the source size back.
        /// </summary>
        public Image GenerateThumbnailWithPlugins(string OriginalFile, int ThumbWidth, int ThumbHeight, ref int SourceWidth, ref int SourceHeight)
        {
            return GenerateThumbnailWithPlugins(OriginalFile, ThumbWidth, ThumbHeight, false, ref SourceWidth, ref SourceHeight);
        }

        /// <summary>
        /// Tries each plugin in list order and stops at the first one whose temporary JPEG can be
        /// loaded. It returns null when there are no plugins or all of them fail. The size outputs
        /// keep the last size a plugin reported.
        /// </summary>
        public Image GenerateThumbnailWithPlugins(string OriginalFile, int ThumbWidth, int ThumbHeight, bool FillBackground, ref int SourceWidth, ref int SourceHeight)
        {
            SourceWidth = 0;
            SourceHeight = 0;
            Image imgThumbnail = null;
            // The temporary file is named after the source with ".jpg", inside TempThumbFolder.
            string strTempThumbFile = TempThumbFolder + @"\" + ChangeFileExt(ExtractFileName(OriginalFile), ".jpg");
            dalverex.dams.plugins.IPlugin plugin = null;
            FileStream fs = null;

            for (int i = 0; i < Plugins.Count; i++)
            {
                try
                {
                    plugin = Plugins[i];
                    plugin.OpenFile(OriginalFile);
                    SourceWidth = plugin.PixelSize.Width;
                    SourceHeight = plugin.PixelSize.Height;
                    // With FillBackground, or with 0 x 0 requested, the plugin renders at full
                    // pixel size. GetThumbNail then fits that render into the requested box on
                    // white.
                    if ((ThumbWidth == 0 && ThumbHeight == 0) || FillBackground == true)
                        plugin.GenerateThumbFile(strTempThumbFile, plugin.PixelSize.Width, plugin.PixelSize.Height);
                    else
                        plugin.GenerateThumbFile(strTempThumbFile, ThumbWidth, ThumbHeight);
                }
                catch { }

                try
                {
                    // Each plugin is closed after its attempt, even when opening failed.
                    plugin.CloseFile();
                }
                catch { }

                if (System.IO.File.Exists(strTempThumbFile))
                {
                    if (FillBackground == true)
                    {
                        imgThumbnail = GetThumbNail(strTempThumbFile, ThumbWidth, ThumbHeight, Color.White);
                    }
                    else
                    {
                        fs = new FileStream(strTempThumbFile, FileMode.Open, FileAccess.Read);
                        try
                        {
                            using (Image img = Image.FromStream(fs))
                                imgThumbnail = new Bitmap(img);
                        }
                        catch { }
                        fs.Close();
                    }
                    // The temporary file is deleted each time, so the next plugin cannot pick up
                    // an earlier plugin's output.
                    System.IO.File.Delete(strTempThumbFile);
                }

                if (imgThumbnail != null) break;
            }

            return imgThumbnail;
        }

        /// <summary>
        /// Before opening the config dialog, unsaved edits are handled. Yes saves them and stops if
        /// saving fails, No discards them, and Cancel stops. The editing list is then cleared
        /// either way.
        /// </summary>
        private void toolStripButtonConfig_Click(object sender, EventArgs e)
        {
            DialogResult dlgResult;
            FormConfig frmConfig;

            if (EditingFileList.Count > 0)
            {
                dlgResult = DialogResult.Cancel;
                // The prompt shows the number of modified files and asks whether to save.
                dlgResult = MessageBox.Show(EditingFileList.Count.ToString() + " 個檔案修改,是否儲存?", "檔案已修改", MessageBoxButtons.YesNoCancel);
                if (dlgResult == DialogResult.Yes)
                {
                    SaveMetaControlDataToBuffer();
                    if (SaveBufferToFile(true) == false)
                        return;
                }
                if (dlgResult == DialogResult.Cancel)
                    return;
            }

            EditingFileList.Clear();
            StatusLabelEditingCount.Text = " ";

            frmConfig = new FormConfig();
            frmConfig.setup_assets_folder = configData.assets_folder;
            frmConfig.setup_dictionary_update_location = configData.dictionary_update_location;
            frmConfig.setup_upload_location = configData.upload_location;
            frmConfig.setup_upload_userid = configData.upload_userid;
            frmConfig.setup_upload_password = configData.upload_password;
            frmConfig.setup_display_selected_thumb = configData.DisplaySelectedThumb;
            frmConfig.setup_display_upload_status = configData.DisplayUploadStatus;

            // Settings are applied only when the dialog returns OK.
            if (frmConfig.ShowDialog() == DialogResult.OK)
            {
                // A new assets folder resets the side panel, the list and the metadata controls,
                // and then reloads the folder tree.
                if (configData.assets_folder != frmConfig.setup_assets_folder)
                {
                    panelLargePhoto.Controls.Clear();
                    MidThumbFileList.Clear();
                    MidThumbPanelList.Clear();

                    if (LoadMeataFileThread != null)
                    {
                        // A running listing thread is aborted so it stops adding items from the
                        // old folder.
                        if (LoadMeataFileThread.IsAlive)
                            LoadMeataFileThread.Abort();
                    }

                    toolStripStatusLabelFileTotal.Text = "共 0 個檔案";
                    toolStripStatusLabelFileSelected.Text = "選取:0";
                    LoadMetadataToControls("");
                    tabControlMetadataControls.Enabled = false;
                    listViewThumbnails.Items.Clear();

                    configData.assets_folder = frmConfig.setup_assets_folder;
                    LoadAssetFolders(configData.assets_folder);
                    panelDictionary.Visible = false;
                    panelAttachFile.Visible = false;
                }

                configData.dictionary_update_location = frmConfig.setup_dictionary_update_location;
                configData.upload_location = frmConfig.setup_upload_location;
                configData.upload_userid = frmConfig.setup_upload_userid;
                configData.upload_password = frmConfig.setup_upload_password;
                configData.DisplaySelectedThumb = frmConfig.setup_display_selected_thumb;
                configData.DisplayUploadStatus = frmConfig.setup_display_upload_status;
                // ParseFTPServerPath is called on the new location before ftp_server and ftp_path
                // are passed to the upload form.
                configData.ParseFTPServerPath(frmConfig.setup_upload_location);
                // The settings are saved to config.xml in the application folder.
                configData.Save(System.Windows.Forms.Application.StartupPath + @"\config.xml");

                formUploadStatus.SetUploadInfo(configData.ftp_server, configData.upload_userid, configData.upload_password, configData.ftp_path);

                // The side panel and its toggle follow the setting, and the metadata controls are
                // laid out again afterwards.
                panelLargePhoto.Visible = configData.DisplaySelectedThumb;
                panelShowHideLargePhoto.Visible = configData.DisplaySelectedThumb;
                RearrangeMetadataControls();
            }
        }
    }
}
