namespace GW_VisioAddin {
    public class barOption : System.Windows.Forms.Form {
        public int serIndex;
        /// <summary>
        /// 通し番号
        /// </summary>
        public int serNo;
        private System.Windows.Forms.Label ColorLabel;
        internal System.Windows.Forms.GroupBox BarOptionGroupBox;
        internal System.Windows.Forms.GroupBox groupBox2;
        internal System.Windows.Forms.Label BarOptionLabel;
        internal System.Windows.Forms.ComboBox BarColorComboBox;
        internal System.Windows.Forms.Button BarOptionOKButton;
        internal System.Windows.Forms.Button BarOptionCancelButton;

        //OKならTrue,CancelならFalse
        public bool option_OK = false;
        /// <summary>
        /// 親Form格納用
        /// </summary>
        private SetGraphForm setGraphF = new SetGraphForm();

        private System.ComponentModel.IContainer components = null;

        public barOption(SetGraphForm setGF) {
            this.InitializeComponent();

            //親Formのインスタンスを格納する
            setGraphF = setGF;
        }

        private void barOption_Load(object sender, System.EventArgs e) {
            //data_OptionFormで読みだしておいたデータを表示する
            this.serNo = setGraphF.serNo;
            BarOptionGroupBox.Text = BarOptionGroupBox.Text + this.serNo;
            serIndex = this.serNo - 1;
            BarOptionLabel.Text = System.IO.Path.GetFileName(setGraphF.dataCl.DataSet.dataName[serIndex]);

        }

        private void BarOptionOKButton_Click(object sender, System.EventArgs e) {
            option_OK = true;
            this.Close();
        }

        private void BarOptionCancelButton_Click(object sender, System.EventArgs e) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(barOption));
            this.BarOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BarColorComboBox = new System.Windows.Forms.ComboBox();
            this.ColorLabel = new System.Windows.Forms.Label();
            this.BarOptionLabel = new System.Windows.Forms.Label();
            this.BarOptionOKButton = new System.Windows.Forms.Button();
            this.BarOptionCancelButton = new System.Windows.Forms.Button();
            this.BarOptionGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // BarOptionGroupBox
            // 
            this.BarOptionGroupBox.Controls.Add(this.groupBox2);
            this.BarOptionGroupBox.Controls.Add(this.BarOptionLabel);
            resources.ApplyResources(this.BarOptionGroupBox, "BarOptionGroupBox");
            this.BarOptionGroupBox.Name = "BarOptionGroupBox";
            this.BarOptionGroupBox.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BarColorComboBox);
            this.groupBox2.Controls.Add(this.ColorLabel);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // BarColorComboBox
            // 
            this.BarColorComboBox.FormattingEnabled = true;
            this.BarColorComboBox.Items.AddRange(new object[] {
            resources.GetString("BarColorComboBox.Items"),
            resources.GetString("BarColorComboBox.Items1"),
            resources.GetString("BarColorComboBox.Items2"),
            resources.GetString("BarColorComboBox.Items3"),
            resources.GetString("BarColorComboBox.Items4"),
            resources.GetString("BarColorComboBox.Items5"),
            resources.GetString("BarColorComboBox.Items6"),
            resources.GetString("BarColorComboBox.Items7"),
            resources.GetString("BarColorComboBox.Items8"),
            resources.GetString("BarColorComboBox.Items9")});
            resources.ApplyResources(this.BarColorComboBox, "BarColorComboBox");
            this.BarColorComboBox.Name = "BarColorComboBox";
            // 
            // ColorLabel
            // 
            resources.ApplyResources(this.ColorLabel, "ColorLabel");
            this.ColorLabel.Name = "ColorLabel";
            // 
            // BarOptionLabel
            // 
            resources.ApplyResources(this.BarOptionLabel, "BarOptionLabel");
            this.BarOptionLabel.Name = "BarOptionLabel";
            // 
            // BarOptionOKButton
            // 
            resources.ApplyResources(this.BarOptionOKButton, "BarOptionOKButton");
            this.BarOptionOKButton.Name = "BarOptionOKButton";
            this.BarOptionOKButton.UseVisualStyleBackColor = true;
            this.BarOptionOKButton.Click += new System.EventHandler(this.BarOptionOKButton_Click);
            // 
            // BarOptionCancelButton
            // 
            resources.ApplyResources(this.BarOptionCancelButton, "BarOptionCancelButton");
            this.BarOptionCancelButton.Name = "BarOptionCancelButton";
            this.BarOptionCancelButton.UseVisualStyleBackColor = true;
            this.BarOptionCancelButton.Click += new System.EventHandler(this.BarOptionCancelButton_Click);
            // 
            // barOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BarOptionCancelButton);
            this.Controls.Add(this.BarOptionOKButton);
            this.Controls.Add(this.BarOptionGroupBox);
            this.Name = "barOption";
            this.Load += new System.EventHandler(this.barOption_Load);
            this.BarOptionGroupBox.ResumeLayout(false);
            this.BarOptionGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
