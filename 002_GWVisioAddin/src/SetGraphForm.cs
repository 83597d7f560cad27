/*
 * Collects the settings for one graph run in a dialog, keeps them in a DataClass record that
 * XmlSerializer can write to and read from files, and exposes a checked, compacted copy through
 * public fields. The constructor finds an install directory and fills dataCl with built-in
 * defaults, which it snapshots into svinitDataCl. It may then replace dataCl from a default
 * settings file named in a pointer file, and it snapshots the result into initDataCl for the Clear
 * button. initialFormSet pushes dataCl into the controls and ClassDataSet pulls the controls back,
 * so edits flow from controls to dataCl and then to procDataCl; the option dialogs and save menus
 * call these two methods around their own work. OK validates with CheckAndFormToData, sets bExec
 * and hides the form rather than closing it, so the instance and its fields persist from one
 * showing to the next.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Sakura.GW.AbstractLayer;
using System.Xml.Serialization;
using IO = System.IO;
using Microsoft.Win32;
using GW_VisioAddin;
using System.Diagnostics;

namespace GW_VisioAddin
{
    public partial class SetGraphForm : Form
    {
        /// <summary>
        /// Set to true only by okButton_Click, after all validation has passed. SetGraphForm_Shown
        /// clears it, but WinForms raises Shown only on a form's first display, so later Hide/Show
        /// cycles do not reset it.
        /// </summary>
        public bool bExec = false;
        /// <summary>
        /// Receives ExecCommComboBox.SelectedIndex in ClassDataSet. The designer fills that combo
        /// with a single resource item and the constructor selects it, so the value is 0 unless the
        /// items are changed.
        /// </summary>
        public int ExecCommSpec = 0;
        /// <summary>
        /// Target document for the graph. The doc combo handlers and docSelButton_Click choose the
        /// value, and SetGraphForm_VisibleChanged resets it to NewDocument each time the form
        /// becomes visible.
        /// </summary>
        public enum DocType
        {
            NewDocument = 0,
            ThisDocument = 1,
            OpenDocument = 2,
        }
        /// <summary>
        /// Stored in DataClass.pageType. SetGraphForm_VisibleChanged assigns NewPage on every
        /// showing.
        /// </summary>
        public enum PageType
        {
            NewPage = 0,
            ThisPage = 1,
        }
        /// <summary>
        /// Drives pageComboBox_SelectedValueChanged: only while this is NewDocument is the "New
        /// Page" entry replaced by the default output page name.
        /// </summary>
        public DocType docType = DocType.NewDocument;
        /// <summary>
        /// When non-null, SetGraphForm_VisibleChanged offers the "This Document" entry and the doc
        /// combo handler appends these names to the page list. Null hides that entry entirely.
        /// </summary>
        public List<string> nowPageList = null;
        /// <summary>
        /// One-based series number (1 to 5) set by the five option buttons before BarLineOption
        /// runs.
        /// </summary>
        public int serNo;
        /// <summary>
        /// Zero-based form of serNo, computed in BarLineOption and used to index pointPack and
        /// barPack; serNo 3 gives serIndex 2.
        /// </summary>
        public int serIndex;

        /// <summary>
        /// Path of the default settings XML file. It is read from the first line of DFile with the
        /// TARGETPATH token expanded, and is replaced when a new default is chosen from the menu.
        /// </summary>
        public string DefFile = "";
        /// <summary>
        /// Install directory with a trailing backslash, so file names can be appended directly, as
        /// in curDir + Helpchm or curDir + DFile.
        /// </summary>
        public string curDir;
        /// <summary>
        /// Starts as a bare file name; the constructor prefixes curDir, so after construction it
        /// holds a full path. The file stores one path on its first line, which names the default
        /// settings file.
        /// </summary>
        public string DFile = "def.txt";

        /// <summary>
        /// Five parallel series slots: dataName[i], pointPack[i] and barPack[i] together describe
        /// series i. An empty name marks an unused slot. The loops elsewhere run to dataName.Length
        /// and index the two pack arrays with the same counter, so all three arrays must keep the
        /// same length.
        /// </summary>
        public class InputDataFile
        {
            /// <summary>
            /// Each entry must stay non-null, because settargetpath and dataFileClassDataCopy call
            /// Replace on every entry and dataInputCheck compares each one with "".
            /// </summary>
            public string[] dataName = { "", "", "", "", "" };
            /// <summary>
            /// Marker and connecting-line settings for each series, edited through pointOption when
            /// the graph type is the scatter plot (index 0).
            /// </summary>
            public GraphWeaver_PointPack[] pointPack =
                { new GraphWeaver_PointPack(), 
                  new GraphWeaver_PointPack(),
                  new GraphWeaver_PointPack(),
                  new GraphWeaver_PointPack(),
                  new GraphWeaver_PointPack()};
            /// <summary>
            /// Bar color, width, type and style for each series. ClassDataSet overwrites width,
            /// type and style for all five slots, so only barColor stays per series.
            /// </summary>
            public GraphWeaver_BarPack[] barPack =
                { new GraphWeaver_BarPack(), 
                  new GraphWeaver_BarPack(),
                  new GraphWeaver_BarPack(),
                  new GraphWeaver_BarPack(),
                  new GraphWeaver_BarPack()};
        }
        /// <summary>
        /// Complete settings record. XmlSerializer writes its public fields by name, so renaming or
        /// retyping a field changes the file format and stops older settings files from loading
        /// into that field. When a file is read, fields missing from the XML keep the initializer
        /// values shown here.
        /// </summary>
        public class DataClass
        {
            /// <summary>
            /// Caption that the form had at construction. formTitleNameSet appends it after the
            /// settings file name in the title bar.
            /// </summary>
            public string Fname;
            /// <summary>
            /// Full path of the current settings file, or the NoTitle placeholder until a file is
            /// opened or saved. formTitleNameSet shows only its file-name part.
            /// </summary>
            public string selectedFileName = GW_VisioAddin.Properties.Resources.NoTitle;
            /// <summary>
            /// One-based: initialFormSet selects combo entry dataType - 1 and ClassDataSet stores
            /// SelectedIndex + 1, so a stored 1 selects the first entry.
            /// </summary>
            public int dataType = (int)GraphWeaver_DataType.CsvFile;
            /// <summary>
            /// Empty for a new document or for the document already open, and a full path when a
            /// document was chosen from disk through the doc combo or docSelButton.
            /// </summary>
            public string docName = "";
            public PageType pageType = PageType.NewPage;
            /// <summary>
            /// Text of the selected page entry. pageComboBox_SelectedValueChanged replaces it with
            /// the default output page name when a new document is the target.
            /// </summary>
            public string pageName = "";
            /// <summary>
            /// Index into unitComboBox. Selecting it also updates unitLabel and the unit labels
            /// shown in the option dialogs.
            /// </summary>
            public int pageUnit = 0;
            /// <summary>
            /// Page and graph sizes are in the unit chosen by pageUnit. ClassDataSet rejects page
            /// and graph sizes below 1 and offsets below 0.
            /// </summary>
            public double pageWidth = 210;
            public double pageHeight = 297;
            public double graphWidthOffset = 21;
            public double graphHeightOffset = 30;
            /// <summary>
            /// 0 is the scatter plot and 1 the bar graph; graphComboBox_SelectedIndexChanged and
            /// BarLineOption branch on this index.
            /// </summary>
            public int graphType = 0;
            /// <summary>
            /// Quadrant combo index. It is stored as 0 whenever the quadrant combo is disabled,
            /// which happens for bar graphs.
            /// </summary>
            public int graphQuad = 0;
            /// <summary>
            /// Bar direction combo index: 0 vertical, 1 horizontal, as
            /// barTypeComboBox_SelectedIndexChanged treats them.
            /// </summary>
            public int barType = 0;
            public string graphTitle = "Graph Title";
            /// <summary>
            /// One-based ColorIndex value; initialFormSet subtracts 1 to select
            /// TitleFontColorComboBox, and ClassDataSet adds 1 back.
            /// </summary>
            public int graphTitleColor = (int)ColorIndex.Black;
            public double graphTitleSize = 15;
            public double graphWidth = 160;
            public double graphHeight = 237;
            /// <summary>
            /// Axis settings. The main form edits title, max, min, tics and minor tics; the axis
            /// dialog edits the rest through AxisOptionSet and AxisOptionGet.
            /// </summary>
            public GraphWeaver_AxisPack AxisX = new GraphWeaver_AxisPack();
            public GraphWeaver_AxisPack AxisY = new GraphWeaver_AxisPack();
            public InputDataFile DataSet = new InputDataFile();
            /// <summary>
            /// Dynamic graph switch and its interval. ClassDataSet falls back to 1000 for the
            /// interval when its text is not an integer.
            /// </summary>
            public bool Dynamic_Graph = false;
            public int DynamicGraph_interval = 1000;
        }

        /// <summary>
        /// Live settings that every control handler and dialog reads and writes. GetDataClass and
        /// the constructor's default-file load replace this object with a new instance, while the
        /// other DataClass fields are only ever overwritten member by member through dataClassCopy.
        /// </summary>
        public DataClass dataCl = new DataClass();
        /// <summary>
        /// Settings that Clear restores. It holds dataCl as it stood at the end of construction, is
        /// replaced by the set-default menu and is reset to svinitDataCl by the omit-default menu.
        /// </summary>
        public DataClass initDataCl = new DataClass();
        /// <summary>
        /// Built-in defaults, captured right after initialValSet and before any default file is
        /// loaded, so the omit-default menu can return to them.
        /// </summary>
        public DataClass svinitDataCl = new DataClass();
        /// <summary>
        /// Output copy built at the end of ClassDataSet, with the non-empty series moved to the
        /// front. seriesNo tells how many leading slots are in use.
        /// </summary>
        public DataClass procDataCl = new DataClass();
        /// <summary>
        /// Count of non-empty series in procDataCl, between 0 and 5.
        /// </summary>
        public int seriesNo = 0;
        /// <summary>
        /// Help file name, looked up in curDir; the constructor disables the help menu when that
        /// file is absent.
        /// </summary>
        public string Helpchm = "gw120.chm";
        /// <summary>
        /// Token that may appear in stored paths. It is replaced by curDir when the pointer file
        /// and settings files are read and when series are copied.
        /// </summary>
        public string TARGETPATH = "[TARGETPATH]";
        /// <summary>
        /// "X" or "Y", set by the axis buttons before AxisOptionSet runs. It picks which limit
        /// boxes the dialog enables and labels the dialog.
        /// </summary>
        public string axisName = "";

        /// <summary>
        /// The order of steps matters: defaults go into dataCl and the controls first, the snapshot
        /// for svinitDataCl comes next, then the optional default file, and initDataCl is taken
        /// last so that Clear returns to whatever was loaded.
        /// </summary>
        public SetGraphForm()
        {
            InitializeComponent();
            // Gives both single-item combos a selection before initialValSet reads and writes the
            // controls.
            this.ExecCommComboBox.SelectedIndex = 0;
            this.DataTypeComboBox.SelectedIndex = 0;
            // Captured before initialValSet runs, because initialFormSet calls formTitleNameSet,
            // which overwrites this.Text with "name - Fname".
            dataCl.Fname = this.Text;
            RegistryKey key;
            try
            {
                key = Registry.LocalMachine;
                // OpenSubKey returns null when the key is missing, so the next line then throws
                // and the catch falls back to the current directory.
                key = key.OpenSubKey("SOFTWARE\\SakuraSystem\\GraphWeaverAddinforVisio");
                this.curDir = (string)key.GetValue("installdirectory");
            }
            catch
            {
                this.curDir = IO.Directory.GetCurrentDirectory();
            }
            // Trailing separator that lets Helpchm, DFile and TARGETPATH replacements be joined by
            // plain concatenation.
            this.curDir += "\\";
            // Help Chm existing ?
            if (!IO.File.Exists(this.curDir + this.Helpchm))
            {
                // Help is disabled rather than hidden, so the menu layout stays the same.
                helpToolStripMenuItem.Enabled = false;
            }
            // Fills dataCl with built-in defaults and shows them in the controls.
            initialValSet();
            // dataClassCopy fills svinitDataCl member by member, so svinitDataCl remains its own
            // object.
            dataClassCopy(svinitDataCl, dataCl);
            // From here on DFile is a full path, and the set-default and omit-default menus write
            // or delete this same file.
            this.DFile = this.curDir + this.DFile;
            if (IO.File.Exists(this.DFile) == true)
            {
                // Only the first line is read; it is the path of the default settings file.
                IO.StreamReader f = new IO.StreamReader(this.DFile);
                this.DefFile = f.ReadLine();
                f.Close();
                // Lets the pointer file name a settings file relative to the install directory,
                // for example "[TARGETPATH]def.xml" becomes curDir + "def.xml".
                this.DefFile = this.DefFile.Replace(this.TARGETPATH, this.curDir);
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DataClass));
                    using (IO.FileStream fs = new IO.FileStream(this.DefFile, IO.FileMode.Open))
                    {
                        // Replaces dataCl with a new instance built from the file; fields absent
                        // from the XML keep the DataClass initializer values.
                        this.dataCl = (DataClass)serializer.Deserialize(fs);
                    }
                    // Resets the name so the title shows the placeholder and an overwrite-save
                    // does not write into the default file.
                    this.dataCl.selectedFileName = GW_VisioAddin.Properties.Resources.NoTitle;  // Title no title
                    // Expands the install-path token in the five series file names.
                    settargetpath(this.dataCl.DataSet);
                    // Pushes the loaded settings into the controls.
                    initialFormSet();
                }
                catch (Exception ex)
                {
                    // When reading fails before the assignment, dataCl still holds the built-in
                    // defaults, and those become initDataCl below.
                    string msg = GW_VisioAddin.Properties.Resources.ErrMsg_PrmFile + "\n" + ex.Message;
                    MessageBox.Show(msg, "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                }
            }
            // Snapshot that ClearButton_Click copies back into dataCl.
            dataClassCopy(initDataCl, dataCl);
        }
        private void SetGraphForm_Load(object sender, EventArgs e)
        {
        }
        private void fileSelButton_Click(object sender, EventArgs e)
        {
            // Slot 1 corresponds to fileTextBox and dataName[0].
            openInputDataFile(1);
        }

        /// <summary>
        /// Hides without touching bExec. Changes already stored in dataCl by file selection, clear
        /// buttons or option dialogs remain in place.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Hiding rather than closing keeps the instance alive, so dataCl, procDataCl and seriesNo
        /// remain readable and the next Show reuses them.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (CheckAndFormToData() == false) return;
            bExec = true;
            this.Hide();
        }
        /// <summary>
        /// Checks the axis and bar-width text first, then lets ClassDataSet store everything, and
        /// returns false at the first bad field after showing its numbered message. It reads text
        /// even from disabled boxes; ClassDataSet later stores 0 for a disabled minimum. Example:
        /// XMax "100" and XMin "120" fail with message 16, while XMax "100" and XTics "150" fail
        /// with message 17.
        /// </summary>
        private bool CheckAndFormToData()
        {
            // Scratch value reused by every TryParse below; after the tics checks it holds the
            // parsed tics value.
            double tDV;
            // Input File Check
            bool bOk = dataInputCheck();
            // dataInputCheck reads dataCl, not the text boxes; selecting and clearing a file change
            // both.
            if (bOk == false)
            {
                // Shown when all five series names are empty.
                ErrorMsgDisp(8);                //8="No Input File. "
                return false;
            }

            // X/Y Value.
            bOk = double.TryParse(XMaxValTextBox.Text, out tDV);
            if (bOk == false)
            {
                ErrorMsgDisp(15);                //15="Err:Max Value for X."
                return false;
            }
            // A maximum of exactly 0 is rejected, while a negative maximum passes as long as the
            // minimum is not larger.
            if (double.Parse(XMaxValTextBox.Text) == 0)
            {
                ErrorMsgDisp(15);                //15="Err:Max Value for X."
                return false;
            }
            bOk = double.TryParse(YMaxValTextBox.Text, out tDV);
            if (bOk == false)
            {
                ErrorMsgDisp(18);                //18="Err:Max Value for Y."
                return false;
            }
            if (double.Parse(YMaxValTextBox.Text) == 0)
            {
                ErrorMsgDisp(18);                //18="Err:Max Value for Y."
                return false;
            }
            bOk = double.TryParse(XMinValTextBox.Text, out tDV);
            if (bOk == false)
            {
                ErrorMsgDisp(16);                //16="Err:Min Value for X."
                return false;
            }
            // Only a minimum strictly greater than the maximum fails; min equal to max, such as 50
            // and 50, passes.
            if (double.Parse(XMinValTextBox.Text) > double.Parse(XMaxValTextBox.Text))
            {
                ErrorMsgDisp(16);                //16="Err:Min Value for X."
                return false;
            }
            bOk = double.TryParse(YMinValTextBox.Text, out tDV);
            if (bOk == false)
            {
                ErrorMsgDisp(19);                //19="Err:Min Value for Y."
                return false;
            }
            if (double.Parse(YMinValTextBox.Text) > double.Parse(YMaxValTextBox.Text))
            {
                ErrorMsgDisp(19);                //19="Err:Min Value for Y."
                return false;
            }
            bOk = double.TryParse(XTicsTextBox.Text, out tDV);
            if (bOk == false)
            {
                ErrorMsgDisp(17);                //17="Err:Tics Value for X."
                return false;
            }
            // tDV holds the tics just parsed. Tics must lie from 0 to the maximum, so with XMax
            // 100, tics of 0 and 100 pass and 101 or -1 fail.
            if ((double.Parse(XMaxValTextBox.Text) < tDV) || (tDV < 0))
            {
                ErrorMsgDisp(17);                //17="Err:Tics Value for X."
                return false;
            }
            bOk = double.TryParse(YTicsTextBox.Text, out tDV);
            if (bOk == false)
            {
                ErrorMsgDisp(20);                //20="Err:Tics Value for Y."
                return false;
            }
            if ((double.Parse(YMaxValTextBox.Text) < tDV) || (tDV < 0))
            {
                ErrorMsgDisp(20);                //20="Err:Tics Value for Y."
                return false;
            }
            // Bar width is checked even for the scatter plot, where its box is disabled, so it
            // must always hold a number.
            bOk = double.TryParse(BarWidthTextBox.Text, out tDV);
            if (bOk == false)
            {
                ErrorMsgDisp(52);                //52="Err:Bar Width."
                return false;
            }
            // Zero is accepted; only negative widths are rejected.
            if (tDV < 0)
            {
                ErrorMsgDisp(52);                //52="Err:Bar Width."
                return false;
            }

            // Class Data Store
            return ClassDataSet();
        }
        /// <summary>
        /// Copies the controls into dataCl from top to bottom and stops at the first invalid field
        /// with its message. Fields copied before the failure stay changed in dataCl, and a failed
        /// TryParse writes 0 into its out field. On success it also builds procDataCl and seriesNo.
        /// The option buttons, axis buttons and save menus call it directly.
        /// </summary>
        private bool ClassDataSet()
        {
            // These boxes are read-only and are filled only from the file dialog, the clear
            // buttons and initialFormSet, so they mirror dataName.
            dataCl.DataSet.dataName[0] = fileTextBox.Text;
            dataCl.DataSet.dataName[1] = fileTextBox2.Text;
            dataCl.DataSet.dataName[2] = fileTextBox3.Text;
            dataCl.DataSet.dataName[3] = fileTextBox4.Text;
            dataCl.DataSet.dataName[4] = fileTextBox5.Text;
            // The data-type combo is zero-based while dataType is stored one-based, matching the
            // comment on the field. initialFormSet subtracts 1 again.
            dataCl.dataType = this.DataTypeComboBox.SelectedIndex + 1;
            // The quadrant is meaningful only for the scatter plot;
            // graphComboBox_SelectedIndexChanged disables the combo for bar graphs.
            if (quadrantComboBox.Enabled == true)
            {
                dataCl.graphQuad = quadrantComboBox.SelectedIndex;
            }
            else
            {
                dataCl.graphQuad = 0;
            }
            dataCl.barType = barTypeComboBox.SelectedIndex;

            // Every series gets the same bar width and the same bar type. BarType is the combo
            // index plus one, so index 0 maps to BarType value 1. initialValSet instead stores
            // barType without the offset.
            // The axis and series option buttons and the save menus call this method without
            // CheckAndFormToData, so the bar width is checked here too.
            double barWidth;
            if (double.TryParse(BarWidthTextBox.Text, out barWidth) == false)
            {
                ErrorMsgDisp(52);                //52="Err:Bar Width."
                return false;
            }
            for (int i = 0; i < dataCl.DataSet.dataName.Length; i++)
            {
                dataCl.DataSet.barPack[i].width = barWidth;
                dataCl.DataSet.barPack[i].type = (BarType)(this.dataCl.barType + 1);
                dataCl.DataSet.barPack[i].style = BarStyle.Normal;
            }

            // Page
            dataCl.pageUnit = this.unitComboBox.SelectedIndex;
            // On a parse failure pageWidth becomes 0 before the error returns.
            bool bOk = double.TryParse(PageWidthTextBox.Text, out dataCl.pageWidth);
            if (bOk == false)
            {
                ErrorMsgDisp(25);   //25="Err:Width Value for Page Setting."
                return false;
            }
            // Values below 1, such as 0.5, are rejected.
            if (dataCl.pageWidth < 1)
            {
                ErrorMsgDisp(25);   //25="Err:Width Value for Page Setting."
                return false;
            }
            bOk = double.TryParse(PageHeightTextBox.Text, out dataCl.pageHeight);
            if (bOk == false)
            {
                ErrorMsgDisp(26);  //26="Err:Height Value for Page Setting."
                return false;
            }
            if (dataCl.pageHeight < 1)
            {
                ErrorMsgDisp(26);  //26="Err:Height Value for Page Setting."
                return false;
            }
            // Graph
            dataCl.graphType = graphComboBox.SelectedIndex;
            dataCl.graphTitle = TitleTextBox.Text;
            // The font size has no range check; any parseable number, including 0 or a negative
            // value, is stored.
            bOk = double.TryParse(TitleFontSizeTextBox.Text, out dataCl.graphTitleSize);
            if (bOk == false)
            {
                ErrorMsgDisp(49);   //49="Err:Graph Title Font Size."
                return false;
            }
            // Stored one-based, so the first color entry becomes 1; initialFormSet reverses this.
            dataCl.graphTitleColor = TitleFontColorComboBox.SelectedIndex +1 ;
            bOk = double.TryParse(GraphWidthTextBox.Text, out dataCl.graphWidth);
            if (bOk == false)
            {
                ErrorMsgDisp(27);  //27="Err:Width Value for Graph."
                return false;
            }
            if (dataCl.graphWidth < 1)
            {
                ErrorMsgDisp(27);  //27="Err:Width Value for Graph."
                return false;
            }
            bOk = double.TryParse(GraphHeightTextBox.Text, out dataCl.graphHeight);
            if (bOk == false)
            {
                ErrorMsgDisp(28);  //28="Err:Height Value for Graph."
                return false;
            }
            if (dataCl.graphHeight < 1)
            {
                ErrorMsgDisp(28);  //28="Err:Height Value for Graph."
                return false;
            }
            bOk = double.TryParse(GraphWidthOffsetTextBox.Text, out dataCl.graphWidthOffset);
            if (bOk == false)
            {
                ErrorMsgDisp(29);   //29="Err:Width Offset for Graph."
                return false;
            }
            // Offsets of 0 are accepted, unlike sizes, which must be at least 1.
            if (dataCl.graphWidthOffset < 0)
            {
                ErrorMsgDisp(29);   //29="Err:Width Offset for Graph."
                return false;
            }
            bOk = double.TryParse(GraphHeightOffsetTextBox.Text, out dataCl.graphHeightOffset);
            if (bOk == false)
            {
                ErrorMsgDisp(30);   //30="Err:Height Offset for Graph"
                return false;
            }
            if (dataCl.graphHeightOffset < 0)
            {
                ErrorMsgDisp(30);   //30="Err:Height Offset for Graph"
                return false;
            }
            //----
            // X
            dataCl.AxisX.title = XTitleTextBox.Text;
            bOk = double.TryParse(XMaxValTextBox.Text, out dataCl.AxisX.max);
            if (bOk == false)
            {
                ErrorMsgDisp(15);   //15="Err:Max Value for X."
                return false;
            }
            // For the scatter plot, and for the bar direction that locks X, the minimum is forced
            // to 0 whatever the box shows.
            if (XMinValTextBox.Enabled == false)
            {
                dataCl.AxisX.min = 0;
            }
            else
            {
                bOk = double.TryParse(XMinValTextBox.Text, out dataCl.AxisX.min);
                if (bOk == false)
                {
                    ErrorMsgDisp(16);       //16="Err:Min Value for X."
                    return false;
                }
            }
            // Tics are written straight into additionalLine1, which the axis dialog also edits.
            bOk = double.TryParse(XTicsTextBox.Text, out dataCl.AxisX.additionalLine1.tics);
            if (bOk == false)
            {
                ErrorMsgDisp(17);   //17="Err:Tics Value for X."
                return false;
            }
            if (dataCl.AxisX.additionalLine1.tics < 0)
            {
                ErrorMsgDisp(17);   //17="Err:Tics Value for X."
                return false;
            }
            // TextBox_KeyPressInt keeps typed input to digits, so empty text or pasted characters
            // are the usual causes of this failure.
            bOk = Int32.TryParse(XmTicsTextBox.Text, out dataCl.AxisX.additionalLine2.mTics);
            if (bOk == false)
            {
                ErrorMsgDisp(34);   //34="Err:Minor Tic Value for X."
                return false;
            }
            // Y
            dataCl.AxisY.title = YTitleTextBox.Text;
            bOk = double.TryParse(YMaxValTextBox.Text, out dataCl.AxisY.max);
            if (bOk == false)
            {
                ErrorMsgDisp(18);       //18="Err:Max Value for Y."
                return false;
            }
            if (YMinValTextBox.Enabled == false)
            {
                dataCl.AxisY.min = 0;
            }
            else
            {
                bOk = double.TryParse(YMinValTextBox.Text, out dataCl.AxisY.min);
                if (bOk == false)
                {
                    ErrorMsgDisp(19);   //19="Err:Min Value for Y."
                    return false;
                }
            }
            // Negative Y tics are rejected only in CheckAndFormToData, not here, so the save menus
            // and option buttons accept them.
            bOk = double.TryParse(YTicsTextBox.Text, out dataCl.AxisY.additionalLine1.tics);
            if (bOk == false)
            {
                ErrorMsgDisp(20);   //20="Err:Tics Value for Y."
                return false;
            }
            // Y minor tics use message 41, the Y counterpart of message 34 used for X.
            bOk = Int32.TryParse(YmTicsTextBox.Text, out dataCl.AxisY.additionalLine2.mTics);
            if (bOk == false)
            {
                ErrorMsgDisp(41);   //41="Err:Minor Tic Value for Y."
                return false;
            }

            // Dynamic Graph
            dataCl.Dynamic_Graph = DynamicCheckBox.Checked;
            // An interval that does not parse is not an error: both the box and the field are
            // reset to 1000.
            bOk = Int32.TryParse(DynamicIntervalTextBox.Text, out dataCl.DynamicGraph_interval);
            if (bOk == false)
            {
                DynamicIntervalTextBox.Text = "1000";
                dataCl.DynamicGraph_interval = 1000;
            }

            // Process Exec Command Selector.
            ExecCommSpec = ExecCommComboBox.SelectedIndex;

            // 配列を詰める
            dataClassCopy(procDataCl, dataCl);
            // Packs the used series to the front of procDataCl. With names ["a", "", "b", "", ""],
            // "a" stays at slot 0, "b" together with its pack settings moves from slot 2 to slot
            // 1, seriesNo becomes 2, and names 2 to 4 are cleared.
            int j = 0;
            for (int i = 0; i < procDataCl.DataSet.dataName.Length; i++)
            {
                // The source and target are the same object; j never exceeds i, so each copy reads
                // a slot before any later copy overwrites it.
                if (procDataCl.DataSet.dataName[i] != "")
                {
                    dataFileClassDataCopy(procDataCl.DataSet, j, procDataCl.DataSet, i);
                    j++;
                }
            }
            this.seriesNo = j;
            // Only the names of the trailing slots are cleared; their pack entries keep whatever
            // they held.
            for (int i = j; i < procDataCl.DataSet.dataName.Length; i++)
            {
                this.procDataCl.DataSet.dataName[i] = "";
            }
            return true;
        }
        /// <summary>
        /// Turns a message number into a resource string and shows it as "(n) text" in a modal box
        /// owned by this form, with the form caption as title. Numbers without a case, such as 23
        /// and 24, show the fallback text. Entries 1 to 4, 21 and 22 are also routed through this
        /// error-style box.
        /// </summary>
        public void ErrorMsgDisp(int errorNo)
        {
            string msg = "";

            switch (errorNo)
            {
                case 1:
                    msg = GW_VisioAddin.Properties.Resources.Def_OutputPage1;                //1="Output1"
                    break;
                case 2:
                    msg = GW_VisioAddin.Properties.Resources.Def_OutputPage1_U;                //2="Output1-%U%U"
                    break;
                case 3:
                    msg = GW_VisioAddin.Properties.Resources.Doc_NewDocument;                //3="Create a New Document."
                    break;
                case 4:
                    msg = GW_VisioAddin.Properties.Resources.Doc_ThisDocument;                //4="Use This Document."
                    break;
                case 5:
                    msg = GW_VisioAddin.Properties.Resources.ErrMs_GerErrPage;                //5="Error(getPage) : "
                    break;
                case 6:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_CreareErrDocFile;                //6="Error(CreateDoc) : "
                    break;
                case 7:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_CreateErrPage;                //7="Error(CreatePage) : "
                    break;
                case 8:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_NoDataFile;                //8="No Input File, Check and define input file."
                    break;
                case 9:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_NoDocFile;                //9="No Document File, Check and define document file."
                    break;
                case 10:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_OpenErrDataFile;                //10="Error(openDataFile) : "
                    break;
                case 11:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_OpenErrDocFile;                //11="Error(openDocFile) : "
                    break;
                case 12:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_ProcAbort;                //12="Process was aborted by user."
                    break;
                case 13:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_ProcFail;                //13="Error(PROC) : Process failed."
                    break;
                case 14:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_ProcSuccess;                //14="Error(PROC) : Process Successfully end."
                    break;
                case 15:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XMaxErr;                //15="Err:Max Value for X."
                    break;
                case 16:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XMinErr;                //16="Err:Min Value for X."
                    break;
                case 17:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XTicErr;                //17="Err:Tics Value for X."
                    break;
                case 18:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YMaxErr;                //18="Err:Max Value for Y."
                    break;
                case 19:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YMinErr;                //19="Err:Min Value for Y."
                    break;
                case 20:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YTicErr;                //20="Err:Tics Value for Y."
                    break;
                case 21:
                    msg = GW_VisioAddin.Properties.Resources.NoTitle;                //21="<<無題>>"
                    break;
                case 22:
                    msg = GW_VisioAddin.Properties.Resources.Page_NewPage;                //22="New Page"
                    break;
                case 25:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_PageWidthErr;                //25="Err:Width Value for Page Setting."
                    break;
                case 26:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_PageHeightErr;                //26="Err:Height Value for Page Setting."
                    break;
                case 27:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_GraphWidthErr;                //27="Err:Width Value for Graph."
                    break;
                case 28:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_GraphHeightErr;                //28="Err:Height Value for Graph."
                    break;
                case 29:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_GraphWidthOffErr;                //29="Err:Width Offset for Graph."
                    break;
                case 30:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_GraphHeightOffErr;                //30="Err:Height Offset for Graph"
                    break;
                case 31:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XGraduationNotch;                //31="Err:X Graduation Notch."
                    break;
                case 32:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XGraduationLength;                //32="Err:X Graduation Length."
                    break;
                case 33:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XGraduationFontSize;                //33="Err:X Graduation Font Size."
                    break;
                case 34:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XSubGraduationNotch;                //34="Err:X Sub. Graduation Notch."
                    break;
                case 35:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XSubGraduationLength;                //35="Err:X Sub. Graduation Length."
                    break;
                case 36:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XSubGraduationBreath;                //36="Err:X Sub. Graduation Breath."
                    break;
                case 37:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YGraduationNotch;                //37="Err:Y Graduation Notch."
                    break;
                case 38:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YGraduationLength;                //38="Err:Y Graduation Length."
                    break;
                case 39:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YGraduationBreath;                //39="Err:Y Graduation Breath."
                    break;
                case 40:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YGraduationFontSize;                //40="Err:Y Graduation Font Size."
                    break;
                case 41:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YSubGraduationNotch;                //41="Err:Y Sub. Graduation Notch."
                    break;
                case 42:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YSubGraduationLength;                //42="Err:Y Sub. Graduation Length."
                    break;
                case 43:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YSubGraduationBreath;                //43="Err:Y Sub. Graduation Breath."
                    break;
                case 44:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_Xticness;                //44="Err:Thickness value for X axis."
                    break;
                case 45:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_Yticness;                //45="Err:Thickness value for Y axis."
                    break;
                case 46:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XGraduationBreath;                //46="Err:X Graduation Width."
                    break;
                case 47:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_XtitleFont;                //47="Err:X title Font."
                    break;
                case 48:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_YtitleFont;                //48="Err:Y title Font."
                    break;
                case 49:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_TitleFontSize;		     //49="Err:Title Font Size."
                    break;
                case 50:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_PointSize;		     //50="Err:PointSize Value for series."
                    break;
                case 51:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_LineThickness;		     //51="Err:Tickness Value for series."
                    break;
                case 52:
                    msg = GW_VisioAddin.Properties.Resources.ErrMsg_BarWidth;                //52="Err:Bar Width."
                    break;
                default:
                    msg = "Message Number Error!";
                    break;
            }
            //表示する
            MessageBox.Show(this, "(" + errorNo + ") " + msg, this.Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        /// <summary>
        /// WinForms raises Shown only the first time the form is displayed, so this reset does not
        /// repeat after Hide and Show.
        /// </summary>
        private void SetGraphForm_Shown(object sender, EventArgs e)
        {
            bExec = false;
        }

        /// <summary>
        /// Lets the user pick a document file from disk, adds its path once to the doc combo and
        /// selects it. Selecting the path also runs docComboBox_SelectedValueChanged, which sets
        /// OpenDocument, records docName and resets the page list. The dialog starts from the first
        /// series file name.
        /// </summary>
        private void docSelButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.FileName = this.fileTextBox.Text;
            dlg.Filter = "vsdファイル(*.vsd)|*.vsd";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                int i = 0;
                // Prevents duplicate entries when the same document is picked twice.
                if (this.docComboBox.Items.Contains(dlg.FileName) == false)
                {
                    this.docComboBox.Items.Add(dlg.FileName);
                }
                // Finds the position of the path so it can be selected, since the combo lists
                // display text rather than keys.
                foreach (string tmpD in this.docComboBox.Items)
                {
                    if (tmpD == dlg.FileName)
                    {
                        this.docComboBox.SelectedIndex = i;
                        this.docType = DocType.OpenDocument;
                    }
                    i++;
                }
                // Set again here so docName holds the path even when the selection did not change
                // and the combo handler did not run.
                dataCl.docName = dlg.FileName;
            }
        }

        /// <summary>
        /// Distinguishes the entries by their display text: the two resource strings select new or
        /// current document, and any other entry is treated as a file path. It returns early while
        /// the combo holds a single entry, which leaves docType and docName untouched.
        /// </summary>
        private void docComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (docComboBox.Items.Count <= 1) return;

            if (docComboBox.Items[docComboBox.SelectedIndex].ToString() ==
                GW_VisioAddin.Properties.Resources.Doc_NewDocument)
            {
                docType = DocType.NewDocument;
                dataCl.docName = "";
                // Each branch rebuilds the page list and selects "New Page", which runs
                // pageComboBox_SelectedValueChanged and refreshes pageName.
                pageComboBox.Items.Clear();
                pageComboBox.Items.Add(GW_VisioAddin.Properties.Resources.Page_NewPage);
                pageComboBox.SelectedIndex = 0;
            }
            else if (docComboBox.Items[docComboBox.SelectedIndex].ToString() ==
                GW_VisioAddin.Properties.Resources.Doc_ThisDocument)
            {
                docType = DocType.ThisDocument;
                dataCl.docName = "";
                pageComboBox.Items.Clear();
                pageComboBox.Items.Add(GW_VisioAddin.Properties.Resources.Page_NewPage);
                pageComboBox.SelectedIndex = 0;
                if (nowPageList != null)
                {
                    // The pages of the current document follow "New Page", so index 0 always means
                    // a new page.
                    pageComboBox.Items.AddRange(nowPageList.ToArray());
                }
            }
            else
            {
                docType = DocType.OpenDocument;
                // The combo text is the full path added by docSelButton_Click.
                dataCl.docName = this.docComboBox.Text;

                // A document opened from disk has no known page list, so only "New Page" is
                // offered for it; nowPageList holds the pages of the current document.
                pageComboBox.Items.Clear();
                pageComboBox.Items.Add(GW_VisioAddin.Properties.Resources.Page_NewPage);
                pageComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Records the chosen page name, but when the target is a new document the "New Page" text
        /// is swapped for the default output page name. For the current or an opened document,
        /// pageName keeps the literal "New Page" text.
        /// </summary>
        private void pageComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            dataCl.pageName = this.pageComboBox.Text;
            if (dataCl.pageName == GW_VisioAddin.Properties.Resources.Page_NewPage)
            {
                if (docType == DocType.NewDocument)
                {
                    dataCl.pageName = GW_VisioAddin.Properties.Resources.Def_OutputPage1;
                }
            }
        }

        /// <summary>
        /// Runs on every Hide and Show, unlike Shown. It rebuilds the document and page lists so a
        /// stale document path or page list from an earlier run is not offered.
        /// </summary>
        private void SetGraphForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {

                docType = DocType.NewDocument;
                docComboBox.Items.Clear();
                docComboBox.Items.Add(GW_VisioAddin.Properties.Resources.Doc_NewDocument);
                if (nowPageList != null)
                {
                    // The "This Document" entry appears only when a page list has been supplied.
                    docComboBox.Items.Add(GW_VisioAddin.Properties.Resources.Doc_ThisDocument);
                }
                dataCl.pageType = PageType.NewPage;
                pageComboBox.Items.Clear();
                pageComboBox.Items.Add(GW_VisioAddin.Properties.Resources.Page_NewPage);

                // Selecting index 0 runs the combo handlers: with two doc entries the new-document
                // branch runs, and the page handler then sets pageName to the default output page
                // name because docType is NewDocument.
                this.docComboBox.SelectedIndex = 0;
                this.pageComboBox.SelectedIndex = 0;
            }
        }
        #region 確認用のテキストボックスKeyPress＋数値判定

        /// <summary>数値入力チェック（TextBoxControl用）</summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true discards the typed character; the class offers this shared
            // handler to every decimal text box on the form.
            System.Windows.Forms.TextBox tBox = sender as System.Windows.Forms.TextBox;
            if (tBox != null)
            {
                e.Handled = this.KeyPress_NumericBlockCheck(tBox, e);
            }
        }
        /// <summary>数値入力チェック（TextBox用）</summary>
        private bool KeyPress_NumericBlockCheck(System.Windows.Forms.TextBox tBox, KeyPressEventArgs e)
        {
            //CtrlキーでCutCopyPastができる
            if (Control.ModifierKeys == Keys.Control)
                return false;

            // A decimal point is refused when the text already contains one or is still empty: "."
            // typed first is blocked, "1." is allowed and "1.5." is blocked. The check looks at
            // the whole text and ignores the current selection.
            if (e.KeyChar == '.')
            {
                //小数点以下は1個だけ
                if ((tBox.Text.IndexOf(".") >= 0) || (tBox.Text.Length == 0))
                    return true;
            }
            //見た目のための文字列（クリア）002 Buckspace
            else if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) && e.KeyChar != '-')
            {
                // Digits, backspace (character 8) and '-' pass through, and '-' is allowed at any
                // position, so text such as "1-2" can be typed and is rejected later by TryParse.
                return true;
            }
            //押された文字を処理
            return false;
        }
        /// <summary>数値入力チェック（TextBoxControl用）</summary>
        private void TextBox_KeyPressInt(object sender, KeyPressEventArgs e)
        {
            // Integer counterpart used by the minor-tics and interval boxes.
            System.Windows.Forms.TextBox tBox = sender as System.Windows.Forms.TextBox;
            if (tBox != null)
            {
                e.Handled = this.KeyPress_NumericIntBlockCheck(tBox, e);
            }
        }
        /// <summary>数値入力チェック（TextBox用）</summary>
        private bool KeyPress_NumericIntBlockCheck(System.Windows.Forms.TextBox tBox, KeyPressEventArgs e)
        {
            //CtrlキーでCutCopyPastができる
            if (Control.ModifierKeys == Keys.Control)
                return false;
            //見た目のための文字列（クリア）002 Buckspace
            else if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                // Only digits and backspace pass, so a minus sign or decimal point cannot be
                // typed; while Ctrl alone is held, every key passes, which allows pasting other
                // text.
                return true;
            }
            //押された文字を処理
            return false;
        }
        #endregion

        /// <summary>
        /// Switches the controls between the scatter plot and the bar graph. For the scatter plot
        /// both minimum boxes are disabled, so ClassDataSet stores 0 as the minimum of each axis,
        /// and the maximum boxes stay editable.
        /// </summary>
        private void graphComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (graphComboBox.SelectedIndex == 0)   // Scatter Plot
            {
                // Bar controls are disabled for the scatter plot; their text is still parsed and
                // checked on OK.
                barTypeComboBox.Enabled = false;
                BarWidthTextBox.Enabled = false;
                quadrantComboBox.Enabled = true;
                XMaxValTextBox.Enabled = true;
                XMinValTextBox.Enabled = false;
                YMaxValTextBox.Enabled = true;
                YMinValTextBox.Enabled = false;
            }
            else
            {
                barTypeComboBox.Enabled = true;
                BarWidthTextBox.Enabled = true;
                quadrantComboBox.Enabled = false;
                // For a bar graph, the bar-type handler decides which axis keeps editable limits.
                // Vertical bars lock X, and horizontal bars lock Y.
                barTypeComboBox_SelectedIndexChanged(sender, e);
            }
        }


        /// <summary>
        /// Does nothing while the bar-type combo is disabled, so in scatter mode the box states set
        /// by graphComboBox_SelectedIndexChanged stay in place. For bar graphs the axis along the
        /// bars keeps editable limits and the other axis is locked.
        /// </summary>
        private void barTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (barTypeComboBox.Enabled == true)
            {
                if (barTypeComboBox.SelectedIndex == 0) //Vertical
                {
                    XMaxValTextBox.Enabled = false;
                    XMinValTextBox.Enabled = false;
                    YMaxValTextBox.Enabled = true;
                    YMinValTextBox.Enabled = true;
                }
                else
                { //Horizontal
                    XMaxValTextBox.Enabled = true;
                    XMinValTextBox.Enabled = true;
                    YMaxValTextBox.Enabled = false;
                    YMinValTextBox.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the chosen unit in parentheses next to the size fields.
        /// </summary>
        private void unitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.unitLabel.Text = "(" + unitComboBox.Text + ")";
        }

        private void XAxisOptionButton_Click(object sender, EventArgs e)
        {
            axisName = "X";
            // ClassDataSet must succeed first so the axis dialog shows values that match the main
            // form. initialFormSet afterwards pushes the dialog's changes back into the main text
            // boxes.
            if (ClassDataSet() == false) return;
            // The dialog is owned by this form and shown modally; acceptance is read from its
            // option_OK flag rather than from the DialogResult.
            axisOption axisOption_F = new axisOption(this);
            axisOption_F.StartPosition = FormStartPosition.CenterScreen;
            this.AddOwnedForm(axisOption_F);
            AxisOptionSet(dataCl.AxisX, axisOption_F);
            DialogResult result = axisOption_F.ShowDialog(this);
            // Only an accepted dialog writes back into dataCl.AxisX; otherwise the values stored
            // by ClassDataSet above remain.
            if (axisOption_F.option_OK == true)
            {
                AxisOptionGet(dataCl.AxisX, axisOption_F);
                // Pushes the dialog's max, min, tics and minor tics back into the main text boxes
                // so the next ClassDataSet does not overwrite them with older text.
                initialFormSet();
            }
        }

        /// <summary>
        /// Same sequence as the X button, using AxisY and the name "Y".
        /// </summary>
        private void YAxisOptionButton_Click(object sender, EventArgs e)
        {
            axisName = "Y";
            if (ClassDataSet() == false) return;
            axisOption axisOption_F = new axisOption(this);
            axisOption_F.StartPosition = FormStartPosition.CenterScreen;
            this.AddOwnedForm(axisOption_F);
            AxisOptionSet(dataCl.AxisY, axisOption_F);
            DialogResult result = axisOption_F.ShowDialog(this);
            if (axisOption_F.option_OK == true)
            {
                AxisOptionGet(dataCl.AxisY, axisOption_F);
                initialFormSet();
            }
        }
        /// <summary>
        /// Fills the axis dialog from one axis pack and enables its limit boxes the same way the
        /// main form does. For the scatter plot only the minimum is disabled; for a vertical bar
        /// graph X loses both limits and Y keeps them, and for a horizontal bar graph the reverse.
        /// When no unit is selected, the SelectedItem.ToString call throws.
        /// </summary>
        private void AxisOptionSet(GraphWeaver_AxisPack axisSetOption, axisOption axisOptionForm)
        {
            if (graphComboBox.SelectedIndex == 0)
            {
                axisOptionForm.AxisOptionMinTextBox.Enabled = false;
            }
            else
            {
                if (graphComboBox.SelectedIndex == 1)
                {
                    if (barTypeComboBox.SelectedIndex == 0) // Vertical
                    {
                        if (axisName == "X")
                        {
                            axisOptionForm.AxisOptionMaxTextBox.Enabled = false;
                            axisOptionForm.AxisOptionMinTextBox.Enabled = false;
                        }
                        else
                        {
                            axisOptionForm.AxisOptionMaxTextBox.Enabled = true;
                            axisOptionForm.AxisOptionMinTextBox.Enabled = true;
                        }
                    }
                    else
                    {
                        // Horizontal
                        if (axisName == "X")
                        {
                            axisOptionForm.AxisOptionMaxTextBox.Enabled = true;
                            axisOptionForm.AxisOptionMinTextBox.Enabled = true;
                        }
                        else
                        {
                            axisOptionForm.AxisOptionMaxTextBox.Enabled = false;
                            axisOptionForm.AxisOptionMinTextBox.Enabled = false;
                        }
                    }
                }
            }
            // The dialog is told which axis it edits only through this label.
            axisOptionForm.AxisNameLabel.Text = axisName;
            // SelectedItem is null when no unit is selected, and ToString would then throw.
            // initialFormSet normally selects one.
            string unitStr = "(" + unitComboBox.SelectedItem.ToString() + ")";
            axisOptionForm.AxisOptionFontUnitLabel.Text = unitStr;
            axisOptionForm.AxisOptionAdditional1TicFontSizeUnitLabel.Text = unitStr;
            axisOptionForm.AxisOptionLineUnitLabel.Text = unitStr;
            axisOptionForm.AxisOptionAdditional1LengthUnitLabel.Text = unitStr;
            axisOptionForm.AxisOptionAdditional1ThicknessUnitLabel.Text = unitStr;
            axisOptionForm.AxisOptionAdditional2mTicLengthUnitLabel.Text = unitStr;
            axisOptionForm.AxisOptionAdditional2mTicThicknessUnitLabel.Text = unitStr;

            // Both radios are cleared first so exactly one ends up checked.
            axisOptionForm.EnableRadioButton.Checked = false;
            axisOptionForm.DisableRadioButton.Checked = false;
            if (axisSetOption.bEnable == true)
            {
                axisOptionForm.EnableRadioButton.Checked = true;
            }
            else
            {
                axisOptionForm.DisableRadioButton.Checked = true;
            }
            axisOptionForm.AxisOptionTitleTextBox.Text = axisSetOption.title;
            axisOptionForm.AxisOptionTitleFontSize.Text = axisSetOption.titleAttr.fontSize.ToString();
            // RGBtoInt maps the stored color to a position in its ten-entry list, and that
            // position is used as the combo index.
            axisOptionForm.AxisOptionTitleColorComboBox.SelectedIndex = RGBtoInt(axisSetOption.titleAttr.fontColor);
            axisOptionForm.ArrowStyleHeadRadioButton.Checked = false;
            axisOptionForm.ArrowStyleHeadsRadioButton.Checked = false;
            axisOptionForm.ArrowStyleNoheadsRadioButton.Checked = false;
            // An arrow style outside these three leaves all three radios unchecked; AxisOptionGet
            // then keeps the axis's current style.
            switch (axisSetOption.arrowStyle)
            {
                case AxisArrowStyle.Head:
                    axisOptionForm.ArrowStyleHeadRadioButton.Checked = true;
                    break;
                case AxisArrowStyle.Heads:
                    axisOptionForm.ArrowStyleHeadsRadioButton.Checked = true;
                    break;
                case AxisArrowStyle.NoHeads:
                    axisOptionForm.ArrowStyleNoheadsRadioButton.Checked = true;
                    break;
            }
            axisOptionForm.AxisOptionMaxTextBox.Text = axisSetOption.max.ToString();
            axisOptionForm.AxisOptionMinTextBox.Text = axisSetOption.min.ToString();
            axisOptionForm.AxisOptionLineThicknessTextBox.Text = axisSetOption.tickness.ToString();
            axisOptionForm.AxisOptionLineColorComboBox.SelectedIndex = RGBtoInt(axisSetOption.axisColor);
            axisOptionForm.AxisOptionAdditional1ticsTextBox.Text = axisSetOption.additionalLine1.tics.ToString();
            axisOptionForm.AxisOptionAdditional1LengthTextBox.Text = axisSetOption.additionalLine1.ticLength.ToString();
            axisOptionForm.AxisOptionAdditional1ThicknessTextBox.Text = axisSetOption.additionalLine1.ticThickness.ToString();
            axisOptionForm.AxisOptionAdditional1TicColorComboBox.SelectedIndex = RGBtoInt(axisSetOption.additionalLine1.ticColor);
            axisOptionForm.AxisOptionAdditional1TicFontSizeTextBox.Text = axisSetOption.additionalLine1.ticFontAttr.fontSize.ToString();
            axisOptionForm.AxisOptionAdditional1TicFontColorComboBox.SelectedIndex = RGBtoInt(axisSetOption.additionalLine1.ticFontAttr.fontColor);
            axisOptionForm.AxisOptionAdditional2mTicsTextBox.Text = axisSetOption.additionalLine2.mTics.ToString();
            axisOptionForm.AxisOptionAdditional2mTicLengthTextBox.Text = axisSetOption.additionalLine2.mTicLength.ToString();
            axisOptionForm.AxisOptionAdditional2mTicThicknessTextBox.Text = axisSetOption.additionalLine2.mTicThickness.ToString();
            axisOptionForm.AxisOptionAdditional2ColorComboBox.SelectedIndex = RGBtoInt(axisSetOption.additionalLine2.mTicColor);

        }
        /// <summary>
        /// Finds a color's position in a fixed list of ten ColorIndex colors by comparing ToString
        /// results, so two RGB objects with equal text match. A color not in the list falls back to
        /// position 3. The readers convert back with combo index + 1 cast to ColorIndex.
        /// </summary>
        private int RGBtoInt(RGB colorRGB)
        {
            RGB[] colLst = new RGB[10] {	new RGB(ColorIndex.Transparence),
                                        new RGB(ColorIndex.White),
                                        new RGB(ColorIndex.Black),
                                        new RGB(ColorIndex.Red),
                                        new RGB(ColorIndex.Green),
                                        new RGB(ColorIndex.Blue),
                                        new RGB(ColorIndex.Yellow),
                                        new RGB(ColorIndex.Brown),
                                        new RGB(ColorIndex.Cyan),
                                        new RGB(ColorIndex.Magenta)};
            int index = 0;
            foreach (RGB cl in colLst)
            {
                if (colorRGB.ToString() == cl.ToString())
                {
                    return index;
                }
                index++;
            }
            // not hit color
            return 3;
        }
        /// <summary>
        /// Copies every dialog field into the axis pack. Double.Parse and Int32.Parse throw on text
        /// that does not parse, and nothing in this method catches that.
        /// </summary>
        private void AxisOptionGet(GraphWeaver_AxisPack axisSetOption, axisOption axisOptionForm)
        {
            axisSetOption.bEnable = axisOptionForm.EnableRadioButton.Checked;
            axisSetOption.title = axisOptionForm.AxisOptionTitleTextBox.Text;
            axisSetOption.titleAttr.fontSize = Double.Parse(axisOptionForm.AxisOptionTitleFontSize.Text);
            // Combo index + 1 becomes the ColorIndex value, the same conversion used for every
            // color below.
            axisSetOption.titleAttr.fontColor = new RGB((ColorIndex)(axisOptionForm.AxisOptionTitleColorComboBox.SelectedIndex + 1));
            if (axisOptionForm.ArrowStyleHeadRadioButton.Checked == true)
            {
                axisSetOption.arrowStyle = AxisArrowStyle.Head;
            }
            else if (axisOptionForm.ArrowStyleHeadsRadioButton.Checked == true)
            {
                axisSetOption.arrowStyle = AxisArrowStyle.Heads;
            }
            else if (axisOptionForm.ArrowStyleNoheadsRadioButton.Checked == true)
            {
                axisSetOption.arrowStyle = AxisArrowStyle.NoHeads;
            }
            // Max and min are read even from disabled boxes, which still hold the values written
            // by AxisOptionSet.
            axisSetOption.max = Double.Parse(axisOptionForm.AxisOptionMaxTextBox.Text);
            axisSetOption.min = Double.Parse(axisOptionForm.AxisOptionMinTextBox.Text);
            axisSetOption.tickness = Double.Parse(axisOptionForm.AxisOptionLineThicknessTextBox.Text);
            axisSetOption.axisColor = new RGB((ColorIndex)(axisOptionForm.AxisOptionLineColorComboBox.SelectedIndex + 1));
            axisSetOption.additionalLine1.tics = Double.Parse(axisOptionForm.AxisOptionAdditional1ticsTextBox.Text);
            axisSetOption.additionalLine1.ticLength = Double.Parse(axisOptionForm.AxisOptionAdditional1LengthTextBox.Text);
            axisSetOption.additionalLine1.ticThickness = Double.Parse(axisOptionForm.AxisOptionAdditional1ThicknessTextBox.Text);
            axisSetOption.additionalLine1.ticColor = new RGB((ColorIndex)(axisOptionForm.AxisOptionAdditional1TicColorComboBox.SelectedIndex+1));
            axisSetOption.additionalLine1.ticFontAttr.fontSize = Double.Parse(axisOptionForm.AxisOptionAdditional1TicFontSizeTextBox.Text);
            axisSetOption.additionalLine1.ticFontAttr.fontColor = new RGB((ColorIndex)(axisOptionForm.AxisOptionAdditional1TicFontColorComboBox.SelectedIndex + 1));
            axisSetOption.additionalLine2.mTics = Int32.Parse(axisOptionForm.AxisOptionAdditional2mTicsTextBox.Text);
            axisSetOption.additionalLine2.mTicLength = Double.Parse(axisOptionForm.AxisOptionAdditional2mTicLengthTextBox.Text);
            axisSetOption.additionalLine2.mTicThickness = Double.Parse(axisOptionForm.AxisOptionAdditional2mTicThicknessTextBox.Text);
            axisSetOption.additionalLine2.mTicColor = new RGB((ColorIndex)(axisOptionForm.AxisOptionAdditional2ColorComboBox.SelectedIndex+1));
        }

        /// <summary>
        /// Built-in defaults: a full X axis, a Y axis copied from it, and distinct colors and
        /// marker styles for the five series. It finishes by pushing everything into the controls.
        /// </summary>
        private void initialValSet()
        {
            dataCl.AxisX.bEnable = true;
            dataCl.AxisX.axisSpec = AxisSpec.AxisX;
            dataCl.AxisX.arrowStyle = AxisArrowStyle.Head;
            dataCl.AxisX.min = 0;
            dataCl.AxisX.max = 100;
            dataCl.AxisX.tickness = 0.7;
            dataCl.AxisX.axisColor = new RGB(ColorIndex.Green);
            dataCl.AxisX.title = "X";
            dataCl.AxisX.titleAttr.fontSize = 8;
            dataCl.AxisX.titleAttr.fontColor = new RGB(ColorIndex.Green);
            dataCl.AxisX.additionalLine1.tics = 10;
            dataCl.AxisX.additionalLine1.ticLength = 5;
            dataCl.AxisX.additionalLine1.ticThickness = 0.4;
            dataCl.AxisX.additionalLine1.ticColor = new RGB(ColorIndex.Green);
            dataCl.AxisX.additionalLine1.ticFontAttr.fontSize = 3;
            dataCl.AxisX.additionalLine1.ticFontAttr.fontColor = new RGB(ColorIndex.Green);
            dataCl.AxisX.additionalLine2.mTics = 5;
            dataCl.AxisX.additionalLine2.mTicLength = 2;
            dataCl.AxisX.additionalLine2.mTicThickness = 0.2;
            dataCl.AxisX.additionalLine2.mTicColor = new RGB(ColorIndex.Green);
            //Y
            axisCopy(dataCl.AxisY, dataCl.AxisX);
            dataCl.AxisY.axisSpec = AxisSpec.AxisY;
            dataCl.AxisY.title = "Y";
            for (int i=0; i< dataCl.DataSet.dataName.Length; i++)
            {
                // Series colors are ColorIndex values i + 3, except the last series: slots 0 to 4
                // get 3, 4, 5, 6 and 8.
                int clIndex = i + 3;
                // Every slot from 0 to 4 is overwritten by the switch, so this starting value only
                // matters for a longer array.
                int stIndex = i;
                if (i == 4) clIndex = 8;
                RGB cl1 = new RGB((ColorIndex)clIndex);
                dataCl.DataSet.dataName[i] = "";
                dataCl.DataSet.barPack[i].style = BarStyle.Normal;
                dataCl.DataSet.barPack[i].type = (BarType)dataCl.barType;
                dataCl.DataSet.barPack[i].barColor = cl1;
                dataCl.DataSet.barPack[i].width = 8;

                switch (i)
                {
                    case 0:
                        stIndex = (int)PointStyle.Circle;
                        break;
                    case 1:
                        stIndex = (int)PointStyle.Star;
                        break;
                    case 2:
                        stIndex = (int)PointStyle.Cross;
                        break;
                    case 3:
                        stIndex = (int)PointStyle.Triangle;
                        break;
                    case 4:
                        stIndex = (int)PointStyle.Square;
                        break;
                    default:
                        break;
                }
                // The point color and the connecting-line color start out the same for each
                // series.
                dataCl.DataSet.pointPack[i].style = (PointStyle)stIndex;
                dataCl.DataSet.pointPack[i].pointColor = new RGB((ColorIndex)clIndex);
                dataCl.DataSet.pointPack[i].size = 3;
                dataCl.DataSet.pointPack[i].bConnect = true;
                dataCl.DataSet.pointPack[i].lineColor = new RGB((ColorIndex)clIndex);
                dataCl.DataSet.pointPack[i].lineTickness = 0.5;
            }
            initialFormSet();
        }

        /// <summary>
        /// Copies dataCl into every control. Several assignments raise change handlers, for example
        /// the graph type enables or disables controls and the unit updates unitLabel. Every series
        /// array is indexed 0 to 4 and each combo index must fit the combo's list, or the
        /// assignment throws.
        /// </summary>
        private void initialFormSet()
        {
            // The title is set first so it shows the current settings file name.
            formTitleNameSet();

            // A stored 1 selects the first data-type entry.
            this.DataTypeComboBox.SelectedIndex = this.dataCl.dataType - 1;
            this.DynamicCheckBox.Checked = dataCl.Dynamic_Graph;
            this.DynamicIntervalTextBox.Text = dataCl.DynamicGraph_interval.ToString();
            // Kept in step with the check box, since setting Checked to the value it already has
            // raises no change event.
            this.DynamicIntervalTextBox.Enabled = this.DynamicCheckBox.Checked;

            fileTextBox.Text = dataCl.DataSet.dataName[0];
            fileTextBox2.Text = dataCl.DataSet.dataName[1];
            fileTextBox3.Text = dataCl.DataSet.dataName[2];
            fileTextBox4.Text = dataCl.DataSet.dataName[3];
            fileTextBox5.Text = dataCl.DataSet.dataName[4];

            this.graphComboBox.SelectedIndex = dataCl.graphType;
            this.quadrantComboBox.SelectedIndex = dataCl.graphQuad;
            // ClassDataSet writes the same width into every slot, so slot 0 stands for all of
            // them.
            this.BarWidthTextBox.Text = dataCl.DataSet.barPack[0].width.ToString();
            this.TitleTextBox.Text = dataCl.graphTitle;
            this.TitleFontSizeTextBox.Text = dataCl.graphTitleSize.ToString();
            // Reverses the + 1 applied in ClassDataSet; a stored 1 selects the first color.
            this.TitleFontColorComboBox.SelectedIndex = dataCl.graphTitleColor-1;
            // Set after the graph type, so the bar handler runs with the stored direction and the
            // limit boxes match it.
            this.barTypeComboBox.SelectedIndex = dataCl.barType;
            // Raises unitComboBox_SelectedIndexChanged, which refreshes unitLabel.
            this.unitComboBox.SelectedIndex = dataCl.pageUnit;
            this.PageWidthTextBox.Text = dataCl.pageWidth.ToString();
            this.PageHeightTextBox.Text = dataCl.pageHeight.ToString();
            this.GraphWidthTextBox.Text = dataCl.graphWidth.ToString();
            this.GraphHeightTextBox.Text = dataCl.graphHeight.ToString();
            this.GraphWidthOffsetTextBox.Text = dataCl.graphWidthOffset.ToString();
            this.GraphHeightOffsetTextBox.Text = dataCl.graphHeightOffset.ToString();
            this.graphComboBox.SelectedIndex = dataCl.graphType;
            this.quadrantComboBox.SelectedIndex = dataCl.graphQuad;
            this.TitleTextBox.Text = dataCl.graphTitle;
            this.barTypeComboBox.SelectedIndex = dataCl.barType;
            this.XTitleTextBox.Text = dataCl.AxisX.title;
            this.XMaxValTextBox.Text = dataCl.AxisX.max.ToString();
            this.XMinValTextBox.Text = dataCl.AxisX.min.ToString();
            this.XTicsTextBox.Text = dataCl.AxisX.additionalLine1.tics.ToString();
            this.XmTicsTextBox.Text = dataCl.AxisX.additionalLine2.mTics.ToString();
            this.YTitleTextBox.Text = dataCl.AxisY.title;
            this.YMaxValTextBox.Text = dataCl.AxisY.max.ToString();
            this.YMinValTextBox.Text = dataCl.AxisY.min.ToString();
            this.YTicsTextBox.Text = dataCl.AxisY.additionalLine1.tics.ToString();
            this.YmTicsTextBox.Text = dataCl.AxisY.additionalLine2.mTics.ToString();
        }
        /// <summary>
        /// Shows only the file-name part: selectedFileName "C:\data\plot.xml" with Fname "Graph"
        /// gives "plot.xml - Graph".
        /// </summary>
        private void formTitleNameSet()
        {
            this.Text = IO.Path.GetFileName(dataCl.selectedFileName) + " - " + dataCl.Fname;
        }

        /// <summary>
        /// Copies every axis field except title, member by member; callers that need the title copy
        /// it themselves.
        /// </summary>
        private void axisCopy(GraphWeaver_AxisPack axis_to, GraphWeaver_AxisPack axis_from)
        {
            axis_to.bEnable = axis_from.bEnable;
            axis_to.axisSpec = axis_from.axisSpec;
            axis_to.arrowStyle = axis_from.arrowStyle;
            axis_to.min = axis_from.min;
            axis_to.max = axis_from.max;
            axis_to.tickness = axis_from.tickness;
            axis_to.axisColor = axis_from.axisColor;
            axis_to.titleAttr.fontSize = axis_from.titleAttr.fontSize;
            axis_to.titleAttr.fontColor = axis_from.titleAttr.fontColor;
            axis_to.additionalLine1.tics = axis_from.additionalLine1.tics;
            axis_to.additionalLine1.ticLength = axis_from.additionalLine1.ticLength;
            axis_to.additionalLine1.ticThickness = axis_from.additionalLine1.ticThickness;
            axis_to.additionalLine1.ticColor = axis_from.additionalLine1.ticColor;
            axis_to.additionalLine1.ticFontAttr.fontSize = axis_from.additionalLine1.ticFontAttr.fontSize;
            axis_to.additionalLine1.ticFontAttr.fontColor = axis_from.additionalLine1.ticFontAttr.fontColor;
            axis_to.additionalLine2.mTics = axis_from.additionalLine2.mTics;
            axis_to.additionalLine2.mTicLength = axis_from.additionalLine2.mTicLength;
            axis_to.additionalLine2.mTicThickness = axis_from.additionalLine2.mTicThickness;
            axis_to.additionalLine2.mTicColor = axis_from.additionalLine2.mTicColor;
        }
        private void 開くOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current settings file name.
            openFileDialog1.FileName = dataCl.selectedFileName;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A file that cannot be read leaves the settings under their previous name, so a
                // later overwrite-save does not write them over the chosen file.
                string fileName = dataCl.selectedFileName;
                dataCl.selectedFileName = openFileDialog1.FileName;
                if (GetDataClass() == false)
                {
                    dataCl.selectedFileName = fileName;
                }
                // GetDataClass has already refreshed the controls; this runs again after the name
                // may have been restored.
                initialFormSet();
            }
        }

        /// <summary>
        /// Stores the controls into dataCl and writes it to the current settings file; invalid
        /// input stops the save before anything is written.
        /// </summary>
        private void 上書き保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bOK = ClassDataSet();
            if (bOK == false)
            {
                return;
            }
            // Until the settings have a file name, the title placeholder is used, in the current
            // directory.
            if (dataCl.selectedFileName == GW_VisioAddin.Properties.Resources.NoTitle)
            {
                dataCl.selectedFileName = IO.Path.Combine(IO.Directory.GetCurrentDirectory(), dataCl.selectedFileName);
            }
            // FileMode.Create replaces any existing file at that path.
            PutDataClass();
        }

        /// <summary>
        /// Stores the controls, asks for a path and writes there. The new name is kept and shown in
        /// the title even if the write then fails.
        /// </summary>
        private void 名前を付けて保存AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bOK = ClassDataSet();
            if (bOK == false)
            {
                return;
            }
            saveFileDialog1.FileName = dataCl.selectedFileName;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dataCl.selectedFileName = saveFileDialog1.FileName;
                formTitleNameSet();
                PutDataClass();
            }
        }


        /// <summary>
        /// Loads dataCl from selectedFileName by replacing the whole object, and returns false if
        /// reading fails. Then an error is shown and dataCl keeps its previous contents, but the
        /// paths are still expanded and the form is refreshed from it.
        /// </summary>
        private bool GetDataClass()
        {
            // Stays true unless reading or parsing throws.
            bool bOk = true;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DataClass));
                using (IO.FileStream fs = new IO.FileStream(dataCl.selectedFileName, IO.FileMode.Open))
                {
                    // Deserialising replaces dataCl with a new instance; it keeps the name just
                    // chosen in the dialog, not the one stored in the file.
                    DataClass tcl = (DataClass)serializer.Deserialize(fs);
                    tcl.selectedFileName = dataCl.selectedFileName;
                    dataCl = tcl;
                }
            }
            catch (Exception ex)
            {
                String msg = "Source:\n" + ex.Source + "\nMessage:" + ex.Message +
                    "\nType:" + ex.GetType().ToString() +
                    "\nStackTrace:" + ex.StackTrace;
                MessageBox.Show(msg, "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                bOk = false;
            }
            // Runs on both success and failure, so the form always ends up showing dataCl.
            settargetpath(dataCl.DataSet);
            initialFormSet();
            return bOk;
        }

        /// <summary>
        /// Serializes the whole of dataCl to selectedFileName, including the expanded series paths
        /// and the file's own name. Failures show the exception details and leave selectedFileName
        /// unchanged.
        /// </summary>
        private void PutDataClass()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DataClass));
                IO.FileStream fs = new IO.FileStream(dataCl.selectedFileName,
                    IO.FileMode.Create);
                serializer.Serialize(fs, dataCl);
                fs.Close();
            }
            catch (Exception ex)
            {
                String msg = "Source:" + ex.Source + "\nMessage:" + ex.Message +
                    "\nType:" + ex.GetType().ToString() +
                    "\nStackTrace:" + ex.StackTrace;
                MessageBox.Show(msg, "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Copies initDataCl into the existing dataCl, including selectedFileName and Fname, so the
        /// title and all values return to their state after construction or the last default
        /// change.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            dataClassCopy(dataCl, initDataCl);
            initialFormSet();
        }


        /// <summary>
        /// Member-by-member copy into an existing object, so data_to keeps its identity and other
        /// fields that refer to it stay valid. Axis titles are copied separately because axisCopy
        /// skips them. The source's series names also get their install-path token expanded.
        /// </summary>
        private void dataClassCopy(DataClass data_to, DataClass data_from)
        {
            data_to.selectedFileName = data_from.selectedFileName;
            data_to.Fname = data_from.Fname;
            data_to.dataType = data_from.dataType;

            // Dynamic Graph
            data_to.Dynamic_Graph = data_from.Dynamic_Graph;
            data_to.DynamicGraph_interval = data_from.DynamicGraph_interval;

            data_to.docName = data_from.docName;
            data_to.pageType = data_from.pageType;
            data_to.pageName = data_from.pageName;
            data_to.pageUnit = data_from.pageUnit;
            data_to.pageWidth = data_from.pageWidth;
            data_to.pageHeight = data_from.pageHeight;
            data_to.graphTitle = data_from.graphTitle;
            data_to.graphTitleColor = data_from.graphTitleColor;
            data_to.graphTitleSize = data_from.graphTitleSize;
            data_to.graphWidth = data_from.graphWidth;
            data_to.graphHeight = data_from.graphHeight;
            data_to.graphWidthOffset = data_from.graphWidthOffset;
            data_to.graphHeightOffset = data_from.graphHeightOffset;
            data_to.graphType = data_from.graphType;
            data_to.graphQuad = data_from.graphQuad;
            data_to.barType = data_from.barType;
            axisCopy(data_to.AxisX, data_from.AxisX);
            data_to.AxisX.title = data_from.AxisX.title;
            axisCopy(data_to.AxisY, data_from.AxisY);
            data_to.AxisY.title = data_from.AxisY.title;
            dataFileClassCopy(data_to.DataSet, data_from.DataSet);
        }
        /// <summary>
        /// Copies all slots by index, running to the source's length, so the target arrays must be
        /// at least that long.
        /// </summary>
        private void dataFileClassCopy(InputDataFile data_to, InputDataFile data_from)
        {
            for (int i = 0; i < data_from.dataName.Length; i++)
            {
                dataFileClassDataCopy(data_to, i, data_from, i);
            }
        }
        /// <summary>
        /// Copies series j of data_from into slot i of data_to. It expands the install-path token
        /// in the source name first, so both the source and the target end up with the expanded
        /// path.
        /// </summary>
        private void dataFileClassDataCopy(InputDataFile data_to, int i, InputDataFile data_from, int j)
        {
            data_from.dataName[j] = data_from.dataName[j].Replace(this.TARGETPATH, this.curDir);
            data_to.dataName[i] = data_from.dataName[j];
            data_to.barPack[i].style = data_from.barPack[j].style;
            data_to.barPack[i].type = data_from.barPack[j].type;
            data_to.barPack[i].barColor = data_from.barPack[j].barColor;
            data_to.barPack[i].width = data_from.barPack[j].width;

            data_to.pointPack[i].style = data_from.pointPack[j].style;
            data_to.pointPack[i].pointColor = data_from.pointPack[j].pointColor;
            data_to.pointPack[i].size = data_from.pointPack[j].size;
            data_to.pointPack[i].bConnect = data_from.pointPack[j].bConnect;
            data_to.pointPack[i].lineColor = data_from.pointPack[j].lineColor;
            data_to.pointPack[i].lineTickness = data_from.pointPack[j].lineTickness;
        }
        /// <summary>
        /// Expands the token in place, for example "[TARGETPATH]sample.csv" with curDir "C:\App\"
        /// becomes "C:\App\sample.csv".
        /// </summary>
        private void settargetpath(SetGraphForm.InputDataFile dt)
        {
            for (int i = 0; i < dt.dataName.Length; i++)
            {
                dt.dataName[i] = dt.dataName[i].Replace(this.TARGETPATH, this.curDir);
            }
        }

        // input file name は存在しているか？OKボタン/OKメニューのEnable設定に使用する。
        private bool dataInputCheck()
        {
            // True when at least one slot has a name; it checks only for empty text, not whether
            // the file exists.
            bool rtn = false;
            foreach (string tF in dataCl.DataSet.dataName)
            {
                if (tF != "")
                {
                    rtn = true;
                    break;
                }
            }
            return rtn;
        }

        private void fileSelButton2_Click(object sender, EventArgs e)
        {
            openInputDataFile(2);
        }
        /// <summary>
        /// Picks a CSV file for the one-based slot i, writes the path to both the slot's text box
        /// and dataName[i - 1], and may enable OK. Cancelling the dialog changes nothing. A value
        /// of i outside 1 to 5 leaves the dialog blank and makes the dataName index go out of range
        /// once a file is chosen.
        /// </summary>
        private void openInputDataFile(int i)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            switch (i)
            {
                case 1:
                    dlg.FileName = this.fileTextBox.Text;
                    break;
                case 2:
                    dlg.FileName = this.fileTextBox2.Text;
                    break;
                case 3:
                    dlg.FileName = this.fileTextBox3.Text;
                    break;
                case 4:
                    dlg.FileName = this.fileTextBox4.Text;
                    break;
                case 5:
                    dlg.FileName = this.fileTextBox5.Text;
                    break;
            }
            dlg.Filter = "CSVファイル(*.csv)|*.csv";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                switch (i)
                {
                    case 1:
                        this.fileTextBox.Text = dlg.FileName;
                        break;
                    case 2:
                        this.fileTextBox2.Text = dlg.FileName;
                        break;
                    case 3:
                        this.fileTextBox3.Text = dlg.FileName;
                        break;
                    case 4:
                        this.fileTextBox4.Text = dlg.FileName;
                        break;
                    case 5:
                        this.fileTextBox5.Text = dlg.FileName;
                        break;
                }
                dataCl.DataSet.dataName[i - 1] = dlg.FileName;
                // This method only ever enables OK, and only when a document path is also set.
                if (dataInputCheck() == true && dataCl.docName != "")
                {
                    okButton.Enabled = true;
                }
            }
        }

        private void fileSelButton3_Click(object sender, EventArgs e)
        {
            openInputDataFile(3);
        }

        private void fileSelButton4_Click(object sender, EventArgs e)
        {
            openInputDataFile(4);
        }

        private void fileSelButton5_Click(object sender, EventArgs e)
        {
            openInputDataFile(5);
        }

        /// <summary>
        /// The clear buttons empty both the text box and the name; the slot's bar and point
        /// settings are kept for the next file placed there.
        /// </summary>
        private void fileClearButton_Click(object sender, EventArgs e)
        {
            this.fileTextBox.Text = "";
            dataCl.DataSet.dataName[0] = "";
        }

        private void fileClearButton2_Click(object sender, EventArgs e)
        {
            this.fileTextBox2.Text = "";
            dataCl.DataSet.dataName[1] = "";
        }

        private void fileClearButton3_Click(object sender, EventArgs e)
        {
            this.fileTextBox3.Text = "";
            dataCl.DataSet.dataName[2] = "";
        }

        private void fileClearButton4_Click(object sender, EventArgs e)
        {
            this.fileTextBox4.Text = "";
            dataCl.DataSet.dataName[3] = "";
        }

        private void fileClearButton5_Click(object sender, EventArgs e)
        {
            this.fileTextBox5.Text = "";
            dataCl.DataSet.dataName[4] = "";
        }

        /// <summary>
        /// Makes a chosen settings file the default: it is read into a temporary object, copied
        /// into initDataCl, and its path is written to DFile so later constructions load it. dataCl
        /// and the controls are not changed; Clear applies the new default. A file that cannot be
        /// read leaves initDataCl and DFile as they were.
        /// </summary>
        private void setSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DataClass tcl = new DataClass();

            openFileDialog1.FileName = DefFile;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DataClass));
                    using (IO.FileStream fs = new IO.FileStream(openFileDialog1.FileName, IO.FileMode.Open))
                    {
                        tcl = (DataClass)serializer.Deserialize(fs);
                    }
                    // Keeps the default file's own path out of the title and out of
                    // overwrite-saves.
                    tcl.selectedFileName = GW_VisioAddin.Properties.Resources.NoTitle;  // Title No title.
                }
                catch (Exception ex)
                {
                    string msg = GW_VisioAddin.Properties.Resources.ErrMsg_PrmFile + "\n" + ex.Message;
                    MessageBox.Show(msg, "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    return;
                }
                dataClassCopy(initDataCl, tcl);

                this.DefFile = openFileDialog1.FileName;
                try
                {
                    // Writes the path followed by an empty line; the constructor reads only the
                    // first line. The path is written in expanded form, without the TARGETPATH
                    // token.
                    IO.StreamWriter fw = new IO.StreamWriter(this.DFile);
                    fw.WriteLine(this.DefFile);
                    fw.WriteLine();
                    fw.Close();

                }
                catch (Exception ex)
                {
                    String msg = "Sorry Default File Write Failed!\nSource:" + ex.Source + "\nMessage:" + ex.Message +
                        "\nType:" + ex.GetType().ToString() +
                        "\nStackTrace:" + ex.StackTrace;
                    MessageBox.Show(msg, "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Deletes the pointer file so the next construction skips the default load, then returns
        /// initDataCl to the built-in defaults. File.Delete does not throw when the file is already
        /// gone.
        /// </summary>
        private void omitOToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                IO.File.Delete(this.DFile);
            }
            catch (Exception ex)
            {
                String msg = "Sorry Default File Omit Failed!\nSource:" + ex.Source + "\nMessage:" + ex.Message +
                    "\nType:" + ex.GetType().ToString() +
                    "\nStackTrace:" + ex.StackTrace;
                MessageBox.Show(msg, "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                return;
            }
            dataClassCopy(initDataCl, svinitDataCl);
        }

        /// <summary>
        /// The five option buttons differ only in the series number they pass.
        /// </summary>
        private void fileOptionButton_Click(object sender, EventArgs e)
        {
            serNo = 1;
            BarLineOption();
        }

        private void fileOptionButton2_Click(object sender, EventArgs e)
        {
            serNo = 2;
            BarLineOption();
        }

        private void fileOptionButton3_Click(object sender, EventArgs e)
        {
            serNo = 3;
            BarLineOption();
        }

        private void fileOptionButton4_Click(object sender, EventArgs e)
        {
            serNo = 4;
            BarLineOption();
        }

        private void fileOptionButton5_Click(object sender, EventArgs e)
        {
            serNo = 5;
            BarLineOption();
        }
        /// <summary>
        /// Opens the point dialog for the scatter plot or the bar-color dialog for the bar graph
        /// for series serNo. ClassDataSet runs first to store the controls; if it fails, its
        /// message is shown and the dialog still opens with whatever dataCl holds. Accepted changes
        /// are written into the series pack and the form is refreshed.
        /// </summary>
        private void BarLineOption()
        {
            serIndex = serNo - 1;
            // SelectedItem must not be null here, or ToString throws before any dialog opens.
            string unitStr = "(" + unitComboBox.SelectedItem.ToString() + ")";
            switch (graphComboBox.SelectedIndex)
            {
                case 0: //Dout Graph
                    pointOption pointOption_F = new pointOption(this);
                    pointOption_F.StartPosition = FormStartPosition.CenterScreen;
                    ClassDataSet();
                    // Reading the stored style subtracts 1 and writing it back adds 1, so style
                    // value 1 maps to the first list entry.
                    pointOption_F.PointStyleComboBox.SelectedIndex = (int)dataCl.DataSet.pointPack[serIndex].style - 1; // PointStyle List value not set at "None"
                    pointOption_F.PointColorComboBox.SelectedIndex = RGBtoInt(dataCl.DataSet.pointPack[serIndex].pointColor);
                    pointOption_F.PointSizeTextBox.Text = dataCl.DataSet.pointPack[serIndex].size.ToString();
                    pointOption_F.LineEnableRadioButton.Checked = false;
                    pointOption_F.LineDisableRadioButton.Checked = false;
                    if (dataCl.DataSet.pointPack[serIndex].bConnect == true)
                    {
                        pointOption_F.LineEnableRadioButton.Checked = true;
                    }
                    else
                    {
                        pointOption_F.LineDisableRadioButton.Checked = true;
                    }
                    pointOption_F.LineColorComboBox.SelectedIndex = RGBtoInt(dataCl.DataSet.pointPack[serIndex].lineColor);
                    pointOption_F.LineThicknessTextBox.Text = dataCl.DataSet.pointPack[serIndex].lineTickness.ToString();
                    pointOption_F.PointSizeUnitLabel.Text = unitStr;
                    pointOption_F.LineThicknessUnitLabel.Text = unitStr;
                    this.AddOwnedForm(pointOption_F);
                    DialogResult result = pointOption_F.ShowDialog(this);
                    if (pointOption_F.option_OK == true)
                    {
                        dataCl.DataSet.pointPack[serIndex].style = (PointStyle)(pointOption_F.PointStyleComboBox.SelectedIndex + 1);
                        dataCl.DataSet.pointPack[serIndex].pointColor = new RGB((ColorIndex)(pointOption_F.PointColorComboBox.SelectedIndex + 1));
                        // Double.Parse throws on text that does not parse; nothing here catches
                        // it.
                        dataCl.DataSet.pointPack[serIndex].size = Double.Parse(pointOption_F.PointSizeTextBox.Text);
                        dataCl.DataSet.pointPack[serIndex].bConnect = pointOption_F.LineEnableRadioButton.Checked;
                        dataCl.DataSet.pointPack[serIndex].lineColor = new RGB((ColorIndex)(pointOption_F.LineColorComboBox.SelectedIndex + 1));
                        dataCl.DataSet.pointPack[serIndex].lineTickness = Double.Parse(pointOption_F.LineThicknessTextBox.Text);
                        // Refreshes the main form after the change, although this dialog changes
                        // only pack fields that the main form does not display.
                        initialFormSet();
                    }
                    break;
                case 1:     // Bar Graph
                    barOption barOption_F = new barOption(this);
                    barOption_F.StartPosition = FormStartPosition.CenterScreen;
                    ClassDataSet();
                    // Only the bar color is edited per series; width, type and style are set for
                    // all series by ClassDataSet.
                    barOption_F.BarColorComboBox.SelectedIndex = RGBtoInt(dataCl.DataSet.barPack[serIndex].barColor);
                    this.AddOwnedForm(barOption_F);
                    DialogResult result1 = barOption_F.ShowDialog(this);
                    if (barOption_F.option_OK == true)
                    {
                        dataCl.DataSet.barPack[serIndex].barColor = new RGB((ColorIndex)(barOption_F.BarColorComboBox.SelectedIndex + 1));
                        initialFormSet();
                    }
                    break;
            }
        }

        private void YMinValTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The interval box is editable only while the dynamic graph option is on.
        /// </summary>
        private void DynamicCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DynamicIntervalTextBox.Enabled = DynamicCheckBox.Checked;
        }

        /// <summary>
        /// Opens a fixed web address through the shell's default handler.
        /// </summary>
        private void SakuraLabel_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/");
        }

        private void vsesionVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about box is shown modally without an owner.
            AboutBox1 AddInfo = new AboutBox1();
            AddInfo.ShowDialog();

        }

        /// <summary>
        /// Opens the help file through the shell; the constructor has already disabled this item if
        /// the file was missing at startup.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Not Useing Help function (Becouse Can't Change Help File.)
            System.Diagnostics.Process.Start(this.curDir + this.Helpchm);

        }

    }
}
