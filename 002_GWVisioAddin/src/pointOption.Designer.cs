namespace GW_VisioAddin {
    public class pointOption : System.Windows.Forms.Form {
        public int serIndex;
        /// <summary>
        /// 通し番号
        /// </summary>
        public int serNo;
        internal System.Windows.Forms.GroupBox PointOptionGroupBox;
        internal System.Windows.Forms.Button PointOptionOKButton;
        internal System.Windows.Forms.Button PointOptionCancelButton;
        internal System.Windows.Forms.Label PointOptionLabel;
        internal System.Windows.Forms.GroupBox groupBox2;
        internal System.Windows.Forms.ComboBox PointStyleComboBox;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox PointColorComboBox;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TextBox PointSizeTextBox;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.GroupBox groupBox3;
        internal System.Windows.Forms.GroupBox LineEnableGroupBox;
        internal System.Windows.Forms.RadioButton LineDisableRadioButton;
        internal System.Windows.Forms.RadioButton LineEnableRadioButton;
        internal System.Windows.Forms.TextBox LineThicknessTextBox;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label LineThicknessUnitLabel;
        internal System.Windows.Forms.Label PointSizeUnitLabel;
        internal System.Windows.Forms.ComboBox LineColorComboBox;
        internal System.Windows.Forms.Label label5;

        //OKならTrue,CancelならFalse
        public bool option_OK = false;
        /// <summary>
        /// 親Form格納用
        /// </summary>
        private SetGraphForm setGraphF = new SetGraphForm();

        private System.ComponentModel.IContainer components = null;

        public pointOption(SetGraphForm setGF) {
            this.InitializeComponent();

            //親Formのインスタンスを格納する
            setGraphF = setGF;

        }

        private void pointOption_Load(object sender, System.EventArgs e) {
            //data_OptionFormで読みだしておいたデータを表示する
            this.serNo = setGraphF.serNo;
            PointOptionGroupBox.Text = PointOptionGroupBox.Text + this.serNo;
            serIndex = this.serNo - 1;
            PointOptionLabel.Text = System.IO.Path.GetFileName(setGraphF.dataCl.DataSet.dataName[serIndex]);

        }

        private void PointOptionOKButton_Click(object sender, System.EventArgs e) {
            //任意，double
            double doub;

            //ポイントサイズ入力チェック
            if (!double.TryParse(PointSizeTextBox.Text, out doub)) {
                //入力チェックNG下時のエラーメッセージ
                setGraphF.ErrorMsgDisp(50);   //ポイントサイズ確認：文字入力時にメッセージ
                return;
            }

            //線の太さ入力チェック
            if (!double.TryParse(LineThicknessTextBox.Text, out doub)) {
                //入力チェックNG下時のエラーメッセージ
                setGraphF.ErrorMsgDisp(51);   //線厚さの確認
                return;
            }

            option_OK = true;
            this.Close();
        }

        private void PointOptionCancelButton_Click(object sender, System.EventArgs e) {
            this.Close();
        }


        private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            //入力された文字をチェックする(異常な文字が入力された場合はキャンセル)
            System.Windows.Forms.TextBox obj = sender as System.Windows.Forms.TextBox;
            if (obj != null) {
                //入力データのチェック
                e.Handled = KeyPress_NumericBlockCheck(obj, e);
            }
        }

        private bool KeyPress_NumericBlockCheck(System.Windows.Forms.TextBox tBox, System.Windows.Forms.KeyPressEventArgs e) {

            //コントロールキーが押されているとき
            if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control) {

                //キー押下を許可（ペースト等の処理を行うため）
                return false;
            }

            //小数点が押された
            if (e.KeyChar == '.') {
                //「.」が未入力で、整数部が入力済みなら
                if (tBox.Text.IndexOf(".") < 0 && !(tBox.Text.Length == 0)) {
                    //キー押下を許可
                    return false;
                }
            } else {
                //数値の場合
                if (('0' <= e.KeyChar && e.KeyChar <= '9') || e.KeyChar == 0x08) {
                    //キー押下を許可
                    return false;
                }
            }

            //キー押下を不許可
            return true;
        }

        private void TextBox_KeyPressInt(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            //入力された文字をチェックする(異常な文字が入力された場合はキャンセル)
            System.Windows.Forms.TextBox obj = sender as System.Windows.Forms.TextBox;
            if (obj != null) {
                //入力データのチェック
                e.Handled = KeyPress_NumericIntBlockCheck(obj, e);
            }
        }

        private bool KeyPress_NumericIntBlockCheck(System.Windows.Forms.TextBox tBox, System.Windows.Forms.KeyPressEventArgs e) {

            //コントロールキーが押されているとき
            if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control) {

                //キー押下を許可（ペースト等の処理を行うため）
                return false;
            }

            //数値の場合
            if (('0' <= e.KeyChar && e.KeyChar <= '9') || e.KeyChar == 0x08) {

                //キー押下を許可
                return false;
            }

            //キー押下を不許可
            return true;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pointOption));
            this.PointOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LineColorComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.LineThicknessUnitLabel = new System.Windows.Forms.Label();
            this.LineThicknessTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LineEnableGroupBox = new System.Windows.Forms.GroupBox();
            this.LineDisableRadioButton = new System.Windows.Forms.RadioButton();
            this.LineEnableRadioButton = new System.Windows.Forms.RadioButton();
            this.PointOptionLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.PointSizeUnitLabel = new System.Windows.Forms.Label();
            this.PointSizeTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PointColorComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PointStyleComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.PointOptionOKButton = new System.Windows.Forms.Button();
            this.PointOptionCancelButton = new System.Windows.Forms.Button();
            this.PointOptionGroupBox.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.LineEnableGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PointOptionGroupBox
            // 
            this.PointOptionGroupBox.AccessibleDescription = null;
            this.PointOptionGroupBox.AccessibleName = null;
            resources.ApplyResources(this.PointOptionGroupBox, "PointOptionGroupBox");
            this.PointOptionGroupBox.BackgroundImage = null;
            this.PointOptionGroupBox.Controls.Add(this.groupBox3);
            this.PointOptionGroupBox.Controls.Add(this.PointOptionLabel);
            this.PointOptionGroupBox.Controls.Add(this.groupBox2);
            this.PointOptionGroupBox.Font = null;
            this.PointOptionGroupBox.Name = "PointOptionGroupBox";
            this.PointOptionGroupBox.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.LineColorComboBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.LineThicknessUnitLabel);
            this.groupBox3.Controls.Add(this.LineThicknessTextBox);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.LineEnableGroupBox);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // LineColorComboBox
            // 
            this.LineColorComboBox.AccessibleDescription = null;
            this.LineColorComboBox.AccessibleName = null;
            resources.ApplyResources(this.LineColorComboBox, "LineColorComboBox");
            this.LineColorComboBox.BackgroundImage = null;
            this.LineColorComboBox.Font = null;
            this.LineColorComboBox.FormattingEnabled = true;
            this.LineColorComboBox.Items.AddRange(new object[] {
            resources.GetString("LineColorComboBox.Items"),
            resources.GetString("LineColorComboBox.Items1"),
            resources.GetString("LineColorComboBox.Items2"),
            resources.GetString("LineColorComboBox.Items3"),
            resources.GetString("LineColorComboBox.Items4"),
            resources.GetString("LineColorComboBox.Items5"),
            resources.GetString("LineColorComboBox.Items6"),
            resources.GetString("LineColorComboBox.Items7"),
            resources.GetString("LineColorComboBox.Items8"),
            resources.GetString("LineColorComboBox.Items9")});
            this.LineColorComboBox.Name = "LineColorComboBox";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // LineThicknessUnitLabel
            // 
            this.LineThicknessUnitLabel.AccessibleDescription = null;
            this.LineThicknessUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.LineThicknessUnitLabel, "LineThicknessUnitLabel");
            this.LineThicknessUnitLabel.Font = null;
            this.LineThicknessUnitLabel.Name = "LineThicknessUnitLabel";
            // 
            // LineThicknessTextBox
            // 
            this.LineThicknessTextBox.AccessibleDescription = null;
            this.LineThicknessTextBox.AccessibleName = null;
            resources.ApplyResources(this.LineThicknessTextBox, "LineThicknessTextBox");
            this.LineThicknessTextBox.BackgroundImage = null;
            this.LineThicknessTextBox.Font = null;
            this.LineThicknessTextBox.Name = "LineThicknessTextBox";
            this.LineThicknessTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // LineEnableGroupBox
            // 
            this.LineEnableGroupBox.AccessibleDescription = null;
            this.LineEnableGroupBox.AccessibleName = null;
            resources.ApplyResources(this.LineEnableGroupBox, "LineEnableGroupBox");
            this.LineEnableGroupBox.BackgroundImage = null;
            this.LineEnableGroupBox.Controls.Add(this.LineDisableRadioButton);
            this.LineEnableGroupBox.Controls.Add(this.LineEnableRadioButton);
            this.LineEnableGroupBox.Font = null;
            this.LineEnableGroupBox.Name = "LineEnableGroupBox";
            this.LineEnableGroupBox.TabStop = false;
            // 
            // LineDisableRadioButton
            // 
            this.LineDisableRadioButton.AccessibleDescription = null;
            this.LineDisableRadioButton.AccessibleName = null;
            resources.ApplyResources(this.LineDisableRadioButton, "LineDisableRadioButton");
            this.LineDisableRadioButton.BackgroundImage = null;
            this.LineDisableRadioButton.Font = null;
            this.LineDisableRadioButton.Name = "LineDisableRadioButton";
            this.LineDisableRadioButton.TabStop = true;
            this.LineDisableRadioButton.UseVisualStyleBackColor = true;
            // 
            // LineEnableRadioButton
            // 
            this.LineEnableRadioButton.AccessibleDescription = null;
            this.LineEnableRadioButton.AccessibleName = null;
            resources.ApplyResources(this.LineEnableRadioButton, "LineEnableRadioButton");
            this.LineEnableRadioButton.BackgroundImage = null;
            this.LineEnableRadioButton.Font = null;
            this.LineEnableRadioButton.Name = "LineEnableRadioButton";
            this.LineEnableRadioButton.TabStop = true;
            this.LineEnableRadioButton.UseVisualStyleBackColor = true;
            // 
            // PointOptionLabel
            // 
            this.PointOptionLabel.AccessibleDescription = null;
            this.PointOptionLabel.AccessibleName = null;
            resources.ApplyResources(this.PointOptionLabel, "PointOptionLabel");
            this.PointOptionLabel.Font = null;
            this.PointOptionLabel.Name = "PointOptionLabel";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.PointSizeUnitLabel);
            this.groupBox2.Controls.Add(this.PointSizeTextBox);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.PointColorComboBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.PointStyleComboBox);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // PointSizeUnitLabel
            // 
            this.PointSizeUnitLabel.AccessibleDescription = null;
            this.PointSizeUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.PointSizeUnitLabel, "PointSizeUnitLabel");
            this.PointSizeUnitLabel.Font = null;
            this.PointSizeUnitLabel.Name = "PointSizeUnitLabel";
            // 
            // PointSizeTextBox
            // 
            this.PointSizeTextBox.AccessibleDescription = null;
            this.PointSizeTextBox.AccessibleName = null;
            resources.ApplyResources(this.PointSizeTextBox, "PointSizeTextBox");
            this.PointSizeTextBox.BackgroundImage = null;
            this.PointSizeTextBox.Font = null;
            this.PointSizeTextBox.Name = "PointSizeTextBox";
            this.PointSizeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // PointColorComboBox
            // 
            this.PointColorComboBox.AccessibleDescription = null;
            this.PointColorComboBox.AccessibleName = null;
            resources.ApplyResources(this.PointColorComboBox, "PointColorComboBox");
            this.PointColorComboBox.BackgroundImage = null;
            this.PointColorComboBox.Font = null;
            this.PointColorComboBox.FormattingEnabled = true;
            this.PointColorComboBox.Items.AddRange(new object[] {
            resources.GetString("PointColorComboBox.Items"),
            resources.GetString("PointColorComboBox.Items1"),
            resources.GetString("PointColorComboBox.Items2"),
            resources.GetString("PointColorComboBox.Items3"),
            resources.GetString("PointColorComboBox.Items4"),
            resources.GetString("PointColorComboBox.Items5"),
            resources.GetString("PointColorComboBox.Items6"),
            resources.GetString("PointColorComboBox.Items7"),
            resources.GetString("PointColorComboBox.Items8"),
            resources.GetString("PointColorComboBox.Items9")});
            this.PointColorComboBox.Name = "PointColorComboBox";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // PointStyleComboBox
            // 
            this.PointStyleComboBox.AccessibleDescription = null;
            this.PointStyleComboBox.AccessibleName = null;
            resources.ApplyResources(this.PointStyleComboBox, "PointStyleComboBox");
            this.PointStyleComboBox.BackgroundImage = null;
            this.PointStyleComboBox.Font = null;
            this.PointStyleComboBox.FormattingEnabled = true;
            this.PointStyleComboBox.Items.AddRange(new object[] {
            resources.GetString("PointStyleComboBox.Items"),
            resources.GetString("PointStyleComboBox.Items1"),
            resources.GetString("PointStyleComboBox.Items2"),
            resources.GetString("PointStyleComboBox.Items3"),
            resources.GetString("PointStyleComboBox.Items4"),
            resources.GetString("PointStyleComboBox.Items5"),
            resources.GetString("PointStyleComboBox.Items6"),
            resources.GetString("PointStyleComboBox.Items7"),
            resources.GetString("PointStyleComboBox.Items8")});
            this.PointStyleComboBox.Name = "PointStyleComboBox";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // PointOptionOKButton
            // 
            this.PointOptionOKButton.AccessibleDescription = null;
            this.PointOptionOKButton.AccessibleName = null;
            resources.ApplyResources(this.PointOptionOKButton, "PointOptionOKButton");
            this.PointOptionOKButton.BackgroundImage = null;
            this.PointOptionOKButton.Font = null;
            this.PointOptionOKButton.Name = "PointOptionOKButton";
            this.PointOptionOKButton.UseVisualStyleBackColor = true;
            this.PointOptionOKButton.Click += new System.EventHandler(this.PointOptionOKButton_Click);
            // 
            // PointOptionCancelButton
            // 
            this.PointOptionCancelButton.AccessibleDescription = null;
            this.PointOptionCancelButton.AccessibleName = null;
            resources.ApplyResources(this.PointOptionCancelButton, "PointOptionCancelButton");
            this.PointOptionCancelButton.BackgroundImage = null;
            this.PointOptionCancelButton.Font = null;
            this.PointOptionCancelButton.Name = "PointOptionCancelButton";
            this.PointOptionCancelButton.UseVisualStyleBackColor = true;
            this.PointOptionCancelButton.Click += new System.EventHandler(this.PointOptionCancelButton_Click);
            // 
            // pointOption
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.PointOptionCancelButton);
            this.Controls.Add(this.PointOptionOKButton);
            this.Controls.Add(this.PointOptionGroupBox);
            this.Font = null;
            this.Icon = null;
            this.Name = "pointOption";
            this.Load += new System.EventHandler(this.pointOption_Load);
            this.PointOptionGroupBox.ResumeLayout(false);
            this.PointOptionGroupBox.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.LineEnableGroupBox.ResumeLayout(false);
            this.LineEnableGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
