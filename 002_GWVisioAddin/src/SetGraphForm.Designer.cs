namespace GW_VisioAddin
{
    partial class SetGraphForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetGraphForm));
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.fileSelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.graphComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.PageHeightTextBox = new System.Windows.Forms.TextBox();
            this.PageWidthTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.unitComboBox = new System.Windows.Forms.ComboBox();
            this.docComboBox = new System.Windows.Forms.ComboBox();
            this.pageComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.docSelButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BarWidthTextBox = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.TitleFontColorComboBox = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.TitleFontSizeTextBox = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.unitLabel = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.quadrantComboBox = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.barTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.GraphHeightOffsetTextBox = new System.Windows.Forms.TextBox();
            this.GraphWidthOffsetTextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.YAxisOptionButton = new System.Windows.Forms.Button();
            this.YmTicsTextBox = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.YMinValTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.YTitleTextBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.YTicsTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.YMaxValTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.XAxisOptionButton = new System.Windows.Forms.Button();
            this.XmTicsTextBox = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.XMinValTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.XTitleTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.XTicsTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.XMaxValTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.GraphHeightTextBox = new System.Windows.Forms.TextBox();
            this.GraphWidthTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TitleTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.fileOptionButton5 = new System.Windows.Forms.Button();
            this.fileOptionButton4 = new System.Windows.Forms.Button();
            this.fileOptionButton3 = new System.Windows.Forms.Button();
            this.fileOptionButton2 = new System.Windows.Forms.Button();
            this.fileOptionButton = new System.Windows.Forms.Button();
            this.fileClearButton5 = new System.Windows.Forms.Button();
            this.fileClearButton4 = new System.Windows.Forms.Button();
            this.fileClearButton3 = new System.Windows.Forms.Button();
            this.fileClearButton2 = new System.Windows.Forms.Button();
            this.fileClearButton = new System.Windows.Forms.Button();
            this.fileSelButton5 = new System.Windows.Forms.Button();
            this.fileSelButton4 = new System.Windows.Forms.Button();
            this.fileSelButton3 = new System.Windows.Forms.Button();
            this.fileSelButton2 = new System.Windows.Forms.Button();
            this.fileTextBox5 = new System.Windows.Forms.TextBox();
            this.fileTextBox4 = new System.Windows.Forms.TextBox();
            this.fileTextBox3 = new System.Windows.Forms.TextBox();
            this.fileTextBox2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.DataTypeComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ExecCommComboBox = new System.Windows.Forms.ComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.上書き保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けて保存AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.initialValueIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.omitOToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.vsesionVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ClearButton = new System.Windows.Forms.Button();
            this.DynamicCheckBox = new System.Windows.Forms.CheckBox();
            this.DynamicGraphGroupBox = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.DynamicIntervalTextBox = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.SakuraLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.DynamicGraphGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileTextBox
            // 
            resources.ApplyResources(this.fileTextBox, "fileTextBox");
            this.fileTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fileTextBox.Cursor = System.Windows.Forms.Cursors.No;
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.ReadOnly = true;
            // 
            // fileSelButton
            // 
            resources.ApplyResources(this.fileSelButton, "fileSelButton");
            this.fileSelButton.Name = "fileSelButton";
            this.fileSelButton.UseVisualStyleBackColor = true;
            this.fileSelButton.Click += new System.EventHandler(this.fileSelButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // graphComboBox
            // 
            resources.ApplyResources(this.graphComboBox, "graphComboBox");
            this.graphComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.graphComboBox.FormattingEnabled = true;
            this.graphComboBox.Items.AddRange(new object[] {
            resources.GetString("graphComboBox.Items"),
            resources.GetString("graphComboBox.Items1")});
            this.graphComboBox.Name = "graphComboBox";
            this.graphComboBox.SelectedIndexChanged += new System.EventHandler(this.graphComboBox_SelectedIndexChanged);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.PageHeightTextBox);
            this.groupBox1.Controls.Add(this.PageWidthTextBox);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.unitComboBox);
            this.groupBox1.Controls.Add(this.docComboBox);
            this.groupBox1.Controls.Add(this.pageComboBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.docSelButton);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // PageHeightTextBox
            // 
            resources.ApplyResources(this.PageHeightTextBox, "PageHeightTextBox");
            this.PageHeightTextBox.Name = "PageHeightTextBox";
            this.PageHeightTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // PageWidthTextBox
            // 
            resources.ApplyResources(this.PageWidthTextBox, "PageWidthTextBox");
            this.PageWidthTextBox.Name = "PageWidthTextBox";
            this.PageWidthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // unitComboBox
            // 
            resources.ApplyResources(this.unitComboBox, "unitComboBox");
            this.unitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitComboBox.FormattingEnabled = true;
            this.unitComboBox.Items.AddRange(new object[] {
            resources.GetString("unitComboBox.Items")});
            this.unitComboBox.Name = "unitComboBox";
            this.unitComboBox.SelectedIndexChanged += new System.EventHandler(this.unitComboBox_SelectedIndexChanged);
            // 
            // docComboBox
            // 
            resources.ApplyResources(this.docComboBox, "docComboBox");
            this.docComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.docComboBox.FormattingEnabled = true;
            this.docComboBox.Name = "docComboBox";
            this.docComboBox.SelectedValueChanged += new System.EventHandler(this.docComboBox_SelectedValueChanged);
            // 
            // pageComboBox
            // 
            resources.ApplyResources(this.pageComboBox, "pageComboBox");
            this.pageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageComboBox.FormattingEnabled = true;
            this.pageComboBox.Name = "pageComboBox";
            this.pageComboBox.SelectedValueChanged += new System.EventHandler(this.pageComboBox_SelectedValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // docSelButton
            // 
            resources.ApplyResources(this.docSelButton, "docSelButton");
            this.docSelButton.Name = "docSelButton";
            this.docSelButton.UseVisualStyleBackColor = true;
            this.docSelButton.Click += new System.EventHandler(this.docSelButton_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.BarWidthTextBox);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.TitleFontColorComboBox);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.TitleFontSizeTextBox);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.unitLabel);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.quadrantComboBox);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.barTypeComboBox);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.GraphHeightOffsetTextBox);
            this.groupBox2.Controls.Add(this.GraphWidthOffsetTextBox);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.GraphHeightTextBox);
            this.groupBox2.Controls.Add(this.GraphWidthTextBox);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.TitleTextBox);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.graphComboBox);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // BarWidthTextBox
            // 
            resources.ApplyResources(this.BarWidthTextBox, "BarWidthTextBox");
            this.BarWidthTextBox.Name = "BarWidthTextBox";
            this.BarWidthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // TitleFontColorComboBox
            // 
            resources.ApplyResources(this.TitleFontColorComboBox, "TitleFontColorComboBox");
            this.TitleFontColorComboBox.FormattingEnabled = true;
            this.TitleFontColorComboBox.Items.AddRange(new object[] {
            resources.GetString("TitleFontColorComboBox.Items"),
            resources.GetString("TitleFontColorComboBox.Items1"),
            resources.GetString("TitleFontColorComboBox.Items2"),
            resources.GetString("TitleFontColorComboBox.Items3"),
            resources.GetString("TitleFontColorComboBox.Items4"),
            resources.GetString("TitleFontColorComboBox.Items5"),
            resources.GetString("TitleFontColorComboBox.Items6"),
            resources.GetString("TitleFontColorComboBox.Items7"),
            resources.GetString("TitleFontColorComboBox.Items8"),
            resources.GetString("TitleFontColorComboBox.Items9")});
            this.TitleFontColorComboBox.Name = "TitleFontColorComboBox";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // TitleFontSizeTextBox
            // 
            resources.ApplyResources(this.TitleFontSizeTextBox, "TitleFontSizeTextBox");
            this.TitleFontSizeTextBox.Name = "TitleFontSizeTextBox";
            this.TitleFontSizeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // unitLabel
            // 
            resources.ApplyResources(this.unitLabel, "unitLabel");
            this.unitLabel.Name = "unitLabel";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // quadrantComboBox
            // 
            resources.ApplyResources(this.quadrantComboBox, "quadrantComboBox");
            this.quadrantComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.quadrantComboBox.FormattingEnabled = true;
            this.quadrantComboBox.Items.AddRange(new object[] {
            resources.GetString("quadrantComboBox.Items"),
            resources.GetString("quadrantComboBox.Items1"),
            resources.GetString("quadrantComboBox.Items2"),
            resources.GetString("quadrantComboBox.Items3"),
            resources.GetString("quadrantComboBox.Items4"),
            resources.GetString("quadrantComboBox.Items5"),
            resources.GetString("quadrantComboBox.Items6"),
            resources.GetString("quadrantComboBox.Items7"),
            resources.GetString("quadrantComboBox.Items8")});
            this.quadrantComboBox.Name = "quadrantComboBox";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // barTypeComboBox
            // 
            resources.ApplyResources(this.barTypeComboBox, "barTypeComboBox");
            this.barTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barTypeComboBox.FormattingEnabled = true;
            this.barTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("barTypeComboBox.Items"),
            resources.GetString("barTypeComboBox.Items1")});
            this.barTypeComboBox.Name = "barTypeComboBox";
            this.barTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.barTypeComboBox_SelectedIndexChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // GraphHeightOffsetTextBox
            // 
            resources.ApplyResources(this.GraphHeightOffsetTextBox, "GraphHeightOffsetTextBox");
            this.GraphHeightOffsetTextBox.Name = "GraphHeightOffsetTextBox";
            this.GraphHeightOffsetTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // GraphWidthOffsetTextBox
            // 
            resources.ApplyResources(this.GraphWidthOffsetTextBox, "GraphWidthOffsetTextBox");
            this.GraphWidthOffsetTextBox.Name = "GraphWidthOffsetTextBox";
            this.GraphWidthOffsetTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.YAxisOptionButton);
            this.groupBox5.Controls.Add(this.YmTicsTextBox);
            this.groupBox5.Controls.Add(this.label32);
            this.groupBox5.Controls.Add(this.YMinValTextBox);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.YTitleTextBox);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.YTicsTextBox);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.YMaxValTextBox);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // YAxisOptionButton
            // 
            resources.ApplyResources(this.YAxisOptionButton, "YAxisOptionButton");
            this.YAxisOptionButton.Name = "YAxisOptionButton";
            this.YAxisOptionButton.UseVisualStyleBackColor = true;
            this.YAxisOptionButton.Click += new System.EventHandler(this.YAxisOptionButton_Click);
            // 
            // YmTicsTextBox
            // 
            resources.ApplyResources(this.YmTicsTextBox, "YmTicsTextBox");
            this.YmTicsTextBox.Name = "YmTicsTextBox";
            this.YmTicsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPressInt);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // YMinValTextBox
            // 
            resources.ApplyResources(this.YMinValTextBox, "YMinValTextBox");
            this.YMinValTextBox.Name = "YMinValTextBox";
            this.YMinValTextBox.TextChanged += new System.EventHandler(this.YMinValTextBox_TextChanged);
            this.YMinValTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // YTitleTextBox
            // 
            resources.ApplyResources(this.YTitleTextBox, "YTitleTextBox");
            this.YTitleTextBox.Name = "YTitleTextBox";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // YTicsTextBox
            // 
            resources.ApplyResources(this.YTicsTextBox, "YTicsTextBox");
            this.YTicsTextBox.Name = "YTicsTextBox";
            this.YTicsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // YMaxValTextBox
            // 
            resources.ApplyResources(this.YMaxValTextBox, "YMaxValTextBox");
            this.YMaxValTextBox.Name = "YMaxValTextBox";
            this.YMaxValTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.XAxisOptionButton);
            this.groupBox4.Controls.Add(this.XmTicsTextBox);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.XMinValTextBox);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.XTitleTextBox);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.XTicsTextBox);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.XMaxValTextBox);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // XAxisOptionButton
            // 
            resources.ApplyResources(this.XAxisOptionButton, "XAxisOptionButton");
            this.XAxisOptionButton.Name = "XAxisOptionButton";
            this.XAxisOptionButton.UseVisualStyleBackColor = true;
            this.XAxisOptionButton.Click += new System.EventHandler(this.XAxisOptionButton_Click);
            // 
            // XmTicsTextBox
            // 
            resources.ApplyResources(this.XmTicsTextBox, "XmTicsTextBox");
            this.XmTicsTextBox.Name = "XmTicsTextBox";
            this.XmTicsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPressInt);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // XMinValTextBox
            // 
            resources.ApplyResources(this.XMinValTextBox, "XMinValTextBox");
            this.XMinValTextBox.Name = "XMinValTextBox";
            this.XMinValTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // XTitleTextBox
            // 
            resources.ApplyResources(this.XTitleTextBox, "XTitleTextBox");
            this.XTitleTextBox.Name = "XTitleTextBox";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // XTicsTextBox
            // 
            resources.ApplyResources(this.XTicsTextBox, "XTicsTextBox");
            this.XTicsTextBox.Name = "XTicsTextBox";
            this.XTicsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // XMaxValTextBox
            // 
            resources.ApplyResources(this.XMaxValTextBox, "XMaxValTextBox");
            this.XMaxValTextBox.Name = "XMaxValTextBox";
            this.XMaxValTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // GraphHeightTextBox
            // 
            resources.ApplyResources(this.GraphHeightTextBox, "GraphHeightTextBox");
            this.GraphHeightTextBox.Name = "GraphHeightTextBox";
            this.GraphHeightTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // GraphWidthTextBox
            // 
            resources.ApplyResources(this.GraphWidthTextBox, "GraphWidthTextBox");
            this.GraphWidthTextBox.Name = "GraphWidthTextBox";
            this.GraphWidthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // TitleTextBox
            // 
            resources.ApplyResources(this.TitleTextBox, "TitleTextBox");
            this.TitleTextBox.Name = "TitleTextBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.fileOptionButton5);
            this.groupBox3.Controls.Add(this.fileOptionButton4);
            this.groupBox3.Controls.Add(this.fileOptionButton3);
            this.groupBox3.Controls.Add(this.fileOptionButton2);
            this.groupBox3.Controls.Add(this.fileOptionButton);
            this.groupBox3.Controls.Add(this.fileClearButton5);
            this.groupBox3.Controls.Add(this.fileClearButton4);
            this.groupBox3.Controls.Add(this.fileClearButton3);
            this.groupBox3.Controls.Add(this.fileClearButton2);
            this.groupBox3.Controls.Add(this.fileClearButton);
            this.groupBox3.Controls.Add(this.fileSelButton5);
            this.groupBox3.Controls.Add(this.fileSelButton4);
            this.groupBox3.Controls.Add(this.fileSelButton3);
            this.groupBox3.Controls.Add(this.fileSelButton2);
            this.groupBox3.Controls.Add(this.fileTextBox5);
            this.groupBox3.Controls.Add(this.fileTextBox4);
            this.groupBox3.Controls.Add(this.fileTextBox3);
            this.groupBox3.Controls.Add(this.fileTextBox2);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.fileTextBox);
            this.groupBox3.Controls.Add(this.DataTypeComboBox);
            this.groupBox3.Controls.Add(this.fileSelButton);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // fileOptionButton5
            // 
            resources.ApplyResources(this.fileOptionButton5, "fileOptionButton5");
            this.fileOptionButton5.Name = "fileOptionButton5";
            this.fileOptionButton5.UseVisualStyleBackColor = true;
            this.fileOptionButton5.Click += new System.EventHandler(this.fileOptionButton5_Click);
            // 
            // fileOptionButton4
            // 
            resources.ApplyResources(this.fileOptionButton4, "fileOptionButton4");
            this.fileOptionButton4.Name = "fileOptionButton4";
            this.fileOptionButton4.UseVisualStyleBackColor = true;
            this.fileOptionButton4.Click += new System.EventHandler(this.fileOptionButton4_Click);
            // 
            // fileOptionButton3
            // 
            resources.ApplyResources(this.fileOptionButton3, "fileOptionButton3");
            this.fileOptionButton3.Name = "fileOptionButton3";
            this.fileOptionButton3.UseVisualStyleBackColor = true;
            this.fileOptionButton3.Click += new System.EventHandler(this.fileOptionButton3_Click);
            // 
            // fileOptionButton2
            // 
            resources.ApplyResources(this.fileOptionButton2, "fileOptionButton2");
            this.fileOptionButton2.Name = "fileOptionButton2";
            this.fileOptionButton2.UseVisualStyleBackColor = true;
            this.fileOptionButton2.Click += new System.EventHandler(this.fileOptionButton2_Click);
            // 
            // fileOptionButton
            // 
            resources.ApplyResources(this.fileOptionButton, "fileOptionButton");
            this.fileOptionButton.Name = "fileOptionButton";
            this.fileOptionButton.UseVisualStyleBackColor = true;
            this.fileOptionButton.Click += new System.EventHandler(this.fileOptionButton_Click);
            // 
            // fileClearButton5
            // 
            resources.ApplyResources(this.fileClearButton5, "fileClearButton5");
            this.fileClearButton5.Name = "fileClearButton5";
            this.fileClearButton5.UseVisualStyleBackColor = true;
            this.fileClearButton5.Click += new System.EventHandler(this.fileClearButton5_Click);
            // 
            // fileClearButton4
            // 
            resources.ApplyResources(this.fileClearButton4, "fileClearButton4");
            this.fileClearButton4.Name = "fileClearButton4";
            this.fileClearButton4.UseVisualStyleBackColor = true;
            this.fileClearButton4.Click += new System.EventHandler(this.fileClearButton4_Click);
            // 
            // fileClearButton3
            // 
            resources.ApplyResources(this.fileClearButton3, "fileClearButton3");
            this.fileClearButton3.Name = "fileClearButton3";
            this.fileClearButton3.UseVisualStyleBackColor = true;
            this.fileClearButton3.Click += new System.EventHandler(this.fileClearButton3_Click);
            // 
            // fileClearButton2
            // 
            resources.ApplyResources(this.fileClearButton2, "fileClearButton2");
            this.fileClearButton2.Name = "fileClearButton2";
            this.fileClearButton2.UseVisualStyleBackColor = true;
            this.fileClearButton2.Click += new System.EventHandler(this.fileClearButton2_Click);
            // 
            // fileClearButton
            // 
            resources.ApplyResources(this.fileClearButton, "fileClearButton");
            this.fileClearButton.Name = "fileClearButton";
            this.fileClearButton.UseVisualStyleBackColor = true;
            this.fileClearButton.Click += new System.EventHandler(this.fileClearButton_Click);
            // 
            // fileSelButton5
            // 
            resources.ApplyResources(this.fileSelButton5, "fileSelButton5");
            this.fileSelButton5.Name = "fileSelButton5";
            this.fileSelButton5.UseVisualStyleBackColor = true;
            this.fileSelButton5.Click += new System.EventHandler(this.fileSelButton5_Click);
            // 
            // fileSelButton4
            // 
            resources.ApplyResources(this.fileSelButton4, "fileSelButton4");
            this.fileSelButton4.Name = "fileSelButton4";
            this.fileSelButton4.UseVisualStyleBackColor = true;
            this.fileSelButton4.Click += new System.EventHandler(this.fileSelButton4_Click);
            // 
            // fileSelButton3
            // 
            resources.ApplyResources(this.fileSelButton3, "fileSelButton3");
            this.fileSelButton3.Name = "fileSelButton3";
            this.fileSelButton3.UseVisualStyleBackColor = true;
            this.fileSelButton3.Click += new System.EventHandler(this.fileSelButton3_Click);
            // 
            // fileSelButton2
            // 
            resources.ApplyResources(this.fileSelButton2, "fileSelButton2");
            this.fileSelButton2.Name = "fileSelButton2";
            this.fileSelButton2.UseVisualStyleBackColor = true;
            this.fileSelButton2.Click += new System.EventHandler(this.fileSelButton2_Click);
            // 
            // fileTextBox5
            // 
            resources.ApplyResources(this.fileTextBox5, "fileTextBox5");
            this.fileTextBox5.BackColor = System.Drawing.SystemColors.Window;
            this.fileTextBox5.Cursor = System.Windows.Forms.Cursors.No;
            this.fileTextBox5.Name = "fileTextBox5";
            this.fileTextBox5.ReadOnly = true;
            // 
            // fileTextBox4
            // 
            resources.ApplyResources(this.fileTextBox4, "fileTextBox4");
            this.fileTextBox4.BackColor = System.Drawing.SystemColors.Window;
            this.fileTextBox4.Cursor = System.Windows.Forms.Cursors.No;
            this.fileTextBox4.Name = "fileTextBox4";
            this.fileTextBox4.ReadOnly = true;
            // 
            // fileTextBox3
            // 
            resources.ApplyResources(this.fileTextBox3, "fileTextBox3");
            this.fileTextBox3.BackColor = System.Drawing.SystemColors.Window;
            this.fileTextBox3.Cursor = System.Windows.Forms.Cursors.No;
            this.fileTextBox3.Name = "fileTextBox3";
            this.fileTextBox3.ReadOnly = true;
            // 
            // fileTextBox2
            // 
            resources.ApplyResources(this.fileTextBox2, "fileTextBox2");
            this.fileTextBox2.BackColor = System.Drawing.SystemColors.Window;
            this.fileTextBox2.Cursor = System.Windows.Forms.Cursors.No;
            this.fileTextBox2.Name = "fileTextBox2";
            this.fileTextBox2.ReadOnly = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // DataTypeComboBox
            // 
            resources.ApplyResources(this.DataTypeComboBox, "DataTypeComboBox");
            this.DataTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataTypeComboBox.FormattingEnabled = true;
            this.DataTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("DataTypeComboBox.Items")});
            this.DataTypeComboBox.Name = "DataTypeComboBox";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.ExecCommComboBox);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // ExecCommComboBox
            // 
            resources.ApplyResources(this.ExecCommComboBox, "ExecCommComboBox");
            this.ExecCommComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExecCommComboBox.FormattingEnabled = true;
            this.ExecCommComboBox.Items.AddRange(new object[] {
            resources.GetString("ExecCommComboBox.Items")});
            this.ExecCommComboBox.Name = "ExecCommComboBox";
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.optionOToolStripMenuItem,
            this.vsesionVToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            resources.ApplyResources(this.ファイルFToolStripMenuItem, "ファイルFToolStripMenuItem");
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くOToolStripMenuItem,
            this.toolStripSeparator,
            this.上書き保存SToolStripMenuItem,
            this.名前を付けて保存AToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            // 
            // 開くOToolStripMenuItem
            // 
            resources.ApplyResources(this.開くOToolStripMenuItem, "開くOToolStripMenuItem");
            this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
            this.開くOToolStripMenuItem.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            this.toolStripSeparator.Name = "toolStripSeparator";
            // 
            // 上書き保存SToolStripMenuItem
            // 
            resources.ApplyResources(this.上書き保存SToolStripMenuItem, "上書き保存SToolStripMenuItem");
            this.上書き保存SToolStripMenuItem.Name = "上書き保存SToolStripMenuItem";
            this.上書き保存SToolStripMenuItem.Click += new System.EventHandler(this.上書き保存SToolStripMenuItem_Click);
            // 
            // 名前を付けて保存AToolStripMenuItem
            // 
            resources.ApplyResources(this.名前を付けて保存AToolStripMenuItem, "名前を付けて保存AToolStripMenuItem");
            this.名前を付けて保存AToolStripMenuItem.Name = "名前を付けて保存AToolStripMenuItem";
            this.名前を付けて保存AToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存AToolStripMenuItem_Click);
            // 
            // optionOToolStripMenuItem
            // 
            resources.ApplyResources(this.optionOToolStripMenuItem, "optionOToolStripMenuItem");
            this.optionOToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.initialValueIToolStripMenuItem});
            this.optionOToolStripMenuItem.Name = "optionOToolStripMenuItem";
            // 
            // initialValueIToolStripMenuItem
            // 
            resources.ApplyResources(this.initialValueIToolStripMenuItem, "initialValueIToolStripMenuItem");
            this.initialValueIToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setSToolStripMenuItem1,
            this.omitOToolStripMenuItem1});
            this.initialValueIToolStripMenuItem.Name = "initialValueIToolStripMenuItem";
            // 
            // setSToolStripMenuItem1
            // 
            resources.ApplyResources(this.setSToolStripMenuItem1, "setSToolStripMenuItem1");
            this.setSToolStripMenuItem1.Name = "setSToolStripMenuItem1";
            this.setSToolStripMenuItem1.Click += new System.EventHandler(this.setSToolStripMenuItem1_Click);
            // 
            // omitOToolStripMenuItem1
            // 
            resources.ApplyResources(this.omitOToolStripMenuItem1, "omitOToolStripMenuItem1");
            this.omitOToolStripMenuItem1.Name = "omitOToolStripMenuItem1";
            this.omitOToolStripMenuItem1.Click += new System.EventHandler(this.omitOToolStripMenuItem1_Click);
            // 
            // vsesionVToolStripMenuItem
            // 
            resources.ApplyResources(this.vsesionVToolStripMenuItem, "vsesionVToolStripMenuItem");
            this.vsesionVToolStripMenuItem.Name = "vsesionVToolStripMenuItem";
            this.vsesionVToolStripMenuItem.Click += new System.EventHandler(this.vsesionVToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // ClearButton
            // 
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // DynamicCheckBox
            // 
            resources.ApplyResources(this.DynamicCheckBox, "DynamicCheckBox");
            this.DynamicCheckBox.Name = "DynamicCheckBox";
            this.DynamicCheckBox.UseVisualStyleBackColor = true;
            this.DynamicCheckBox.CheckedChanged += new System.EventHandler(this.DynamicCheckBox_CheckedChanged);
            // 
            // DynamicGraphGroupBox
            // 
            resources.ApplyResources(this.DynamicGraphGroupBox, "DynamicGraphGroupBox");
            this.DynamicGraphGroupBox.Controls.Add(this.label36);
            this.DynamicGraphGroupBox.Controls.Add(this.DynamicIntervalTextBox);
            this.DynamicGraphGroupBox.Controls.Add(this.label35);
            this.DynamicGraphGroupBox.Controls.Add(this.DynamicCheckBox);
            this.DynamicGraphGroupBox.Name = "DynamicGraphGroupBox";
            this.DynamicGraphGroupBox.TabStop = false;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // DynamicIntervalTextBox
            // 
            resources.ApplyResources(this.DynamicIntervalTextBox, "DynamicIntervalTextBox");
            this.DynamicIntervalTextBox.Name = "DynamicIntervalTextBox";
            this.DynamicIntervalTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPressInt);
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // SakuraLabel
            // 
            resources.ApplyResources(this.SakuraLabel, "SakuraLabel");
            this.SakuraLabel.Image = global::GW_VisioAddin.Properties.Resources.sakura_system100;
            this.SakuraLabel.Name = "SakuraLabel";
            this.SakuraLabel.Click += new System.EventHandler(this.SakuraLabel_Click);
            // 
            // SetGraphForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.SakuraLabel);
            this.Controls.Add(this.DynamicGraphGroupBox);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.menuStrip1);
            this.Name = "SetGraphForm";
            this.Load += new System.EventHandler(this.SetGraphForm_Load);
            this.Shown += new System.EventHandler(this.SetGraphForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.SetGraphForm_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.DynamicGraphGroupBox.ResumeLayout(false);
            this.DynamicGraphGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button fileSelButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button docSelButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox ExecCommComboBox;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button XAxisOptionButton;
        private System.Windows.Forms.Button YAxisOptionButton;
        internal System.Windows.Forms.TextBox XmTicsTextBox;
        internal System.Windows.Forms.TextBox XMaxValTextBox;
        internal System.Windows.Forms.TextBox XTicsTextBox;
        internal System.Windows.Forms.TextBox YTicsTextBox;
        internal System.Windows.Forms.TextBox YMaxValTextBox;
        internal System.Windows.Forms.TextBox YTitleTextBox;
        internal System.Windows.Forms.TextBox XTitleTextBox;
        internal System.Windows.Forms.TextBox YMinValTextBox;
        internal System.Windows.Forms.TextBox XMinValTextBox;
        internal System.Windows.Forms.TextBox YmTicsTextBox;
        internal System.Windows.Forms.TextBox fileTextBox;
        internal System.Windows.Forms.ComboBox graphComboBox;
        internal System.Windows.Forms.ComboBox DataTypeComboBox;
        internal System.Windows.Forms.ComboBox pageComboBox;
        internal System.Windows.Forms.TextBox GraphHeightTextBox;
        internal System.Windows.Forms.TextBox GraphWidthTextBox;
        internal System.Windows.Forms.TextBox TitleTextBox;
        internal System.Windows.Forms.ComboBox docComboBox;
        internal System.Windows.Forms.TextBox PageHeightTextBox;
        internal System.Windows.Forms.TextBox PageWidthTextBox;
        internal System.Windows.Forms.TextBox GraphHeightOffsetTextBox;
        internal System.Windows.Forms.TextBox GraphWidthOffsetTextBox;
        internal System.Windows.Forms.ComboBox barTypeComboBox;
        internal System.Windows.Forms.ComboBox quadrantComboBox;
        internal System.Windows.Forms.ComboBox unitComboBox;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 開くOToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem 上書き保存SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存AToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button ClearButton;
        internal System.Windows.Forms.TextBox fileTextBox3;
        internal System.Windows.Forms.TextBox fileTextBox2;
        private System.Windows.Forms.Button fileSelButton5;
        private System.Windows.Forms.Button fileSelButton4;
        private System.Windows.Forms.Button fileSelButton3;
        private System.Windows.Forms.Button fileSelButton2;
        internal System.Windows.Forms.TextBox fileTextBox5;
        internal System.Windows.Forms.TextBox fileTextBox4;
        private System.Windows.Forms.Button fileOptionButton5;
        private System.Windows.Forms.Button fileOptionButton4;
        private System.Windows.Forms.Button fileOptionButton3;
        private System.Windows.Forms.Button fileOptionButton2;
        private System.Windows.Forms.Button fileOptionButton;
        private System.Windows.Forms.Button fileClearButton5;
        private System.Windows.Forms.Button fileClearButton4;
        private System.Windows.Forms.Button fileClearButton3;
        private System.Windows.Forms.Button fileClearButton2;
        private System.Windows.Forms.Button fileClearButton;
        private System.Windows.Forms.ComboBox TitleFontColorComboBox;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox TitleFontSizeTextBox;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripMenuItem optionOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem initialValueIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem omitOToolStripMenuItem1;
        private System.Windows.Forms.TextBox BarWidthTextBox;
        private System.Windows.Forms.Label label34;
        internal System.Windows.Forms.CheckBox DynamicCheckBox;
        private System.Windows.Forms.GroupBox DynamicGraphGroupBox;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox DynamicIntervalTextBox;
        private System.Windows.Forms.Label SakuraLabel;
        private System.Windows.Forms.ToolStripMenuItem vsesionVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    }
}
