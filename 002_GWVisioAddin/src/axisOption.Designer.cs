namespace GW_VisioAddin
{
    partial class axisOption
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(axisOption));
            this.AxisNameLabel = new System.Windows.Forms.Label();
            this.AxisBarEnable = new System.Windows.Forms.GroupBox();
            this.DisableRadioButton = new System.Windows.Forms.RadioButton();
            this.EnableRadioButton = new System.Windows.Forms.RadioButton();
            this.Axislabel = new System.Windows.Forms.Label();
            this.AxisOptionOK = new System.Windows.Forms.Button();
            this.AxisOptionCancel = new System.Windows.Forms.Button();
            this.TitleGroupBox = new System.Windows.Forms.GroupBox();
            this.FontGroupBox = new System.Windows.Forms.GroupBox();
            this.AxisOptionTitleColorComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.AxisOptionTitleFontSize = new System.Windows.Forms.TextBox();
            this.AxisOptionFontUnitLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AxisOptionTitleTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ArrowStyleGroupBox = new System.Windows.Forms.GroupBox();
            this.ArrowStyleNoheadsRadioButton = new System.Windows.Forms.RadioButton();
            this.ArrowStyleHeadsRadioButton = new System.Windows.Forms.RadioButton();
            this.ArrowStyleHeadRadioButton = new System.Windows.Forms.RadioButton();
            this.AxisOptionScaleGroupBox = new System.Windows.Forms.GroupBox();
            this.AxisOptionGraduationGrouppBox = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AxisOptionAdditional2mTicsTextBox = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional2mTicLengthTextBox = new System.Windows.Forms.TextBox();
            this.AxisOptionAdditional2mTicLengthUnitLabel = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional2ColorComboBox = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional2mTicThicknessTextBox = new System.Windows.Forms.TextBox();
            this.AxisOptionAdditional2mTicThicknessUnitLabel = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional1FontGroupBox = new System.Windows.Forms.GroupBox();
            this.AxisOptionAdditional1TicFontColorComboBox = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional1TicFontSizeTextBox = new System.Windows.Forms.TextBox();
            this.AxisOptionAdditional1TicFontSizeUnitLabel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AxisOptionAdditional1LengthTextBox = new System.Windows.Forms.TextBox();
            this.AxisOptionAdditional1LengthUnitLabel = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional1TicColorComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional1ThicknessTextBox = new System.Windows.Forms.TextBox();
            this.AxisOptionAdditional1ThicknessUnitLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.AxisOptionAdditional1ticsTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.AxisOptionLineGroupBox = new System.Windows.Forms.GroupBox();
            this.AxisOptionLineColorComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.AxisOptionLineThicknessTextBox = new System.Windows.Forms.TextBox();
            this.AxisOptionLineUnitLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.AxisOptionMinTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.AxisOptionMaxTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.AxisBarEnable.SuspendLayout();
            this.TitleGroupBox.SuspendLayout();
            this.FontGroupBox.SuspendLayout();
            this.ArrowStyleGroupBox.SuspendLayout();
            this.AxisOptionScaleGroupBox.SuspendLayout();
            this.AxisOptionGraduationGrouppBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.AxisOptionAdditional1FontGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.AxisOptionLineGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AxisNameLabel
            // 
            this.AxisNameLabel.AccessibleDescription = null;
            this.AxisNameLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisNameLabel, "AxisNameLabel");
            this.AxisNameLabel.Name = "AxisNameLabel";
            // 
            // AxisBarEnable
            // 
            this.AxisBarEnable.AccessibleDescription = null;
            this.AxisBarEnable.AccessibleName = null;
            resources.ApplyResources(this.AxisBarEnable, "AxisBarEnable");
            this.AxisBarEnable.BackgroundImage = null;
            this.AxisBarEnable.Controls.Add(this.DisableRadioButton);
            this.AxisBarEnable.Controls.Add(this.EnableRadioButton);
            this.AxisBarEnable.Font = null;
            this.AxisBarEnable.Name = "AxisBarEnable";
            this.AxisBarEnable.TabStop = false;
            // 
            // DisableRadioButton
            // 
            this.DisableRadioButton.AccessibleDescription = null;
            this.DisableRadioButton.AccessibleName = null;
            resources.ApplyResources(this.DisableRadioButton, "DisableRadioButton");
            this.DisableRadioButton.BackgroundImage = null;
            this.DisableRadioButton.Font = null;
            this.DisableRadioButton.Name = "DisableRadioButton";
            this.DisableRadioButton.TabStop = true;
            this.DisableRadioButton.UseVisualStyleBackColor = true;
            // 
            // EnableRadioButton
            // 
            this.EnableRadioButton.AccessibleDescription = null;
            this.EnableRadioButton.AccessibleName = null;
            resources.ApplyResources(this.EnableRadioButton, "EnableRadioButton");
            this.EnableRadioButton.BackgroundImage = null;
            this.EnableRadioButton.Font = null;
            this.EnableRadioButton.Name = "EnableRadioButton";
            this.EnableRadioButton.TabStop = true;
            this.EnableRadioButton.UseVisualStyleBackColor = true;
            // 
            // Axislabel
            // 
            this.Axislabel.AccessibleDescription = null;
            this.Axislabel.AccessibleName = null;
            resources.ApplyResources(this.Axislabel, "Axislabel");
            this.Axislabel.Name = "Axislabel";
            // 
            // AxisOptionOK
            // 
            this.AxisOptionOK.AccessibleDescription = null;
            this.AxisOptionOK.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionOK, "AxisOptionOK");
            this.AxisOptionOK.BackgroundImage = null;
            this.AxisOptionOK.Font = null;
            this.AxisOptionOK.Name = "AxisOptionOK";
            this.AxisOptionOK.UseVisualStyleBackColor = true;
            this.AxisOptionOK.Click += new System.EventHandler(this.AxisOptionOK_Click);
            // 
            // AxisOptionCancel
            // 
            this.AxisOptionCancel.AccessibleDescription = null;
            this.AxisOptionCancel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionCancel, "AxisOptionCancel");
            this.AxisOptionCancel.BackgroundImage = null;
            this.AxisOptionCancel.Font = null;
            this.AxisOptionCancel.Name = "AxisOptionCancel";
            this.AxisOptionCancel.UseVisualStyleBackColor = true;
            this.AxisOptionCancel.Click += new System.EventHandler(this.AxisOptionCancel_Click);
            // 
            // TitleGroupBox
            // 
            this.TitleGroupBox.AccessibleDescription = null;
            this.TitleGroupBox.AccessibleName = null;
            resources.ApplyResources(this.TitleGroupBox, "TitleGroupBox");
            this.TitleGroupBox.BackgroundImage = null;
            this.TitleGroupBox.Controls.Add(this.FontGroupBox);
            this.TitleGroupBox.Controls.Add(this.AxisOptionTitleTextBox);
            this.TitleGroupBox.Controls.Add(this.label1);
            this.TitleGroupBox.Font = null;
            this.TitleGroupBox.Name = "TitleGroupBox";
            this.TitleGroupBox.TabStop = false;
            // 
            // FontGroupBox
            // 
            this.FontGroupBox.AccessibleDescription = null;
            this.FontGroupBox.AccessibleName = null;
            resources.ApplyResources(this.FontGroupBox, "FontGroupBox");
            this.FontGroupBox.BackgroundImage = null;
            this.FontGroupBox.Controls.Add(this.AxisOptionTitleColorComboBox);
            this.FontGroupBox.Controls.Add(this.label3);
            this.FontGroupBox.Controls.Add(this.AxisOptionTitleFontSize);
            this.FontGroupBox.Controls.Add(this.AxisOptionFontUnitLabel);
            this.FontGroupBox.Controls.Add(this.label2);
            this.FontGroupBox.Font = null;
            this.FontGroupBox.Name = "FontGroupBox";
            this.FontGroupBox.TabStop = false;
            // 
            // AxisOptionTitleColorComboBox
            // 
            this.AxisOptionTitleColorComboBox.AccessibleDescription = null;
            this.AxisOptionTitleColorComboBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionTitleColorComboBox, "AxisOptionTitleColorComboBox");
            this.AxisOptionTitleColorComboBox.BackgroundImage = null;
            this.AxisOptionTitleColorComboBox.Font = null;
            this.AxisOptionTitleColorComboBox.FormattingEnabled = true;
            this.AxisOptionTitleColorComboBox.Items.AddRange(new object[] {
            resources.GetString("AxisOptionTitleColorComboBox.Items"),
            resources.GetString("AxisOptionTitleColorComboBox.Items1"),
            resources.GetString("AxisOptionTitleColorComboBox.Items2"),
            resources.GetString("AxisOptionTitleColorComboBox.Items3"),
            resources.GetString("AxisOptionTitleColorComboBox.Items4"),
            resources.GetString("AxisOptionTitleColorComboBox.Items5"),
            resources.GetString("AxisOptionTitleColorComboBox.Items6"),
            resources.GetString("AxisOptionTitleColorComboBox.Items7"),
            resources.GetString("AxisOptionTitleColorComboBox.Items8"),
            resources.GetString("AxisOptionTitleColorComboBox.Items9")});
            this.AxisOptionTitleColorComboBox.Name = "AxisOptionTitleColorComboBox";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // AxisOptionTitleFontSize
            // 
            this.AxisOptionTitleFontSize.AccessibleDescription = null;
            this.AxisOptionTitleFontSize.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionTitleFontSize, "AxisOptionTitleFontSize");
            this.AxisOptionTitleFontSize.BackgroundImage = null;
            this.AxisOptionTitleFontSize.Font = null;
            this.AxisOptionTitleFontSize.Name = "AxisOptionTitleFontSize";
            this.AxisOptionTitleFontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // AxisOptionFontUnitLabel
            // 
            this.AxisOptionFontUnitLabel.AccessibleDescription = null;
            this.AxisOptionFontUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionFontUnitLabel, "AxisOptionFontUnitLabel");
            this.AxisOptionFontUnitLabel.Font = null;
            this.AxisOptionFontUnitLabel.Name = "AxisOptionFontUnitLabel";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // AxisOptionTitleTextBox
            // 
            this.AxisOptionTitleTextBox.AccessibleDescription = null;
            this.AxisOptionTitleTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionTitleTextBox, "AxisOptionTitleTextBox");
            this.AxisOptionTitleTextBox.BackgroundImage = null;
            this.AxisOptionTitleTextBox.Font = null;
            this.AxisOptionTitleTextBox.Name = "AxisOptionTitleTextBox";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // ArrowStyleGroupBox
            // 
            this.ArrowStyleGroupBox.AccessibleDescription = null;
            this.ArrowStyleGroupBox.AccessibleName = null;
            resources.ApplyResources(this.ArrowStyleGroupBox, "ArrowStyleGroupBox");
            this.ArrowStyleGroupBox.BackgroundImage = null;
            this.ArrowStyleGroupBox.Controls.Add(this.ArrowStyleNoheadsRadioButton);
            this.ArrowStyleGroupBox.Controls.Add(this.ArrowStyleHeadsRadioButton);
            this.ArrowStyleGroupBox.Controls.Add(this.ArrowStyleHeadRadioButton);
            this.ArrowStyleGroupBox.Font = null;
            this.ArrowStyleGroupBox.Name = "ArrowStyleGroupBox";
            this.ArrowStyleGroupBox.TabStop = false;
            // 
            // ArrowStyleNoheadsRadioButton
            // 
            this.ArrowStyleNoheadsRadioButton.AccessibleDescription = null;
            this.ArrowStyleNoheadsRadioButton.AccessibleName = null;
            resources.ApplyResources(this.ArrowStyleNoheadsRadioButton, "ArrowStyleNoheadsRadioButton");
            this.ArrowStyleNoheadsRadioButton.BackgroundImage = null;
            this.ArrowStyleNoheadsRadioButton.Font = null;
            this.ArrowStyleNoheadsRadioButton.Name = "ArrowStyleNoheadsRadioButton";
            this.ArrowStyleNoheadsRadioButton.TabStop = true;
            this.ArrowStyleNoheadsRadioButton.UseVisualStyleBackColor = true;
            // 
            // ArrowStyleHeadsRadioButton
            // 
            this.ArrowStyleHeadsRadioButton.AccessibleDescription = null;
            this.ArrowStyleHeadsRadioButton.AccessibleName = null;
            resources.ApplyResources(this.ArrowStyleHeadsRadioButton, "ArrowStyleHeadsRadioButton");
            this.ArrowStyleHeadsRadioButton.BackgroundImage = null;
            this.ArrowStyleHeadsRadioButton.Font = null;
            this.ArrowStyleHeadsRadioButton.Name = "ArrowStyleHeadsRadioButton";
            this.ArrowStyleHeadsRadioButton.TabStop = true;
            this.ArrowStyleHeadsRadioButton.UseVisualStyleBackColor = true;
            // 
            // ArrowStyleHeadRadioButton
            // 
            this.ArrowStyleHeadRadioButton.AccessibleDescription = null;
            this.ArrowStyleHeadRadioButton.AccessibleName = null;
            resources.ApplyResources(this.ArrowStyleHeadRadioButton, "ArrowStyleHeadRadioButton");
            this.ArrowStyleHeadRadioButton.BackgroundImage = null;
            this.ArrowStyleHeadRadioButton.Font = null;
            this.ArrowStyleHeadRadioButton.Name = "ArrowStyleHeadRadioButton";
            this.ArrowStyleHeadRadioButton.TabStop = true;
            this.ArrowStyleHeadRadioButton.UseVisualStyleBackColor = true;
            // 
            // AxisOptionScaleGroupBox
            // 
            this.AxisOptionScaleGroupBox.AccessibleDescription = null;
            this.AxisOptionScaleGroupBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionScaleGroupBox, "AxisOptionScaleGroupBox");
            this.AxisOptionScaleGroupBox.BackgroundImage = null;
            this.AxisOptionScaleGroupBox.Controls.Add(this.AxisOptionGraduationGrouppBox);
            this.AxisOptionScaleGroupBox.Controls.Add(this.AxisOptionLineGroupBox);
            this.AxisOptionScaleGroupBox.Controls.Add(this.AxisOptionMinTextBox);
            this.AxisOptionScaleGroupBox.Controls.Add(this.label5);
            this.AxisOptionScaleGroupBox.Controls.Add(this.AxisOptionMaxTextBox);
            this.AxisOptionScaleGroupBox.Controls.Add(this.label4);
            this.AxisOptionScaleGroupBox.Font = null;
            this.AxisOptionScaleGroupBox.Name = "AxisOptionScaleGroupBox";
            this.AxisOptionScaleGroupBox.TabStop = false;
            // 
            // AxisOptionGraduationGrouppBox
            // 
            this.AxisOptionGraduationGrouppBox.AccessibleDescription = null;
            this.AxisOptionGraduationGrouppBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionGraduationGrouppBox, "AxisOptionGraduationGrouppBox");
            this.AxisOptionGraduationGrouppBox.BackgroundImage = null;
            this.AxisOptionGraduationGrouppBox.Controls.Add(this.groupBox2);
            this.AxisOptionGraduationGrouppBox.Controls.Add(this.AxisOptionAdditional1FontGroupBox);
            this.AxisOptionGraduationGrouppBox.Controls.Add(this.groupBox1);
            this.AxisOptionGraduationGrouppBox.Controls.Add(this.AxisOptionAdditional1ticsTextBox);
            this.AxisOptionGraduationGrouppBox.Controls.Add(this.label8);
            this.AxisOptionGraduationGrouppBox.Font = null;
            this.AxisOptionGraduationGrouppBox.Name = "AxisOptionGraduationGrouppBox";
            this.AxisOptionGraduationGrouppBox.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.AxisOptionAdditional2mTicsTextBox);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.AxisOptionAdditional2mTicLengthTextBox);
            this.groupBox2.Controls.Add(this.AxisOptionAdditional2mTicLengthUnitLabel);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.AxisOptionAdditional2ColorComboBox);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.AxisOptionAdditional2mTicThicknessTextBox);
            this.groupBox2.Controls.Add(this.AxisOptionAdditional2mTicThicknessUnitLabel);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // AxisOptionAdditional2mTicsTextBox
            // 
            this.AxisOptionAdditional2mTicsTextBox.AccessibleDescription = null;
            this.AxisOptionAdditional2mTicsTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional2mTicsTextBox, "AxisOptionAdditional2mTicsTextBox");
            this.AxisOptionAdditional2mTicsTextBox.BackgroundImage = null;
            this.AxisOptionAdditional2mTicsTextBox.Font = null;
            this.AxisOptionAdditional2mTicsTextBox.Name = "AxisOptionAdditional2mTicsTextBox";
            this.AxisOptionAdditional2mTicsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPressInt);
            // 
            // label23
            // 
            this.label23.AccessibleDescription = null;
            this.label23.AccessibleName = null;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Font = null;
            this.label23.Name = "label23";
            // 
            // AxisOptionAdditional2mTicLengthTextBox
            // 
            this.AxisOptionAdditional2mTicLengthTextBox.AccessibleDescription = null;
            this.AxisOptionAdditional2mTicLengthTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional2mTicLengthTextBox, "AxisOptionAdditional2mTicLengthTextBox");
            this.AxisOptionAdditional2mTicLengthTextBox.BackgroundImage = null;
            this.AxisOptionAdditional2mTicLengthTextBox.Font = null;
            this.AxisOptionAdditional2mTicLengthTextBox.Name = "AxisOptionAdditional2mTicLengthTextBox";
            this.AxisOptionAdditional2mTicLengthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // AxisOptionAdditional2mTicLengthUnitLabel
            // 
            this.AxisOptionAdditional2mTicLengthUnitLabel.AccessibleDescription = null;
            this.AxisOptionAdditional2mTicLengthUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional2mTicLengthUnitLabel, "AxisOptionAdditional2mTicLengthUnitLabel");
            this.AxisOptionAdditional2mTicLengthUnitLabel.Font = null;
            this.AxisOptionAdditional2mTicLengthUnitLabel.Name = "AxisOptionAdditional2mTicLengthUnitLabel";
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            // 
            // AxisOptionAdditional2ColorComboBox
            // 
            this.AxisOptionAdditional2ColorComboBox.AccessibleDescription = null;
            this.AxisOptionAdditional2ColorComboBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional2ColorComboBox, "AxisOptionAdditional2ColorComboBox");
            this.AxisOptionAdditional2ColorComboBox.BackgroundImage = null;
            this.AxisOptionAdditional2ColorComboBox.Font = null;
            this.AxisOptionAdditional2ColorComboBox.FormattingEnabled = true;
            this.AxisOptionAdditional2ColorComboBox.Items.AddRange(new object[] {
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items1"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items2"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items3"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items4"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items5"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items6"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items7"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items8"),
            resources.GetString("AxisOptionAdditional2ColorComboBox.Items9")});
            this.AxisOptionAdditional2ColorComboBox.Name = "AxisOptionAdditional2ColorComboBox";
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // AxisOptionAdditional2mTicThicknessTextBox
            // 
            this.AxisOptionAdditional2mTicThicknessTextBox.AccessibleDescription = null;
            this.AxisOptionAdditional2mTicThicknessTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional2mTicThicknessTextBox, "AxisOptionAdditional2mTicThicknessTextBox");
            this.AxisOptionAdditional2mTicThicknessTextBox.BackgroundImage = null;
            this.AxisOptionAdditional2mTicThicknessTextBox.Font = null;
            this.AxisOptionAdditional2mTicThicknessTextBox.Name = "AxisOptionAdditional2mTicThicknessTextBox";
            this.AxisOptionAdditional2mTicThicknessTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // AxisOptionAdditional2mTicThicknessUnitLabel
            // 
            this.AxisOptionAdditional2mTicThicknessUnitLabel.AccessibleDescription = null;
            this.AxisOptionAdditional2mTicThicknessUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional2mTicThicknessUnitLabel, "AxisOptionAdditional2mTicThicknessUnitLabel");
            this.AxisOptionAdditional2mTicThicknessUnitLabel.Font = null;
            this.AxisOptionAdditional2mTicThicknessUnitLabel.Name = "AxisOptionAdditional2mTicThicknessUnitLabel";
            // 
            // label21
            // 
            this.label21.AccessibleDescription = null;
            this.label21.AccessibleName = null;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Font = null;
            this.label21.Name = "label21";
            // 
            // AxisOptionAdditional1FontGroupBox
            // 
            this.AxisOptionAdditional1FontGroupBox.AccessibleDescription = null;
            this.AxisOptionAdditional1FontGroupBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1FontGroupBox, "AxisOptionAdditional1FontGroupBox");
            this.AxisOptionAdditional1FontGroupBox.BackgroundImage = null;
            this.AxisOptionAdditional1FontGroupBox.Controls.Add(this.AxisOptionAdditional1TicFontColorComboBox);
            this.AxisOptionAdditional1FontGroupBox.Controls.Add(this.label14);
            this.AxisOptionAdditional1FontGroupBox.Controls.Add(this.AxisOptionAdditional1TicFontSizeTextBox);
            this.AxisOptionAdditional1FontGroupBox.Controls.Add(this.AxisOptionAdditional1TicFontSizeUnitLabel);
            this.AxisOptionAdditional1FontGroupBox.Controls.Add(this.label16);
            this.AxisOptionAdditional1FontGroupBox.Font = null;
            this.AxisOptionAdditional1FontGroupBox.Name = "AxisOptionAdditional1FontGroupBox";
            this.AxisOptionAdditional1FontGroupBox.TabStop = false;
            // 
            // AxisOptionAdditional1TicFontColorComboBox
            // 
            this.AxisOptionAdditional1TicFontColorComboBox.AccessibleDescription = null;
            this.AxisOptionAdditional1TicFontColorComboBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1TicFontColorComboBox, "AxisOptionAdditional1TicFontColorComboBox");
            this.AxisOptionAdditional1TicFontColorComboBox.BackgroundImage = null;
            this.AxisOptionAdditional1TicFontColorComboBox.Font = null;
            this.AxisOptionAdditional1TicFontColorComboBox.FormattingEnabled = true;
            this.AxisOptionAdditional1TicFontColorComboBox.Items.AddRange(new object[] {
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items1"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items2"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items3"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items4"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items5"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items6"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items7"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items8"),
            resources.GetString("AxisOptionAdditional1TicFontColorComboBox.Items9")});
            this.AxisOptionAdditional1TicFontColorComboBox.Name = "AxisOptionAdditional1TicFontColorComboBox";
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            // 
            // AxisOptionAdditional1TicFontSizeTextBox
            // 
            this.AxisOptionAdditional1TicFontSizeTextBox.AccessibleDescription = null;
            this.AxisOptionAdditional1TicFontSizeTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1TicFontSizeTextBox, "AxisOptionAdditional1TicFontSizeTextBox");
            this.AxisOptionAdditional1TicFontSizeTextBox.BackgroundImage = null;
            this.AxisOptionAdditional1TicFontSizeTextBox.Font = null;
            this.AxisOptionAdditional1TicFontSizeTextBox.Name = "AxisOptionAdditional1TicFontSizeTextBox";
            this.AxisOptionAdditional1TicFontSizeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // AxisOptionAdditional1TicFontSizeUnitLabel
            // 
            this.AxisOptionAdditional1TicFontSizeUnitLabel.AccessibleDescription = null;
            this.AxisOptionAdditional1TicFontSizeUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1TicFontSizeUnitLabel, "AxisOptionAdditional1TicFontSizeUnitLabel");
            this.AxisOptionAdditional1TicFontSizeUnitLabel.Font = null;
            this.AxisOptionAdditional1TicFontSizeUnitLabel.Name = "AxisOptionAdditional1TicFontSizeUnitLabel";
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.AxisOptionAdditional1LengthTextBox);
            this.groupBox1.Controls.Add(this.AxisOptionAdditional1LengthUnitLabel);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.AxisOptionAdditional1TicColorComboBox);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.AxisOptionAdditional1ThicknessTextBox);
            this.groupBox1.Controls.Add(this.AxisOptionAdditional1ThicknessUnitLabel);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // AxisOptionAdditional1LengthTextBox
            // 
            this.AxisOptionAdditional1LengthTextBox.AccessibleDescription = null;
            this.AxisOptionAdditional1LengthTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1LengthTextBox, "AxisOptionAdditional1LengthTextBox");
            this.AxisOptionAdditional1LengthTextBox.BackgroundImage = null;
            this.AxisOptionAdditional1LengthTextBox.Font = null;
            this.AxisOptionAdditional1LengthTextBox.Name = "AxisOptionAdditional1LengthTextBox";
            this.AxisOptionAdditional1LengthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // AxisOptionAdditional1LengthUnitLabel
            // 
            this.AxisOptionAdditional1LengthUnitLabel.AccessibleDescription = null;
            this.AxisOptionAdditional1LengthUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1LengthUnitLabel, "AxisOptionAdditional1LengthUnitLabel");
            this.AxisOptionAdditional1LengthUnitLabel.Font = null;
            this.AxisOptionAdditional1LengthUnitLabel.Name = "AxisOptionAdditional1LengthUnitLabel";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            // 
            // AxisOptionAdditional1TicColorComboBox
            // 
            this.AxisOptionAdditional1TicColorComboBox.AccessibleDescription = null;
            this.AxisOptionAdditional1TicColorComboBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1TicColorComboBox, "AxisOptionAdditional1TicColorComboBox");
            this.AxisOptionAdditional1TicColorComboBox.BackgroundImage = null;
            this.AxisOptionAdditional1TicColorComboBox.Font = null;
            this.AxisOptionAdditional1TicColorComboBox.FormattingEnabled = true;
            this.AxisOptionAdditional1TicColorComboBox.Items.AddRange(new object[] {
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items1"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items2"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items3"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items4"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items5"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items6"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items7"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items8"),
            resources.GetString("AxisOptionAdditional1TicColorComboBox.Items9")});
            this.AxisOptionAdditional1TicColorComboBox.Name = "AxisOptionAdditional1TicColorComboBox";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // AxisOptionAdditional1ThicknessTextBox
            // 
            this.AxisOptionAdditional1ThicknessTextBox.AccessibleDescription = null;
            this.AxisOptionAdditional1ThicknessTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1ThicknessTextBox, "AxisOptionAdditional1ThicknessTextBox");
            this.AxisOptionAdditional1ThicknessTextBox.BackgroundImage = null;
            this.AxisOptionAdditional1ThicknessTextBox.Font = null;
            this.AxisOptionAdditional1ThicknessTextBox.Name = "AxisOptionAdditional1ThicknessTextBox";
            this.AxisOptionAdditional1ThicknessTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // AxisOptionAdditional1ThicknessUnitLabel
            // 
            this.AxisOptionAdditional1ThicknessUnitLabel.AccessibleDescription = null;
            this.AxisOptionAdditional1ThicknessUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1ThicknessUnitLabel, "AxisOptionAdditional1ThicknessUnitLabel");
            this.AxisOptionAdditional1ThicknessUnitLabel.Font = null;
            this.AxisOptionAdditional1ThicknessUnitLabel.Name = "AxisOptionAdditional1ThicknessUnitLabel";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            // 
            // AxisOptionAdditional1ticsTextBox
            // 
            this.AxisOptionAdditional1ticsTextBox.AccessibleDescription = null;
            this.AxisOptionAdditional1ticsTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionAdditional1ticsTextBox, "AxisOptionAdditional1ticsTextBox");
            this.AxisOptionAdditional1ticsTextBox.BackgroundImage = null;
            this.AxisOptionAdditional1ticsTextBox.Font = null;
            this.AxisOptionAdditional1ticsTextBox.Name = "AxisOptionAdditional1ticsTextBox";
            this.AxisOptionAdditional1ticsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // AxisOptionLineGroupBox
            // 
            this.AxisOptionLineGroupBox.AccessibleDescription = null;
            this.AxisOptionLineGroupBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionLineGroupBox, "AxisOptionLineGroupBox");
            this.AxisOptionLineGroupBox.BackgroundImage = null;
            this.AxisOptionLineGroupBox.Controls.Add(this.AxisOptionLineColorComboBox);
            this.AxisOptionLineGroupBox.Controls.Add(this.label7);
            this.AxisOptionLineGroupBox.Controls.Add(this.AxisOptionLineThicknessTextBox);
            this.AxisOptionLineGroupBox.Controls.Add(this.AxisOptionLineUnitLabel);
            this.AxisOptionLineGroupBox.Controls.Add(this.label6);
            this.AxisOptionLineGroupBox.Font = null;
            this.AxisOptionLineGroupBox.Name = "AxisOptionLineGroupBox";
            this.AxisOptionLineGroupBox.TabStop = false;
            // 
            // AxisOptionLineColorComboBox
            // 
            this.AxisOptionLineColorComboBox.AccessibleDescription = null;
            this.AxisOptionLineColorComboBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionLineColorComboBox, "AxisOptionLineColorComboBox");
            this.AxisOptionLineColorComboBox.BackgroundImage = null;
            this.AxisOptionLineColorComboBox.Font = null;
            this.AxisOptionLineColorComboBox.FormattingEnabled = true;
            this.AxisOptionLineColorComboBox.Items.AddRange(new object[] {
            resources.GetString("AxisOptionLineColorComboBox.Items"),
            resources.GetString("AxisOptionLineColorComboBox.Items1"),
            resources.GetString("AxisOptionLineColorComboBox.Items2"),
            resources.GetString("AxisOptionLineColorComboBox.Items3"),
            resources.GetString("AxisOptionLineColorComboBox.Items4"),
            resources.GetString("AxisOptionLineColorComboBox.Items5"),
            resources.GetString("AxisOptionLineColorComboBox.Items6"),
            resources.GetString("AxisOptionLineColorComboBox.Items7"),
            resources.GetString("AxisOptionLineColorComboBox.Items8"),
            resources.GetString("AxisOptionLineColorComboBox.Items9")});
            this.AxisOptionLineColorComboBox.Name = "AxisOptionLineColorComboBox";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // AxisOptionLineThicknessTextBox
            // 
            this.AxisOptionLineThicknessTextBox.AccessibleDescription = null;
            this.AxisOptionLineThicknessTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionLineThicknessTextBox, "AxisOptionLineThicknessTextBox");
            this.AxisOptionLineThicknessTextBox.BackgroundImage = null;
            this.AxisOptionLineThicknessTextBox.Font = null;
            this.AxisOptionLineThicknessTextBox.Name = "AxisOptionLineThicknessTextBox";
            this.AxisOptionLineThicknessTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // AxisOptionLineUnitLabel
            // 
            this.AxisOptionLineUnitLabel.AccessibleDescription = null;
            this.AxisOptionLineUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionLineUnitLabel, "AxisOptionLineUnitLabel");
            this.AxisOptionLineUnitLabel.Font = null;
            this.AxisOptionLineUnitLabel.Name = "AxisOptionLineUnitLabel";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // AxisOptionMinTextBox
            // 
            this.AxisOptionMinTextBox.AccessibleDescription = null;
            this.AxisOptionMinTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionMinTextBox, "AxisOptionMinTextBox");
            this.AxisOptionMinTextBox.BackgroundImage = null;
            this.AxisOptionMinTextBox.Font = null;
            this.AxisOptionMinTextBox.Name = "AxisOptionMinTextBox";
            this.AxisOptionMinTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // AxisOptionMaxTextBox
            // 
            this.AxisOptionMaxTextBox.AccessibleDescription = null;
            this.AxisOptionMaxTextBox.AccessibleName = null;
            resources.ApplyResources(this.AxisOptionMaxTextBox, "AxisOptionMaxTextBox");
            this.AxisOptionMaxTextBox.BackgroundImage = null;
            this.AxisOptionMaxTextBox.Font = null;
            this.AxisOptionMaxTextBox.Name = "AxisOptionMaxTextBox";
            this.AxisOptionMaxTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // axisOption
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.AxisOptionScaleGroupBox);
            this.Controls.Add(this.ArrowStyleGroupBox);
            this.Controls.Add(this.TitleGroupBox);
            this.Controls.Add(this.AxisOptionCancel);
            this.Controls.Add(this.AxisOptionOK);
            this.Controls.Add(this.Axislabel);
            this.Controls.Add(this.AxisBarEnable);
            this.Controls.Add(this.AxisNameLabel);
            this.Font = null;
            this.Icon = null;
            this.Name = "axisOption";
            this.AxisBarEnable.ResumeLayout(false);
            this.AxisBarEnable.PerformLayout();
            this.TitleGroupBox.ResumeLayout(false);
            this.TitleGroupBox.PerformLayout();
            this.FontGroupBox.ResumeLayout(false);
            this.FontGroupBox.PerformLayout();
            this.ArrowStyleGroupBox.ResumeLayout(false);
            this.ArrowStyleGroupBox.PerformLayout();
            this.AxisOptionScaleGroupBox.ResumeLayout(false);
            this.AxisOptionScaleGroupBox.PerformLayout();
            this.AxisOptionGraduationGrouppBox.ResumeLayout(false);
            this.AxisOptionGraduationGrouppBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.AxisOptionAdditional1FontGroupBox.ResumeLayout(false);
            this.AxisOptionAdditional1FontGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.AxisOptionLineGroupBox.ResumeLayout(false);
            this.AxisOptionLineGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox AxisBarEnable;
        private System.Windows.Forms.Label Axislabel;
        private System.Windows.Forms.Button AxisOptionOK;
        private System.Windows.Forms.Button AxisOptionCancel;
        private System.Windows.Forms.GroupBox TitleGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox FontGroupBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox ArrowStyleGroupBox;
        private System.Windows.Forms.GroupBox AxisOptionScaleGroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox AxisOptionLineGroupBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox AxisOptionGraduationGrouppBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox AxisOptionAdditional1FontGroupBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        internal System.Windows.Forms.RadioButton DisableRadioButton;
        internal System.Windows.Forms.RadioButton EnableRadioButton;
        internal System.Windows.Forms.Label AxisOptionFontUnitLabel;
        internal System.Windows.Forms.TextBox AxisOptionTitleTextBox;
        internal System.Windows.Forms.TextBox AxisOptionTitleFontSize;
        internal System.Windows.Forms.ComboBox AxisOptionTitleColorComboBox;
        internal System.Windows.Forms.RadioButton ArrowStyleNoheadsRadioButton;
        internal System.Windows.Forms.RadioButton ArrowStyleHeadsRadioButton;
        internal System.Windows.Forms.RadioButton ArrowStyleHeadRadioButton;
        internal System.Windows.Forms.TextBox AxisOptionMaxTextBox;
        internal System.Windows.Forms.TextBox AxisOptionMinTextBox;
        internal System.Windows.Forms.TextBox AxisOptionLineThicknessTextBox;
        internal System.Windows.Forms.Label AxisOptionLineUnitLabel;
        internal System.Windows.Forms.ComboBox AxisOptionLineColorComboBox;
        internal System.Windows.Forms.TextBox AxisOptionAdditional1ticsTextBox;
        internal System.Windows.Forms.Label AxisOptionAdditional1LengthUnitLabel;
        internal System.Windows.Forms.ComboBox AxisOptionAdditional1TicColorComboBox;
        internal System.Windows.Forms.TextBox AxisOptionAdditional1ThicknessTextBox;
        internal System.Windows.Forms.Label AxisOptionAdditional1ThicknessUnitLabel;
        internal System.Windows.Forms.TextBox AxisOptionAdditional1LengthTextBox;
        internal System.Windows.Forms.ComboBox AxisOptionAdditional1TicFontColorComboBox;
        internal System.Windows.Forms.TextBox AxisOptionAdditional1TicFontSizeTextBox;
        internal System.Windows.Forms.Label AxisOptionAdditional1TicFontSizeUnitLabel;
        internal System.Windows.Forms.TextBox AxisOptionAdditional2mTicsTextBox;
        internal System.Windows.Forms.TextBox AxisOptionAdditional2mTicLengthTextBox;
        internal System.Windows.Forms.Label AxisOptionAdditional2mTicLengthUnitLabel;
        internal System.Windows.Forms.ComboBox AxisOptionAdditional2ColorComboBox;
        internal System.Windows.Forms.TextBox AxisOptionAdditional2mTicThicknessTextBox;
        internal System.Windows.Forms.Label AxisOptionAdditional2mTicThicknessUnitLabel;
        internal System.Windows.Forms.Label AxisNameLabel;
    }
}
