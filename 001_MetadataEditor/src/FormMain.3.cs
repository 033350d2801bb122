/*
 * Builds the metadata editing pane from the configuration and moves edits between its controls,
 * the selected files and the configuration. RearrangeMetadataControls first buffers the current
 * control values, then makes one tab page per container with a label and a typed control per item,
 * and refills each control from the item's temp_value. Typing raises MetadataControl_ValueChanged,
 * which registers the selected files through StartEditing, picks a matching dictionary entry and
 * fills linked fields. MetadataControlList and MetadataItemList are filled in the same order, so a
 * control name and its item share an index, and MetadataControl_Enter relies on that. The
 * isLoadingDataToControl flag keeps text assigned by code from being handled as an edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using dalverex.dams.plugins;
using MetadataEditor;
using TAS_Services;
using XMLService;
using System.Web;

namespace MetadataEditor
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The order of steps matters here. The current values are buffered while MetadataItemList
        /// still holds the old controls. Only then are the tab pages and both lists cleared and
        /// rebuilt, and the new controls are refilled from temp_value.
        /// </summary>
        private void RearrangeMetadataControls()
        {
            // While this is true, MetadataControl_ValueChanged returns at once, so the Text
            // assignments below do not mark the selected files as edited.
            isLoadingDataToControl = true;          // 以下使用程式排序欄位，此時暫停資料更新
            // The container is moved far down while it is rebuilt and is set back to Top 0 at the
            // end of this method.
            panelPageContainer.Top = 2000;
            panelPageContainer.Left = splitterThumbnailMetadata.Width + 1;
            panelPageContainer.Width = panelMetadata.Width - panelPageContainer.Left;
            panelPageContainer.Height = panelMetadata.Height;
            // The tab control takes the container's height less its own top offset and a 2 pixel
            // margin.
            tabControlMetadataControls.Height = panelPageContainer.Height - tabControlMetadataControls.Top - 2;

            // The box's TextBox gets the same width as its minimum size too: Mono lays the box
            // out at the TextBox's preferred width, which only the minimum size raises.
            toolStripTextBoxDictFilter.TextBox.MinimumSize = new Size(toolStripDictFilter.Size.Width - toolStripButtonDictFilter.Size.Width - 20, 0);
            // The box fills the strip beside the filter button less 20 pixels. For example, a 300
            // pixel strip and a 24 pixel button give 256.
            toolStripTextBoxDictFilter.Size = new Size(toolStripDictFilter.Size.Width - toolStripButtonDictFilter.Size.Width - 20, 22); 
            labelDictName.Width = toolStripDictFilter.Width;

            // This must run before TabPages.Clear and the list clears below. It reads the text of
            // the controls still referenced by MetadataItemList and keeps it in temp_value, which
            // fills the new controls later in this method.
            SaveMetaControlDataToBuffer();          // 儲存名稱控制之暫存值

            tabControlMetadataControls.TabPages.Clear();

            TabPage newTabPage = null;          // 使用頁面
            MetadataItem mControl = null;       // 定義欄位設定
            Label LabelObj = null;              // 欄位名稱
            Label LabelAstriskObj = null;       // 欄位星號
            object ControlObj = null;              // 資料欄位一般
            TextBox ControlObjTxtBox = null;       // 資料欄位文字
            RichTextBox ControlObjRichTxtBox = null;       // 資料欄位文字
            ListBox ControlObjListBox = null;      // 資料欄位清單
            DateTimePicker ControlObjDateTimePicker = null; // 資料欄位日期
            TAS_DateTimePicker ControlObjTAS_DateTimePicker = null; // 資料欄位日期帶天地人年月日
            NumericUpDown ControlObjNumericUpDown = null;   // 資料欄位數字
            Panel newpanel = null;              

            AttachFileList ControlObjAttachFileList = new AttachFileList();      //  文字相關檔案欄位

            #region 變數初始化
            // Top and Left are the next free position on the current page. pageWidth is the
            // rightmost control edge seen so far and is not reset per page, so it is the maximum
            // over all pages.
            int Top = 10;
            int Left = 10;
            int pageWidth = 0;
            bool bMultipleColumn = false;
            string sScrollBarType="3";
            #endregion


            // Both lists are refilled together below, one entry per item, which keeps a control
            // name and its item at the same index.
            MetadataControlList.Clear();
            MetadataItemList.Clear();

            // Each container in the configuration becomes one tab page, in list order, with its
            // own layout starting again at (10, 10).
            for (int I = 0; I < configData.MetadataContainerList.Count; I++)
            {
                Top = 10;
                Left = 10;
                newTabPage = new TabPage(configData.MetadataContainerList[I].Name);
                newTabPage.ForeColor = Color.FromArgb(0, 80, 80);    // 頁面文字顏色
                newTabPage.BackColor = Color.FromArgb(247, 247, 247);                   // 頁面背景顏色
                tabControlMetadataControls.TabPages.Add(newTabPage);

                bMultipleColumn = configData.MetadataContainerList[I].MultipleColumn;
                sScrollBarType = configData.MetadataContainerList[I].ScrollBarType;

                #region 增加一個捲動用的容器
                // Controls go on this auto-scrolling panel instead of the tab page. Each item
                // keeps it as ContainerPanel so the focused field can be scrolled into view after
                // a rebuild.
                newpanel = new Panel();
                newpanel.Parent = newTabPage;
                newpanel.AutoScroll = true;
                newpanel.Dock = DockStyle.Fill;
                newpanel.BackColor = Color.FromArgb(247, 247, 247);
                #endregion

                for (int K = 0; K < configData.MetadataContainerList[I].MetadataItems.Count; K++)
                {
                    mControl = configData.MetadataContainerList[I].MetadataItems[K];
                    // The item objects in the configuration are the same objects added to
                    // MetadataItemList. Their ContainerPanel, DataLabel and DataControl therefore
                    // always point at the controls of the latest rebuild.
                    configData.MetadataContainerList[I].MetadataItems[K].ContainerPanel = newpanel;

                    #region create and locate metadata label
                    LabelObj = new Label();
                    LabelObj.Parent = newpanel;
                    LabelObj.Text = mControl.text;
                    LabelObj.Top = Top;
                    LabelObj.Left = Left;

                    // A label position of "2" puts an auto-sized label above the control. Any
                    // other value puts a fixed-width, right-aligned label to its left.
                    if (configData.meta_label_position == "2")
                    {
                        LabelObj.AutoSize = true;
                        LabelObj.TextAlign = ContentAlignment.MiddleLeft;
                    }
                    else
                    {
                        LabelObj.AutoSize = false;
                        LabelObj.Width = configData.default_metalabel_width;
                        LabelObj.TextAlign = ContentAlignment.MiddleRight;
                    }
                    configData.MetadataContainerList[I].MetadataItems[K].DataLabel = LabelObj;
                    #endregion

                    #region create and locate metadata control[auxiliary_type]
                    // The auxiliary type is lower-cased before it is compared, so its case does
                    // not matter. Any value not listed here gets a plain TextBox.
                    if (mControl.auxiliary_type.ToLower() == "attachfiledialog")
                    {
                        ControlObjAttachFileList = new AttachFileList();
                        ControlObj = ControlObjAttachFileList;
                    }
                    else if (mControl.auxiliary_type.ToLower() == "listbox")
                    {
                        ControlObjListBox = new ListBox();
                        ControlObj = ControlObjListBox;
                    }
                    else if (mControl.auxiliary_type.ToLower() == "datetimepicker")
                    {
                        ControlObjDateTimePicker = new DateTimePicker();
                        ControlObjDateTimePicker.Format = DateTimePickerFormat.Custom;
                        ControlObjDateTimePicker.CustomFormat = "yyyy/MM/dd";
                        ControlObj = ControlObjDateTimePicker;
                    }
                    else if (mControl.auxiliary_type.ToLower() == "tas_datetimepicker")
                    {
                        ControlObjTAS_DateTimePicker = new TAS_DateTimePicker();
                        ControlObjTAS_DateTimePicker.CustomFormat = "yyyy/MM/dd";
                        ControlObjTAS_DateTimePicker.FormatEx = TAS_DateTimePicker.dtpCustomExtensions.dtpCustom;
                        ControlObj = ControlObjTAS_DateTimePicker;
                    }
                    else if (mControl.auxiliary_type.ToLower() == "numericupdown")
                    {                  
                        ControlObjNumericUpDown = new NumericUpDown();
                        ControlObj = ControlObjNumericUpDown;
                    }
                    else if (mControl.auxiliary_type.ToLower() == "richtextbox")
                    {
                        ControlObjRichTxtBox = new RichTextBox();
                        ControlObj = ControlObjRichTxtBox;
                    }
                    else
                    {
                        ControlObjTxtBox = new TextBox();
                        ControlObj = ControlObjTxtBox;
                    }
                    #endregion

                    #region set metadata control parameters
                    ((System.Windows.Forms.Control)ControlObj).Name = "DALVEREX_Meta_" + mControl.name;
                    // The stored control is what SaveMetaControlDataToBuffer and the linked-field
                    // code read. Its name, the prefix plus the item name, is the key that
                    // MetadataControl_Enter looks up in MetadataControlList.
                    configData.MetadataContainerList[I].MetadataItems[K].DataControl = (Control)ControlObj;
                    ((System.Windows.Forms.Control)ControlObj).Parent = newpanel;
                    // Under Mono a DateTimePicker reports its Text only once its handle exists, and one
                    // on a tab page never shown has none, so its handle is made here.
                    if (ControlObj is DateTimePicker)
                    {
                        IntPtr hDateTimePicker = ((DateTimePicker)ControlObj).Handle;
                    }

                    // In stacked mode the control starts 4 pixels below the label, so a label at
                    // Top 10 with height h puts the control at 14 + h. In side mode it shares the
                    // label's Top and starts 10 pixels right of the label.
                    if (configData.meta_label_position == "2")
                    {
                        ((System.Windows.Forms.Control)ControlObj).Top = LabelObj.Top + LabelObj.Height + 4;
                        ((System.Windows.Forms.Control)ControlObj).Left = Left;
                    }
                    else
                    {
                        ((System.Windows.Forms.Control)ControlObj).Top = Top;
                        ((System.Windows.Forms.Control)ControlObj).Left = Left + LabelObj.Width + 10;
                    }
                    ((System.Windows.Forms.Control)ControlObj).Width = configData.default_metacontrol_width;

                    // The attributes are applied after the default width, so a Width attribute in
                    // the configuration overrides it.
                    SetDefinedProperties(ControlObj, mControl.ControlAttributes);

                    
                    // The custom format is set again after the configured attributes, so the
                    // yyyy/MM/dd display stays in effect whatever the attribute string set.
                    if (ControlObj is TAS_DateTimePicker)
                        ((TAS_DateTimePicker)ControlObj).FormatEx = TAS_DateTimePicker.dtpCustomExtensions.dtpCustom;

                    // Fields the user may not type into are set read-only through the property
                    // helper. Any exception it raises is ignored, so a control whose ReadOnly
                    // cannot be set stays editable.
                    if (mControl.user_keyin == false)
                    {
                        try { SetDynamicPropertyValueByName(ControlObj, "ReadOnly", "true"); }
                        catch { }
                    }
                    #endregion
                    
                    // The next item starts 10 pixels below the bottom of this control.
                    Top = ((System.Windows.Forms.Control)ControlObj).Top + ((System.Windows.Forms.Control)ControlObj).Height + 10;

                    #region 檢查是否要秀成多欄，並進行跳行式相關設定
                    // With multiple columns, the item that overflows the page height is moved to
                    // the top of a new column at pageWidth + 20. pageWidth is updated only after
                    // this block, so a widest edge of 400 puts the new column at Left 420.
                    if (bMultipleColumn == true && Top  > newTabPage.Height)   // 設定秀成多欄且目前下方已經超出（需考慮標題）
                    {
                        Top = 10;
                        Left = pageWidth + 20;
                        LabelObj.Top = Top;
                        LabelObj.Left = Left;
                        if (configData.meta_label_position == "2")
                        {
                            ((System.Windows.Forms.Control)ControlObj).Top = LabelObj.Top + LabelObj.Height + 4;
                            ((System.Windows.Forms.Control)ControlObj).Left = Left;
                        }
                        else
                        {
                            ((System.Windows.Forms.Control)ControlObj).Top = Top;
                            ((System.Windows.Forms.Control)ControlObj).Left = Left + LabelObj.Width + 10;
                        }
                        Top = ((System.Windows.Forms.Control)ControlObj).Top + ((System.Windows.Forms.Control)ControlObj).Height + 10;
                    }
                    #endregion
                    
                    // The red asterisk is placed after any column move, so it always follows the
                    // label's final position, just right of the label's width.
                    if (mControl.requisite == true)     // create requisite label
                    {
                        LabelAstriskObj = new Label();
                        LabelAstriskObj.Parent = newpanel;
                        LabelAstriskObj.Text = "*";
                        LabelAstriskObj.Top = LabelObj.Top;
                        LabelAstriskObj.Left = LabelObj.Left + LabelObj.Width;
                        LabelAstriskObj.ForeColor = Color.Red;
                        LabelAstriskObj.TextAlign = ContentAlignment.TopLeft;
                    }

                    // The name and the item are added at the same index, which
                    // MetadataControl_Enter depends on.
                    MetadataControlList.Add(((System.Windows.Forms.Control)ControlObj).Name);          // add control name
                    MetadataItemList.Add(mControl);

                    // An AttachFileList gets no TextChanged handler, so the count text set below
                    // never starts an edit. Every control gets the key, focus and wheel handlers.
                    if ((ControlObj is AttachFileList) == false)
                        ((System.Windows.Forms.Control)ControlObj).TextChanged += new EventHandler(MetadataControl_ValueChanged);
                    ((System.Windows.Forms.Control)ControlObj).KeyDown += new KeyEventHandler(MetadataControl_KeyDown);
                    ((System.Windows.Forms.Control)ControlObj).Enter += new EventHandler(MetadataControl_Enter);
                    ((System.Windows.Forms.Control)ControlObj).MouseWheel += new MouseEventHandler(MetadataControl_MouseWheel);

                    // An exception while filling one control is ignored, so one bad stored value
                    // leaves that control empty but does not stop the layout.
                    try
                    {
                        if ((ControlObj is AttachFileList) == true)         // to disable edit for AttachFileList
                        {
                            // An attachment field shows a count text built from AttachedFileList,
                            // not its temp_value. The same text is rebuilt in
                            // SaveMetaControlDataToBuffer.
                            if (mControl.AttachedFileList.Count == 0)
                            {
                                ((AttachFileList)ControlObj).Text = "無";
                            }
                            else
                            {
                                ((AttachFileList)ControlObj).Text = "共" + mControl.AttachedFileList.Count.ToString() + "筆";
                            }
                        }
                        else
                        {
                            if (ControlObj is TAS_DateTimePicker)
                            {
                                ((TAS_DateTimePicker)ControlObj).Text = mControl.temp_value;
                            }
                            else
                            {
                                ((System.Windows.Forms.Control)ControlObj).Text = mControl.temp_value;
                            }
                        }
                    }
                    catch { }

                    // pageWidth keeps the rightmost control edge over every item placed so far,
                    // and it drives both the column move and the final tab width.
                    if (((System.Windows.Forms.Control)ControlObj).Left + ((System.Windows.Forms.Control)ControlObj).Width > pageWidth)
                        pageWidth = ((System.Windows.Forms.Control)ControlObj).Left + ((System.Windows.Forms.Control)ControlObj).Width;
                }
            }
            // The tab control is as wide as the laid-out content plus 10 pixels, but is stretched
            // to the metadata panel's width less 10 when the content is narrower.
            tabControlMetadataControls.Width = pageWidth + 10;
            if (tabControlMetadataControls.Left + tabControlMetadataControls.Width < this.panelMetadata.Width - 10)
                tabControlMetadataControls.Width = this.panelMetadata.Width - tabControlMetadataControls.Left - 10;

            treeViewFolders.Refresh();      // refresh Folder controls

            // CurrentMetadataControl is an item object whose ContainerPanel and DataLabel were
            // just reassigned above, so the scroll targets the new panel.
            if (CurrentMetadataControl != null)     // if there is a control being focused already, scroll to this position
            {
                CurrentMetadataControl.ContainerPanel.ScrollControlIntoView(CurrentMetadataControl.DataLabel);
            }

            // The rebuilt container is shown again only after every control is placed and filled.
            panelPageContainer.Top = 0;
            isLoadingDataToControl = false;         // 設定完畢，重啟資料更新
        }

        /// <summary>
        /// The wheel is turned into paging through the key handler. A positive delta acts as
        /// PageUp, and a delta of zero or less acts as PageDown.
        /// </summary>
        private void MetadataControl_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                MetadataControl_KeyDown(sender, new KeyEventArgs(Keys.PageUp));

            }
            else
            {
                MetadataControl_KeyDown(sender, new KeyEventArgs(Keys.PageDown));


            }
        }

        /// <summary>
        /// 將欄位資料存到暫存的記憶體（先給使用者可視化欄位，待需要時再透過 SAVER 暫存至檔案）
        /// </summary>
        private void SaveMetaControlDataToBuffer()
        {
            // With no selected file nothing is buffered. temp_value keeps its earlier contents,
            // and a rebuild refills the controls with those.
            if (SelectedFileList.Count <= 0) return;
            string mValue = "";
            string mValueID = "";
            DictionaryItem dictObj = null;
            #region 利用 temp_value 儲存控制欄位的值
            // For each field, the value from its control is kept in temp_value and written into
            // each edited file that is also selected.
            for (int K = 0; K < MetadataItemList.Count; K++)
            {
                if (MetadataItemList[K].DataControl is AttachFileList)
                {
                    if (MetadataItemList[K].AttachedFileList.Count == 0)
                        mValue = "無";
                    else
                        mValue = "共" + MetadataItemList[K].AttachedFileList.Count.ToString() + "筆";
                }
                else
                {
                    // A date picker's text is parsed back into its Value. Empty text is left
                    // alone. Text that DateTime.Parse rejects is cleared, and an empty value is
                    // stored.
                    if (MetadataItemList[K].DataControl is TAS_DateTimePicker)
                    {
                        mValue = ((TAS_DateTimePicker)MetadataItemList[K].DataControl).Text;
                        try
                        {
                            if(((TAS_DateTimePicker)MetadataItemList[K].DataControl).Text != "")
                                ((TAS_DateTimePicker)MetadataItemList[K].DataControl).Value = DateTime.Parse(((TAS_DateTimePicker)MetadataItemList[K].DataControl).Text);
                        }
                        catch
                        {
                            ((TAS_DateTimePicker)MetadataItemList[K].DataControl).Text = "";
                            mValue = "";
                        }
                    }
                    else
                    {
                        mValue = ((System.Windows.Forms.Control)MetadataItemList[K].DataControl).Text;
                    }
                }

                // temp_value is updated for every field, even when no editing file is flagged as
                // modified.
                MetadataItemList[K].temp_value = mValue;
                // Only editing entries that are flagged Modified and whose file name is in
                // SelectedFileList receive the value.
                for (int I = 0; I < EditingFileList.Count; I++)
                {
                    if (EditingFileList[I].Modified == false) continue;
                    if (SelectedFileList.IndexOf(EditingFileList[I].XMLFileName) >= 0)
                    {
                        // 若為 AttachFileList, 存檔後不改值
                        if (!(MetadataItemList[K].DataControl is AttachFileList))
                        {
                            // The value goes into the metadata section under the field name.
                            // Attachment fields are skipped, so their count text is never written
                            // to a file.
                            EditingFileList[I].MetadataItems.SetItem("metadata", MetadataItemList[K].name, mValue);
                        }
                        // 把存成 code 的 _id 也異動
                        if (MetadataItemList[K].multi_value != "*" && MetadataItemList[K].dictionary_name != "")
                        {
                            // For a single-valued dictionary field, name + "_id" gets the DataID
                            // of the first DataItem equal to the value, compared with case. If
                            // none is equal it gets an empty string. A value equal to DataItem[2]
                            // stores DataID[2].
                            mValueID = "";
                            dictObj = dictionaryObj.item(MetadataItemList[K].dictionary_name);
                            for (int J = 0; J < dictObj.Count; J++)
                            {
                                if (dictObj.DataItem[J] == mValue)
                                {
                                    mValueID = dictObj.DataID[J];
                                    break;
                                }
                            }
                            EditingFileList[I].MetadataItems.SetItem("metadata", MetadataItemList[K].name + "_id", mValueID);
                        }
                    }
                }
            }
            #endregion

            // The Modified flags are cleared only after every field has been written. Clearing
            // them inside the field loop would make later fields skip the file.
            for (int I = 0; I < EditingFileList.Count; I++)
            {
                if (EditingFileList[I].Modified == false) continue;
                if (SelectedFileList.IndexOf(EditingFileList[I].XMLFileName) >= 0)
                {
                    EditingFileList[I].Modified = false;
                }
            }
            #region 資料同步地儲存至 config
            // Values are copied back to configuration items by name. When several items share a
            // name, each gets the temp_value of the last matching entry in MetadataItemList.
            for (int I = 0; I < configData.MetadataContainerList.Count; I++)
            {
                for (int K = 0; K < configData.MetadataContainerList[I].MetadataItems.Count; K++)
                {
                    for (int J = 0; J < MetadataItemList.Count; J++)        // 因有使用正則表示法，所以資料數不一，需兩兩比對
                    {
                        if (configData.MetadataContainerList[I].MetadataItems[K].name == MetadataItemList[J].name)
                        {
                            configData.MetadataContainerList[I].MetadataItems[K].temp_value = MetadataItemList[J].temp_value;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 根據自訂義屬性值指定欄位的屬性
        /// </summary>
        /// <param name="MetadataControl">需要指定屬性的目標物件</param>
        /// <param name="ControlAttributes">使用分號隔開的屬性名稱=屬性值配成對</param>
        private void SetDefinedProperties(object MetadataControl, string ControlAttributes)
        {
            // An attribute string of only whitespace sets nothing.
            if (ControlAttributes.Trim() == "") return;

            string allAttributes = ControlAttributes;
            string settingAttribute = "";
            string attributeName = "";
            string attributeValue = "";
            int position = -1;

            // The string is consumed one ';'-separated pair at a time. For example,
            // "Multiline=true;Height=60" sets Multiline to "true" and Height to "60", each passed
            // through ParseValue. A trailing ';' leaves an empty remainder, which ends the loop.
            while (allAttributes != "")
            {
                attributeName = "";
                attributeValue = "";
                position = allAttributes.IndexOf(";");
                if (position >= 0)
                {
                    settingAttribute = allAttributes.Substring(0, position);
                    allAttributes = allAttributes.Substring(position + 1);
                }
                else
                {
                    settingAttribute = allAttributes;
                    allAttributes = "";
                }
                // The pair is split at its first '=', so a value may itself contain '='. A pair
                // with no '=', an empty name (a leading '=') or an empty value is skipped. The
                // name is not trimmed.
                position = settingAttribute.IndexOf("=");
                if (position > 0)
                {
                    attributeName = settingAttribute.Substring(0, position);
                    attributeValue = settingAttribute.Substring(position + 1);
                    if (attributeName != "" && attributeValue != "")
                        SetDynamicPropertyValueByName(MetadataControl, attributeName, ParseValue(attributeValue));
                }
            }

        }

        /// <summary>
        /// 開始進入編輯，將編輯資訊放到記憶體不透過 SAVER 就看不出來
        /// </summary>
        /// <param name="MetadataFileName">檔名</param>
        /// <param name="ValueChanged">值是否有異動過？若 false 表示僅顯示檔名方便使用者判斷資料來源與目的</param>
        private void StartEditing(string MetadataFileName, bool ValueChanged)
        {
            // Nothing is registered while no thumbnail is selected.
            if (listViewThumbnails.SelectedItems.Count <= 0) return;
            toolStripStatusLabelInfo.Text = "資料編輯中";
            // A file that is already being edited only has Modified set to true, whatever
            // ValueChanged says. No second entry is added.
            for (int I = 0; I < EditingFileList.Count; I++)
            {
                if (EditingFileList[I].XMLFileName == MetadataFileName)
                {
                    EditingFileList[I].Modified = true;
                    return;
                }
            }
            MetadataEditingItem newEditItem = new MetadataEditingItem();
            newEditItem.XMLFileName = MetadataFileName;
            // A new entry takes Modified from ValueChanged, so a file added only to show its name
            // stays unmodified until a real change.
            newEditItem.Modified = ValueChanged;
            // A file that is missing starts as a new, empty document; a file that cannot be opened
            // is reported and not added, so no save can write over it.
            if (!File.Exists(MetadataFileName))
            {
                newEditItem.MetadataItems.CreateNew();
            }
            else if (!newEditItem.MetadataItems.OpenFile(MetadataFileName))
            {
                MessageBox.Show("Metadata 檔案無法讀取!\n" + MetadataFileName);
                return;
            }
            // 修改狀態設為 1
            newEditItem.MetadataItems.SetData("StatusID", "1");
            
            // Only an entry whose document was created or opened reaches this point. Its StatusID
            // is set before it is added.
            EditingFileList.Add(newEditItem);
            if (EditingFileList.Count > 0)
            {
                // Both status labels show the number of entries in EditingFileList.
                StatusLabelEditingCount.Text = "編輯未儲存:" + EditingFileList.Count.ToString();
                toolStripStatusLabelEditing.Text = "編輯未儲存:" + EditingFileList.Count.ToString();
            }
            else
            {
                StatusLabelEditingCount.Text = " ";
            }
        }

        private void MetadataControl_ValueChanged(object sender, EventArgs e)
        {
            if (listViewThumbnails.SelectedItems.Count <= 0)     // 如果最後都沒有辦法正確對編輯檔案與目前檔案進行對應，則取消以下事件
                    return;
            if (isLoadingDataToControl == true) return;     // 表載入時不進行本事件，避免誤判異動

            #region 增加編輯時狀態符號設定
            // Every selected thumbnail gets state image 2, and the text in its fourth column is
            // registered through StartEditing as the metadata file name.
            for (int J = 0; J < listViewThumbnails.SelectedItems.Count; J++)
            {
                listViewThumbnails.SelectedItems[J].StateImageIndex = 2;
                StartEditing(listViewThumbnails.SelectedItems[J].SubItems[3].Text, true);
            }
            #endregion

            #region 搜尋目前欄位所配置的字典檔並套用搜尋條件
            // A dictionary entry is searched for only when the dictionary panel is shown and has
            // entries.
            if (panelDictionary.Visible && listViewDictionary.Items.Count > 0)
            {
                string KeyWord = "";
                // For a multi-valued field only the text after the last comma is searched, so
                // "red,gre" searches "gre". Text that ends with a comma returns here and skips the
                // linked-field update. A comma at index 0 leaves the whole text as the keyword.
                if (CurrentMetadataControl.multi_value == "*")     // 有多重字串時取得最後一個字串
                {
                    int CommaPos = 0;
                    CommaPos = ((Control)sender).Text.LastIndexOf(",");
                    if (CommaPos + 1 == ((Control)sender).Text.Length) return;
                    if (CommaPos > 0 && ((Control)sender).Text.Length > CommaPos)
                        KeyWord = ((Control)sender).Text.Substring(CommaPos + 1);
                }
                if (KeyWord == "") KeyWord = ((Control)sender).Text;

                string ExactKeyWord = "";
                if (KeyWord.Length == 0)
                {
                    return;
                }

                bool AnyExactMatch = false;         // 是否有完全配對到連單中的其中一筆項目？
                int PartialMatchPos = -1;            // 字典檔中局部符合的位置（顯示在欄位中）

                // The keyword is shortened from its end one character at a time until an entry
                // starts with it, ignoring case. With "abx" and the entries "cab" and "abc", "ABX"
                // finds nothing. "AB" is then found inside "cab", which is kept as the partial
                // match, and "abc" is selected as a prefix match.
                for (int I = 0; I < KeyWord.Length; I++)
                {
                    ExactKeyWord = KeyWord.Substring(0, KeyWord.Length - I).ToUpper();
                    for (int J = 0; J < listViewDictionary.Items.Count; J++)
                    {
                        if (PartialMatchPos == -1 && listViewDictionary.Items[J].Text.ToUpper().IndexOf(ExactKeyWord) >= 0)
                            PartialMatchPos = J;
                        if (listViewDictionary.Items[J].Text.Length >= ExactKeyWord.Length)
                            if (listViewDictionary.Items[J].Text.ToUpper().Substring(0, ExactKeyWord.Length) == ExactKeyWord)
                            {
                                listViewDictionary.Items[J].Selected = true;
                                AnyExactMatch = true;
                                break;
                            }
                    }
                    if (AnyExactMatch) break;
                }
                // With no prefix match, the first entry that contains the longest keyword found
                // anywhere is selected.
                if (!AnyExactMatch && PartialMatchPos >= 0) listViewDictionary.Items[PartialMatchPos].Selected = true;
            #endregion


            #region 根據目前欄位的配對規則對字典檔找到的值進行配對
                // Linked fields are updated only when the current field defines parameter names.
                // ParamMatchValueList and ParamMismatchValueList are read at the same index as
                // ParamNameList.
                if (CurrentMetadataControl.ParamNameList.Count > 0)
                {
                    string searchValue = ((Control)CurrentMetadataControl.DataControl).Text;
                    bool hasMatch = false;
                    int hasIndx = -1;
                    string matchedValue = "";
                    string mismatchValue = "";

                    DictionaryItem dictItem = dictionaryObj.item(CurrentMetadataControl.dictionary_name);

                    // A match means the field's whole text equals a dictionary entry, ignoring
                    // case.
                    for (int K = 0; K < dictItem.Count; K++)
                    {
                        if (dictItem.DataItem[K].ToUpper() == searchValue.ToUpper())
                        {
                            hasMatch = true;
                            break;
                        }
                    }

                    // Each field named in the parameter list receives the match value or the
                    // mismatch value, whatever its user_keyin setting. "[LINKED]" stands for the
                    // current field's text. A changed Text on those controls raises TextChanged,
                    // so this handler runs for them as well.
                    for (int K = 0; K < MetadataItemList.Count; K++)
                    {
                        hasIndx = CurrentMetadataControl.ParamNameList.IndexOf(MetadataItemList[K].name);
                        if (hasIndx > -1)
                        {
                            matchedValue = ParseValue(CurrentMetadataControl.ParamMatchValueList[hasIndx]);
                            mismatchValue = ParseValue(CurrentMetadataControl.ParamMismatchValueList[hasIndx]);
                            if (matchedValue.ToUpper() == "[LINKED]") matchedValue = searchValue;
                            if (mismatchValue.ToUpper() == "[LINKED]") mismatchValue = searchValue;                        

                            if (MetadataItemList[K].user_keyin == false)
                            {
                                if (hasMatch)
                                {
                                    ((Control)MetadataItemList[K].DataControl).Text = matchedValue;
                                }
                                else
                                {
                                    ((Control)MetadataItemList[K].DataControl).Text = mismatchValue;
                                }
                            }
                            else
                            {
                                if (hasMatch)
                                {
                                    ((Control)MetadataItemList[K].DataControl).Text = matchedValue;
                                }
                                else
                                {
                                    ((Control)MetadataItemList[K].DataControl).Text = mismatchValue;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        private void MetadataControl_Enter(object sender, EventArgs e)
        {
            string strControlName = ((Control)sender).Name;
            int intControlIndx = MetadataControlList.IndexOf(strControlName);
            // Focusing the field whose dictionary is already loaded returns here, which keeps the
            // list, the filter and the scroll position as they are.
            if (labelDictID.Text == MetadataItemList[intControlIndx].name) return;
            // The filter box and button are reset to match the empty filter passed to
            // LoadMetadataDictionary below.
            toolStripTextBoxDictFilter.Text = "";
            toolStripButtonDictFilter.Checked = false;
            CurrentMetadataControl = MetadataItemList[intControlIndx];          // 移到當前的欄位架構上
            LoadMetadataDictionary(MetadataItemList[intControlIndx].name, MetadataItemList[intControlIndx].text, "");      // 顯示有效值列表

            // The attachment panel is shown only for an attachment field and is filled from the
            // field that was just made current.
            if (sender is AttachFileList)   // 相關檔案欄位處理事件
            {
                LoadAttachFileList();       // Load Data to AttachFileList
                panelAttachFile.Visible = true;     // Show Panel if AttachFileList was selected
            }
            else
                panelAttachFile.Visible = false;    // Hide Panel if AttachFileList was not selected
            panelPageContainer.Width = panelMetadata.Width - panelPageContainer.Left;
        }

        /// <summary>
        /// Fills the attachment list from the current field. The list is cleared first, so with no
        /// current field it stays empty.
        /// </summary>
        private void LoadAttachFileList()
        {
            listViewAttachFileList.Clear();
            ListViewItem mListViewItem = null;

            if (CurrentMetadataControl == null) return;     // 若目前無任何欄位處於顯示中
            for (int I = 0; I < CurrentMetadataControl.AttachedFileList.Count; I++)
            {
                mListViewItem = new ListViewItem();
                // Each row holds the source file name, then the GUID file name and the original
                // file name as sub-items, in that column order.
                mListViewItem.Text = CurrentMetadataControl.AttachedFileList[I].SourceFileName;
                mListViewItem.SubItems.Add(CurrentMetadataControl.AttachedFileList[I].GUIDFileName);
                mListViewItem.SubItems.Add(CurrentMetadataControl.AttachedFileList[I].OriginalFileName);
                listViewAttachFileList.Items.Add(mListViewItem);
            }
        }

        /// <summary>
        /// Shows the dictionary for the field whose name and text both match. DictFilter keeps only
        /// entries that contain it, ignoring case, and an empty filter shows every entry.
        /// </summary>
        private void LoadMetadataDictionary(string MetadataID, string MetadataName, string DictFilter)
        {
            labelDictID.Text = MetadataID;      // 紀錄現行欄位的 NAME 與 TEXT 資訊以免重新讀取導致捲軸在重新讀取後左右跳動
            labelDictName.Text = MetadataName;
            int metaControlIndx = -1;
            int DataDisplayed = 0;
            int DataFiltered = 0;
            for (int I = 0; I < MetadataItemList.Count; I++)
            {
                if (MetadataID == MetadataItemList[I].name && MetadataName == MetadataItemList[I].text)
                {
                    metaControlIndx = I;
                    break;
                }
            }
            // The first field whose name and text both match supplies the dictionary name.
            DictionaryItem DictItemObj = dictionaryObj.item(MetadataItemList[metaControlIndx].dictionary_name);     // 取得字典檔集合
            listViewDictionary.Items.Clear();
            panelDictionary.Visible = false;
            // A field with no dictionary, or an empty one, leaves the panel hidden and the list
            // empty.
            if (DictItemObj == null || DictItemObj.Count <= 0) return;      // 集合中有資料才往下走
            panelDictionary.Visible = true;
            ListViewItem newItem = null;
            for (int I = 0; I < DictItemObj.Count; I++)
            {
                if (DictFilter == "" || DictItemObj.DataItem[I].ToUpper().IndexOf(DictFilter.ToUpper())>=0)
                {
                    newItem = new ListViewItem(DictItemObj.DataItem[I]);
                    newItem.SubItems.Add(" ");  // 字典檔項目計數
                    listViewDictionary.Items.Add(newItem);
                    DataDisplayed++;
                }
                else
                    DataFiltered++;
                    
            }
            // At most the first nine shown entries are numbered 1 to 9 in the second column and
            // get the state images of the same number. With 12 entries, items 0 to 8 are labelled
            // and the rest keep the blank.
            for (int I = 0; I < 9 && I < listViewDictionary.Items.Count; I++)
            {
                listViewDictionary.Items[I].SubItems[1].Text = Convert.ToString(I + 1);
                listViewDictionary.Items[I].StateImageIndex = I + 1;
            }
            // The status line adds the hidden count only when the filter removed at least one
            // entry.
            if (DataFiltered > 0)
            {
                toolStripStatusLabelDictionary.Text = "顯示 " + DataDisplayed.ToString() + " 筆資料(" + DataFiltered.ToString() + " 筆過濾隱藏)";
            }
            else
                toolStripStatusLabelDictionary.Text = DataDisplayed.ToString() + " 筆資料";
        }
    }
}
