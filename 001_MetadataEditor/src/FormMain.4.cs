/*
 * Handles keys typed into metadata fields, loads a file's metadata into the field controls,
 * applies configured property values to those controls, validates and saves edited metadata, and
 * restarts the folder listing. EditingFileList is the shared buffer of unsaved per-file documents.
 * LoadMetadataToControls reads from that buffer before it reads from disk. SaveBufferToFile
 * validates buffered documents, writes them and then removes them from the buffer. Both folder
 * refresh methods clear the fields through LoadMetadataToControls("") before a background thread
 * lists the new folder. isLoadingDataToControl stays true for the whole time controls are being
 * filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using TAS_Services;

using System.Web;

namespace MetadataEditor
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Handles keys in a metadata field. Ctrl+S fills in the field's default value. Up, Down,
		/// PageUp and PageDown move the dictionary list selection. Ctrl+D removes a value. Ctrl
		/// plus a digit picks the dictionary row whose shortcut column holds that digit.
		/// </summary>
		private void MetadataControl_KeyDown(object sender, KeyEventArgs e)
		{
			string Key = e.KeyCode.ToString();
			// Keeps the last character of the key name. Keys.D5 ("D5") and Keys.NumPad5
			// ("NumPad5") both give "5", Keys.S gives "S", and Keys.F5 ("F5") also gives "5".
			string Reduecd_Key = Key.Substring(Key.Length - 1, 1);
			
			if (e.Control == true)
			{
				//Shift,Ctrl,Alt 按下時 會出現
				if (e.KeyCode.ToString() != "ControlKey")
				{
					//Ctrl + S  設定預設日期
					if (Reduecd_Key.ToUpper() == "S")
					{
						// The [SYSDATE] default is matched case-insensitively and is replaced by
						// today's date, formatted with the picker's CustomFormat or as yyyy/MM/dd.
						if (CurrentMetadataControl.defaultValue.ToUpper() == "[SYSDATE]")
						{
							if (sender is TAS_DateTimePicker)
							{
								((TAS_DateTimePicker)sender).Text = DateTime.Today.ToString(((DateTimePicker)sender).CustomFormat);
								((TAS_DateTimePicker)sender).Value = DateTime.Today;
							}

							if (sender is DateTimePicker)
							{
								((Control)sender).Text = DateTime.Today.ToString(((DateTimePicker)sender).CustomFormat);
							}
							else
							{
								((Control)sender).Text = DateTime.Today.ToString("yyyy/MM/dd");
							}
						}
						else
						{
							// Any other default passes through ParseValue here, unlike
							// LoadMetadataToControls, which writes defaultValue unchanged.
							if (sender is TAS_DateTimePicker)
							{
								((TAS_DateTimePicker)sender).Text = ParseValue(CurrentMetadataControl.defaultValue);
							}
							else
								((Control)sender).Text = ParseValue(CurrentMetadataControl.defaultValue);

						}
					}
				}
			}
	
			//處理Dictionary 選取
			if (listViewDictionary.Items.Count > 0)
			{
				
				// Keyboard navigation of the list only happens when it holds more than 10 rows,
				// and it runs whether or not Ctrl is held.
				if (listViewDictionary.Items.Count > 10)
				{
					//Page Down   
					int PreSelectedIndex = 0;
					// Moves start from the first selected row, or from row 0 when nothing is
					// selected.
					if (listViewDictionary.SelectedIndices.Count > 0)
						PreSelectedIndex = listViewDictionary.SelectedIndices[0];

					if (e.KeyCode == Keys.PageDown)
					{
						PreSelectedIndex = PreSelectedIndex + 10;        
					}

					//Page Up
					if (e.KeyCode == Keys.PageUp)
					{
						PreSelectedIndex = PreSelectedIndex - 10;
					}

					//Down Arrow
					if (e.KeyCode == Keys.Down)
					{
						PreSelectedIndex = PreSelectedIndex + 1;
					}

					//Up Arrow
					if (e.KeyCode == Keys.Up)
					{
						PreSelectedIndex = PreSelectedIndex - 1;

					}

					// Clamps the target to the list. With 15 rows and row 12 selected, PageDown
					// gives 22, which becomes 14. With row 3 selected, PageUp gives -7, which
					// becomes 0.
					if (PreSelectedIndex < 0)
						PreSelectedIndex = 0;
					if (PreSelectedIndex > listViewDictionary.Items.Count - 1)
						PreSelectedIndex = listViewDictionary.Items.Count - 1;


					// The selection is replaced only when the target differs from the current
					// first selection, so keys that do not move it leave the selection untouched.
					if (!((listViewDictionary.SelectedIndices.Count > 0) && (listViewDictionary.SelectedIndices[0] == PreSelectedIndex)))
					{
						listViewDictionary.SelectedIndices.Clear();
						listViewDictionary.SelectedIndices.Add(PreSelectedIndex);
					}

				}
			}

			//Ctrl
			if (e.Control == true && listViewDictionary.Items.Count > 0)
			{
				if (e.KeyCode.ToString() != "ControlKey")
				{
					// Ctrl+D changes the field only when user_keyin is false. It always returns
					// afterwards, so the digit lookup below never runs for it.
					if (Reduecd_Key.ToUpper() == "D")
					{
						//不是User Keyin 
						if (CurrentMetadataControl.user_keyin == false)
						{
							//Multi Value
							if (CurrentMetadataControl.multi_value == "*")
							{
								//取消選取
								int GoAheadPos = -1;
								int GetBackPos = -1;

								string Text = ((Control)sender).Text;
								
												
								// With no comma at all there is a single entry, and the whole text
								// is cleared.
								GoAheadPos = Text.LastIndexOf(",");
								if (GoAheadPos == -1)
								{
									((Control)sender).Text = "";
									return;
								}

								if (sender is RichTextBox)
								{
									// Searches back from the caret for the preceding comma, and
									// forward from the selection end for the next one. For "a,b,c"
									// with the caret at 2, these are 1 and 3, so ",b" is removed,
									// leaving "a,c". With the caret at 0 there is no comma before
									// it, so "a," is removed and "b,c" remains.
									GoAheadPos = Text.LastIndexOf(",", ((RichTextBox)sender).SelectionStart);
									GetBackPos = Text.IndexOf(",", ((RichTextBox)sender).SelectionStart + ((RichTextBox)sender).SelectionLength);


									if (GoAheadPos == -1 && GetBackPos == -1)
									{
										((RichTextBox)sender).Text = "";
										return;
									}

									if (GoAheadPos == -1)
									{
										((RichTextBox)sender).SelectionStart = 0;
										((RichTextBox)sender).SelectionLength = GetBackPos + 1;
									}
									else if (GetBackPos == -1)
									{
										((RichTextBox)sender).SelectionStart = GoAheadPos;
										((RichTextBox)sender).SelectionLength = Text.Length - GoAheadPos;
									}
									else
									{
										((RichTextBox)sender).SelectionStart = GoAheadPos;
										((RichTextBox)sender).SelectionLength = GetBackPos - GoAheadPos;
									}

									((RichTextBox)sender).Text = ((RichTextBox)sender).Text.Remove(((RichTextBox)sender).SelectionStart, ((RichTextBox)sender).SelectionLength);
								}
								else
								{
									GoAheadPos = Text.LastIndexOf(",", ((TextBoxBase)sender).SelectionStart);
									// Any sender that is not a RichTextBox is cast to TextBox
									// here, so it must be one.
									GetBackPos = Text.IndexOf(",", ((TextBoxBase)sender).SelectionStart + ((TextBox)sender).SelectionLength);


									if (GoAheadPos == -1 && GetBackPos == -1)
									{
										((Control)sender).Text = "";
										return;
									}

									if (GoAheadPos == -1)
									{
										((TextBoxBase)sender).SelectionStart = 0;
										((TextBoxBase)sender).SelectionLength = GetBackPos + 1;
									}
									else if (GetBackPos == -1)
									{
										((TextBoxBase)sender).SelectionStart = GoAheadPos;
										((TextBoxBase)sender).SelectionLength = Text.Length - GoAheadPos;
									}
									else
									{
										((TextBoxBase)sender).SelectionStart = GoAheadPos;
										((TextBoxBase)sender).SelectionLength = GetBackPos - GoAheadPos;
									}

									((TextBoxBase)sender).SelectedText = "";

								}



							}
							else
								((Control)sender).Text = "";
						}
						return;
					}
					
					
					// Digit shortcuts act only while the dictionary panel is visible.
					if (panelDictionary.Visible == false || listViewDictionary.Items.Count <= 0)
						return;

					string Numstr = "0123456789";

					if (Numstr.IndexOf(Reduecd_Key) >= 0)
					{
						// The search window starts one row above the top visible row, unless that
						// row is the first. A TopItem at index 20 gives a pointer of 19.
						int pointer = 0;
						if (listViewDictionary.TopItem != null)
							pointer = listViewDictionary.TopItem.Index;

						if (pointer > 0)
							pointer = pointer - 1;

						int pos = 0;
						// Rows whose shortcut column is a single space have no digit. They are
						// skipped, and each one skipped widens the window below by one row, up to
						// the end of the list.
						while(pointer + pos < listViewDictionary.Items.Count && listViewDictionary.Items[pointer + pos].SubItems[1].Text==" ")
						{
							pos = pos + 1;
						
						}

						// Scans 10 + pos rows from the pointer and stops at the first row whose
						// shortcut column equals the digit.
						for (int i = 0; i < 10 + pos ; i++)
						{
							if (pointer + i >= listViewDictionary.Items.Count)
								break;
							if (listViewDictionary.Items[pointer + i].SubItems[1].Text == Reduecd_Key)
							{
								//Multi Value
								if (CurrentMetadataControl.multi_value == "*")
								{
									//Add a Value , not remove , if not conati in control
									if (((Control)sender).Text.IndexOf(listViewDictionary.Items[pointer + i].Text) == -1)
									{
										if (((Control)sender).Text != "")
											((Control)sender).Text = ((Control)sender).Text + ",";
										((Control)sender).Text = ((Control)sender).Text + listViewDictionary.Items[pointer + i].Text;
									}

								}
								else
									((Control)sender).Text = listViewDictionary.Items[pointer + i].Text;

								// Marks the picked row selected without clearing other selections.
								listViewDictionary.Items[pointer + i].Selected = true;

								break;
							}
						}

					}
				}
			}

		}

		
		/// <summary>
		/// Fills every control in MetadataItemList for XMLFile. It returns true when the data came
		/// from the unsaved buffer rather than from disk. Passing "" clears every control.
		/// </summary>
		private bool LoadMetadataToControls(string XMLFile)
		{
			isLoadingDataToControl = true;
			
			bool ReadFromBuffer = false;
			string TempStatusID = "";

			// Starts from a fresh document with StatusID "0", so a missing file is treated as new
			// and gets default values.
			XMLService.AXMDocument myXMLDoc = new XMLService.AXMDocument();
			myXMLDoc.CreateNew();
			myXMLDoc.SetData("StatusID", "0");

			//If it already  Buffer from edited
			for (int i = 0; i < EditingFileList.Count; i++)
			{
				if (EditingFileList[i].XMLFileName == XMLFile)
				{
					myXMLDoc = EditingFileList[i].MetadataItems;
					ReadFromBuffer = true;
					break;
				}
			}


			//If not  Buffer from edited ,Load from XML file
			if (ReadFromBuffer == false)
			{

				if (System.IO.File.Exists(XMLFile))
				{
					try
					{
						// A file that cannot be read is reported and its fields are left blank.
						if (!myXMLDoc.OpenFile(XMLFile))
						{
							MessageBox.Show("Metadata 檔案無法讀取!\n" + XMLFile);
							myXMLDoc.CreateNew();
							// Clearing XMLFile makes the loop below blank every control.
							XMLFile = "";
						}
					}
					catch { }
				}
				else
				{

					// A missing file is created on disk from the fresh StatusID "0" document. Any
					// error from this is ignored.
					if (XMLFile != "")
					{
						try
						{
							myXMLDoc.SaveFile(XMLFile);
						}
						catch { }
					}

				}
			}

	
			TempStatusID = myXMLDoc.GetData("StatusID");

			for (int i = 0; i < MetadataItemList.Count; i++)
			{
				//No data item selceted
				if (XMLFile == "")
				{
					((Control)MetadataItemList[i].DataControl).Text = "";
				}
				else
				{
					//No xmp file , new at assign value
					if (TempStatusID == "" || TempStatusID == "0")
					{
						// [SYSDATE] becomes today's date as in the Ctrl+S handler. Other defaults
						// are written as they are.
						if (MetadataItemList[i].defaultValue.ToUpper() == "[SYSDATE]")
						{
							if (MetadataItemList[i].DataControl is TAS_DateTimePicker)
							{
								((TAS_DateTimePicker)MetadataItemList[i].DataControl).Text = DateTime.Today.ToString(((DateTimePicker)MetadataItemList[i].DataControl).CustomFormat);
								((TAS_DateTimePicker)MetadataItemList[i].DataControl).Value = DateTime.Today;
							}

							if (MetadataItemList[i].DataControl is DateTimePicker)
							{
								((Control)MetadataItemList[i].DataControl).Text = DateTime.Today.ToString(((DateTimePicker)MetadataItemList[i].DataControl).CustomFormat);
							}
							else
							{
								((Control)MetadataItemList[i].DataControl).Text = DateTime.Today.ToString("yyyy/MM/dd");
							}
						}
						else
						{
							if (MetadataItemList[i].DataControl is TAS_DateTimePicker)
							{
								((TAS_DateTimePicker)MetadataItemList[i].DataControl).Text = MetadataItemList[i].defaultValue;
							}
							else
								((Control)MetadataItemList[i].DataControl).Text = MetadataItemList[i].defaultValue;
						}
					}
					else //Has xmp
					{
						// For attachment fields, the item list under the field's name gives file
						// names, and each entry's value is its GUID file name. The control shows
						// only a count, or a placeholder when the list is empty.
						if (MetadataItemList[i].DataControl is AttachFileList)
						{
							List<string> FileList = new List<string>();
							AttachFileInfo fileinfo=null;
							MetadataItemList[i].AttachedFileList.Clear();
							string GUIDName = "";

							FileList = myXMLDoc.GetItemList(MetadataItemList[i].name);
							for (int j = 0; j < FileList.Count; j++)
							{
								GUIDName = myXMLDoc.GetItem(MetadataItemList[i].name, FileList[j]);
								fileinfo = new AttachFileInfo();
								fileinfo.SourceFileName = FileList[j];
								fileinfo.OriginalFileName = FileList[j];
								fileinfo.GUIDFileName = GUIDName;

								MetadataItemList[i].AttachedFileList.Add(fileinfo);
							}

							if (MetadataItemList[i].AttachedFileList.Count == 0)
								((AttachFileList)MetadataItemList[i].DataControl).Text = "無";
							else
								((AttachFileList)MetadataItemList[i].DataControl).Text = "共" + MetadataItemList[i].AttachedFileList.Count.ToString()+"筆";

						}
						else
						{

							if (MetadataItemList[i].DataControl is TAS_DateTimePicker)
							{
								((TAS_DateTimePicker)MetadataItemList[i].DataControl).Text = myXMLDoc.GetItem("metadata", MetadataItemList[i].name);
								try
								{
									if (((TAS_DateTimePicker)MetadataItemList[i].DataControl).Text != "")
										((TAS_DateTimePicker)MetadataItemList[i].DataControl).Value = DateTime.Parse(myXMLDoc.GetItem("metadata", MetadataItemList[i].name));
								}
								catch
								{
								}
							}
							else
							{
								((Control)MetadataItemList[i].DataControl).Text = myXMLDoc.GetItem("metadata", MetadataItemList[i].name);
								
							}
						}
					}


				}
			}

			// Attachment loading still runs with isLoadingDataToControl set; the flag is cleared
			// only after it.
			LoadAttachFileList();
			isLoadingDataToControl = false;
			return ReadFromBuffer;
		}

		/// <summary>
		/// Sets a control property named in configuration from its string value. Names are compared
		/// case-insensitively.
		/// </summary>
		private void SetDynamicPropertyValueByName(object ObjToSet, string PropertyName, string PropertyValue)
		{
			//Scrollbar Speical Case
			if (PropertyName.ToLower() == "scrollbars")
			{
				if (ObjToSet is RichTextBox)
				{
					// Any value other than both, vertical or horizontal gives no scrollbars. A
					// control that is not a RichTextBox is cast to TextBox.
					if (PropertyValue.ToLower() == "both")
						((RichTextBox)ObjToSet).ScrollBars = RichTextBoxScrollBars.Both;
					else if (PropertyValue.ToLower() == "vertical")
						((RichTextBox)ObjToSet).ScrollBars = RichTextBoxScrollBars.Vertical;
					else if (PropertyValue.ToLower() == "horizontal")
						((RichTextBox)ObjToSet).ScrollBars = RichTextBoxScrollBars.Horizontal;
					else
						((RichTextBox)ObjToSet).ScrollBars = RichTextBoxScrollBars.None;
				}
				else
				{
					if (PropertyValue.ToLower() == "both")
						((TextBox)ObjToSet).ScrollBars = ScrollBars.Both;
					else if (PropertyValue.ToLower() == "vertical")
						((TextBox)ObjToSet).ScrollBars = ScrollBars.Vertical;
					else if (PropertyValue.ToLower() == "horizontal")
						((TextBox)ObjToSet).ScrollBars = ScrollBars.Horizontal;
					else
						((TextBox)ObjToSet).ScrollBars = ScrollBars.None;
				}
			}
			else
			{
				if (PropertyName.ToLower() == "font.size")
				{
					float fontsize = 9;
					try
					{
						// Unparseable text or 0 falls back to 9. "14" gives 14 and "abc" gives 9.
						fontsize = (float)Convert.ToDouble(PropertyValue);
					}
					catch
					{ }
					if (fontsize == 0)
						fontsize = 9;
					

					Font f1 = new Font(((Control)ObjToSet).Font.FontFamily, fontsize);
					((Control)ObjToSet).Font = f1;
									

				}
				else
				{
					// Other attributes give the field a 12-point font, unless font.size has already
					// set its own.
					if (((Control)ObjToSet).Font == ((Control)ObjToSet).Parent.Font)
						((Control)ObjToSet).Font = new Font(((Control)ObjToSet).Font.FontFamily, 12);

					object objValue = null;
					try{
						// Looks the property up by name and converts the string with
						// Convert.ChangeType, for example "true" to a bool. Any failure is
						// swallowed and the property is left unchanged. Enum-typed properties are
						// not converted this way, which is why ScrollBars is handled above.
						PropertyAccessor objPropAccessor = new PropertyAccessor(ObjToSet.GetType(), PropertyName);
						objValue = Convert.ChangeType(PropertyValue, objPropAccessor.PropertyType);
						objPropAccessor.Set(ObjToSet, objValue);
					}
					catch
					{
					}
					
				}
			}
		}

		#region Save Function
		/// <summary>
		/// The overloads default SaveStatusID to "1", SaveAllModified to false and CheckRequisite
		/// to 0, which means no validation.
		/// </summary>
		private bool SaveBufferToFile()
		{
			return SaveBufferToFile("1", false, 0);
		}

		private bool SaveBufferToFile(int CheckRequisite)
		{
			return SaveBufferToFile("1", false, CheckRequisite);
		}

		private bool SaveBufferToFile(string SaveStatusID)
		{
			return SaveBufferToFile(SaveStatusID, false, 0);
		}

		private bool SaveBufferToFile(string SaveStatusID, int CheckRequisite)
		{
			return SaveBufferToFile(SaveStatusID, false, CheckRequisite);
		}


		private bool SaveBufferToFile(bool SaveAllModified)
		{
			return SaveBufferToFile("1", SaveAllModified, 0);
		}


		private bool SaveBufferToFile(bool SaveAllModified, int CheckRequisite)
		{
			return SaveBufferToFile("1", SaveAllModified, CheckRequisite);
		}




		/// <summary>
		/// Writes buffered documents to their XML files: all buffered files, or only the selected
		/// thumbnails. It returns false when a validation rule fails or an exception occurs.
		/// </summary>
		private bool SaveBufferToFile(string SaveStatusID,bool SaveAllModified ,int CheckRequisite)
		{
			List<string> SaveXMLFileList = new List<string>();


			//'將檔名加入List<string> 
			if (SaveAllModified == true)
			{
				for (int i = 0; i < EditingFileList.Count; i++)
				{
					SaveXMLFileList.Add(EditingFileList[i].XMLFileName);
				}
			}
			else
			{

				// Column 3 of a thumbnail row holds its XML file path.
				for (int i = 0; i < listViewThumbnails.SelectedItems.Count; i++)
				{
					SaveXMLFileList.Add(listViewThumbnails.SelectedItems[i].SubItems[3].Text);
				}
			}




			try
			{
				// Iterates the buffer rather than the selection, so selected files without unsaved
				// edits are skipped.
				for (int i = 0; i < EditingFileList.Count; i++)
				{
					//Not in Save file List skip
					if (SaveXMLFileList.IndexOf(EditingFileList[i].XMLFileName) < 0)
					{
						continue;
					}


					// Validation runs only when CheckRequisite is 1. The first failing rule
					// activates that file, focuses the field, shows a message and returns false.
					// Files saved earlier in this loop stay in EditingFileList, because entries
					// are removed only after the loop.
					if (CheckRequisite == 1)
					{
						for (int j = 0; j < MetadataItemList.Count; j++)
						{
							if (MetadataItemList[j].requisite == true)
							{
								if (EditingFileList[i].MetadataItems.GetItem("metadata", MetadataItemList[j].name).Trim() == "")
								{
									SetActiveFile(EditingFileList[i].XMLFileName);
									((Control)MetadataItemList[j].DataControl).Focus();

									MessageBox.Show("[" + MetadataItemList[j].text + "] 必須輸入,不可空白!");

									return false;
								}

							}


							if (MetadataItemList[j].InvalidGreater != "")
							{
								string MetadataVal = EditingFileList[i].MetadataItems.GetItem("metadata", MetadataItemList[j].name);
								string BaseVal = ParseValue(MetadataItemList[j].InvalidGreater);
								if (MetadataVal != "" && BaseVal != "")
								{
									// String.Compare orders values as text, not numbers, so "10"
									// sorts before "9" and would pass an InvalidGreater of "9".
									int Compare = String.Compare(MetadataVal, BaseVal);
									if (Compare > 0)
									{
										SetActiveFile(EditingFileList[i].XMLFileName);
										((Control)MetadataItemList[j].DataControl).Focus();
										MessageBox.Show("[" + MetadataItemList[j].text + "] 不可大於 " + BaseVal + " !");
										return false;
									}
								}
							}

							if (MetadataItemList[j].InvalidEqual != "")
							{
								string MetadataVal = EditingFileList[i].MetadataItems.GetItem("metadata", MetadataItemList[j].name);
								string BaseVal = ParseValue(MetadataItemList[j].InvalidEqual);
								// Equality is tested even when both values are empty, so an empty
								// field fails an InvalidEqual rule whose parsed value is empty.
								if (MetadataVal == BaseVal)
								{
									SetActiveFile(EditingFileList[i].XMLFileName);
									((Control)MetadataItemList[j].DataControl).Focus();
									MessageBox.Show("[" + MetadataItemList[j].text + "] 不可等於 " + BaseVal + " !");
									return false;
								}
							}

							if (MetadataItemList[j].InvalidLesser != "")
							{
								string MetadataVal = EditingFileList[i].MetadataItems.GetItem("metadata", MetadataItemList[j].name);
								string BaseVal = ParseValue(MetadataItemList[j].InvalidLesser);
								if (MetadataVal != "" && BaseVal != "")
								{
									int Compare = String.Compare(MetadataVal, BaseVal);
									if (Compare < 0)
									{
										SetActiveFile(EditingFileList[i].XMLFileName);
										((Control)MetadataItemList[j].DataControl).Focus();
										MessageBox.Show("[" + MetadataItemList[j].text + "] 不可小於 " + BaseVal + " !");
										return false;
									}
								}
							}

							// Compares this field with the item named in field, matched
							// case-insensitively. E requires equal values, L greater, LE greater
							// or equal, S less, and SE less or equal. Any other code, or an empty
							// value on either side, skips the check.
							if (MetadataItemList[j].field != "")
							{
								for (int k = 0; k < MetadataItemList.Count; k++)
								{
									if (MetadataItemList[k].name.ToLower() == MetadataItemList[j].field.ToLower())
									{
										string MetadataVal1 = EditingFileList[i].MetadataItems.GetItem("metadata", MetadataItemList[j].name);
										string MetadataVal2 = EditingFileList[i].MetadataItems.GetItem("metadata", MetadataItemList[k].name);
										string ErrMsg = "";
										if (MetadataVal1 != "" && MetadataVal2 != "")
										{

											int Compare = String.Compare(MetadataVal1, MetadataVal2);
											if (MetadataItemList[j].compare.ToUpper() == "E")
											{
												if (Compare != 0)
													ErrMsg = "[" + MetadataItemList[j].text + "] 必須等於 [" + MetadataItemList[k].text + "]";
											}
											if (MetadataItemList[j].compare.ToUpper() == "L")
											{
												if (Compare <= 0)
													ErrMsg = "[" + MetadataItemList[j].text + "] 必須大於 [" + MetadataItemList[k].text + "]";
											}

											if (MetadataItemList[j].compare.ToUpper() == "LE")
											{
												if (Compare < 0)
													ErrMsg = "[" + MetadataItemList[j].text + "] 必須大於等於 [" + MetadataItemList[k].text + "]";
											}
											if (MetadataItemList[j].compare.ToUpper() == "S")
											{
												if (Compare >= 0)
													ErrMsg = "[" + MetadataItemList[j].text + "] 必須小於 [" + MetadataItemList[k].text + "]";
											}
											if (MetadataItemList[j].compare.ToUpper() == "SE")
											{
												if (Compare > 0)
													ErrMsg = "[" + MetadataItemList[j].text + "] 必須小於等於 [" + MetadataItemList[k].text + "]";
											}

										}
										if (ErrMsg != "")
										{
											SetActiveFile(EditingFileList[i].XMLFileName);
											((Control)MetadataItemList[j].DataControl).Focus();
											MessageBox.Show(ErrMsg);
											return false;
										}

									}
								}
							}


							if (MetadataItemList[j].AutoUpdate != "")
							{
								// The AutoUpdate value goes into the document, into temp_value and
								// into the control. This happens only when validation runs.
								string TempValue = ParseValue(MetadataItemList[j].AutoUpdate);
								EditingFileList[i].MetadataItems.SetItem("metadata", MetadataItemList[j].name, TempValue);

								// for event log 
								MetadataItemList[j].temp_value = TempValue;

								if (MetadataItemList[j].DataControl is TAS_DateTimePicker)
									((TAS_DateTimePicker)MetadataItemList[j].DataControl).Text = TempValue;
								else
									((Control)MetadataItemList[j].DataControl).Text = TempValue;
							}

						}

					}

					//Other fields
					EditingFileList[i].MetadataItems.SetData("StatusID", SaveStatusID);
					EditingFileList[i].MetadataItems.SetData("Write_Metadata_Userid", UserID);
					EditingFileList[i].MetadataItems.SetData("Write_Metadata_Username", UserName);
					EditingFileList[i].MetadataItems.SetData("Write_Metadata_DateTime", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));

					// Attachments marked as removed are deleted before the document is written,
					// and delete failures are ignored.
					for (int j = 0; j < EditingFileList[i].RemovedAttachFileList.Count; j++)
					{
						if (System.IO.File.Exists(EditingFileList[i].RemovedAttachFileList[j]))
						{
							try
							{
								System.IO.File.Delete(EditingFileList[i].RemovedAttachFileList[j]);
							}
							catch
							{ }
						}
					}

					// Exceptions from writing reach the catch below, which shows the error and
					// returns false.
					EditingFileList[i].MetadataItems.SaveFile(EditingFileList[i].XMLFileName);
					for (int j = 0; j < listViewThumbnails.Items.Count; j++)
					{
						if (listViewThumbnails.Items[j].SubItems[3].Text == EditingFileList[i].XMLFileName)
						{
							// State image 3 marks the file's thumbnail as saved.
							listViewThumbnails.Items[j].StateImageIndex = 3;
							break;
						}
					}

				}

				if (SaveXMLFileList.Count > 0)
					toolStripStatusLabelInfo.Text = "資料儲存完畢";


				if (SaveAllModified == true)
				{
					EditingFileList.Clear();
				}
				else
				{
					// Each saved name removes its first matching buffer entry.
					for (int i = 0; i < SaveXMLFileList.Count; i++)
					{
						for (int j = 0; j < EditingFileList.Count; j++)
						{
							if (SaveXMLFileList[i] == EditingFileList[j].XMLFileName)
							{
								EditingFileList.RemoveAt(j);
								break;
							}
						}

					}
				}



				if (EditingFileList.Count > 0)
				{
					StatusLabelEditingCount.Text = "編輯未儲存:" + EditingFileList.Count;
					toolStripStatusLabelEditing.Text = "編輯未儲存:" + EditingFileList.Count;
				}
				else
				{
					// When nothing is left unsaved, only StatusLabelEditingCount is blanked.
					StatusLabelEditingCount.Text = " ";
				}

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("資料儲存過程發生錯誤!\n" + ex.Message);
				return false;
			}

		}
		#endregion

		#region Refresh
		/// <summary>
		/// Clears the view, then reloads the folder whose name is the selected tree node's Text.
		/// With no node selected, it stops with the view empty.
		/// </summary>
		private void RefreshFileListInFolder()
		{
			toolStripStatusLabelFileTotal.Text = "共 0 個檔案";
			toolStripStatusLabelFileSelected.Text = "選取:0";

			//'Free Main Photo
			panelLargePhoto.Controls.Clear();
			SelectedFileList.Clear();
			MidThumbFileList.Clear();
			MidThumbPanelList.Clear();

			// Passing "" blanks every metadata field.
			LoadMetadataToControls("");
			tabControlMetadataControls.Enabled = false;

			if (treeViewFolders.SelectedNode == null)
				return;
			RefreshFileListInFolder(treeViewFolders.SelectedNode.Text);
		}

		private void RefreshFileListInFolder(string FolderName)
		{
			toolStripStatusLabelFileTotal.Text = "共 0 個檔案";
			toolStripStatusLabelFileSelected.Text = "選取:0";
			toolStripStatusLabelInfo.Text = " ";

            if (EditingFileList.Count > 0)
            {
                StatusLabelEditingCount.Text = "編輯未儲存:" + EditingFileList.Count;
                toolStripStatusLabelEditing.Text = "編輯未儲存:" + EditingFileList.Count;
            }
            else
            {
                StatusLabelEditingCount.Text = " ";
            }

			//'Free Main Photo
			panelLargePhoto.Controls.Clear();
			MidThumbFileList.Clear();
			MidThumbPanelList.Clear();
			SelectedFileList.Clear();
			LoadMetadataToControls("");
			tabControlMetadataControls.Enabled = false;


			textBoxFolderName.Text = FolderName;

			// A still-running loader is aborted before the lists it fills are cleared.
			if (LoadMeataFileThread != null)
			{
				if (LoadMeataFileThread.IsAlive == true)
					LoadMeataFileThread.Abort();
				toolStripProgressBarLoadingFolder.Visible = false;
			}

			listViewThumbnails.Items.Clear();
			imageListLargeThumbnails.Images.Clear();
			imageListSmallThumbnails.Images.Clear();

			// The folder is looked up under configData.assets_folder. If it does not exist, the
			// list stays empty.
			if (Directory.Exists(configData.assets_folder + @"\" + FolderName))
			{
				//Use thread
				LoadMeataFileThread = new System.Threading.Thread(ListMetadataFilesInFolder);
				// ListMetadataFilesInFolder receives the full folder path as its start argument.
				// As a background thread, it does not keep the process alive on exit.
				LoadMeataFileThread.IsBackground = true;
				LoadMeataFileThread.Priority = System.Threading.ThreadPriority.Normal;
				LoadMeataFileThread.Start(configData.assets_folder + @"\" + FolderName);
			}
		}




		#endregion
	}
}
