/*
 * Backs an axis-settings dialog whose layout comes from the designer part. The OK handler checks
 * each numeric text box in a fixed order and stops at the first one that does not parse, asking
 * the owning SetGraphForm to show an error code picked by whether the axis label reads "X". Only
 * when every check passes does it set option_OK and close; Cancel closes without touching the
 * flag. Two KeyPress filters limit what can be typed into the numeric boxes, one for decimals and
 * one for whole numbers. They do not make the text well formed, so the parse checks in the OK
 * handler are the final gate.
 */
using System;
using System.Windows.Forms;

namespace GW_VisioAddin
{
    /// <summary>
    /// GraphWeaver のオプションダイアログクラス
    /// </summary>
    public partial class axisOption : Form
    {
        /// <summary>
        /// データオプションにおいて、設定が正常に終えられたかを判定する。
        /// </summary>
        public bool option_OK = false;
        /// <summary>
        /// Replaced in the constructor by the form passed in; every validation error message in
        /// this dialog is shown through it.
        /// </summary>
        private SetGraphForm setGraphF = new SetGraphForm();
        /// <summary>
        /// コンストラクタ
        /// </summary>

        public axisOption(SetGraphForm setGF)
        {
            setGraphF = setGF;

            /** フォーム初期化 */
            InitializeComponent();
        }


        /// <summary>
        /// Ok ボタンをクリックしたときの動作を記述したイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AxisOptionOK_Click(object sender, EventArgs e)
        {
            // One double is reused for each parse. After the Min check it still holds the minimum,
            // and the Min-versus-Max comparison below relies on that.
            double val;
            int intVal;

            // Any label text other than "X" falls to the second error code, so the same handler
            // serves both axes.
            if (!double.TryParse(AxisOptionTitleFontSize.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(47);     // X_Axis entry error TitleFontSize
                }
                else
                {
                    setGraphF.ErrorMsgDisp(48);     // Y_Axis entry error TitleFontSize
                }
      
                return;
            }

            if (!double.TryParse(AxisOptionMaxTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(15);     // X_Axis entry error Max
                }
                else
                {
                    setGraphF.ErrorMsgDisp(18);     // Y_Axis entry error Max
                }

                return;
            }

            if (!double.TryParse(AxisOptionMinTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(16);     // X_Axis entry error Min
                }
                else
                {
                    setGraphF.ErrorMsgDisp(19);     // Y_Axis entry error Min
                }

                return;
            }

            // val is the minimum parsed just above. Max is parsed again here, and this cannot
            // throw because it already passed TryParse. Example: Max "5" and Min "10" gives 10 >
            // 5, so the Min error is shown; equal values such as 3 and 3 are accepted.
            if (val > double.Parse(AxisOptionMaxTextBox.Text))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(16);     // X_Axis entry error Min
                }
                else
                {
                    setGraphF.ErrorMsgDisp(19);     // Y_Axis entry error Min
                }

                return;
            }

            // From here on val is simply overwritten. Only the success or failure of the remaining
            // parses matters; the parsed values are not kept.
            if (!double.TryParse(AxisOptionLineThicknessTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(44);     // X_Axis entry error LineThickness
                }
                else
                {
                    setGraphF.ErrorMsgDisp(45);     // Y_Axis entry error LineThickness
                }

                return;
            }

            if (!double.TryParse(AxisOptionAdditional1ticsTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(31);     // X_Axis entry error Additions1tics
                }
                else
                {
                    setGraphF.ErrorMsgDisp(37);     // Y_Axis entry error Additions1tics
                }

                return;
            }

            if (!double.TryParse(AxisOptionAdditional1LengthTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(32);     // X_Axis entry error Additions1Length
                }
                else
                {
                    setGraphF.ErrorMsgDisp(38);     // Y_Axis entry error Additions1Length
                }

                return;
            }

            if (!double.TryParse(AxisOptionAdditional1ThicknessTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(46);     // X_Axis entry error Additions1Thickness
                }
                else
                {
                    setGraphF.ErrorMsgDisp(39);     // Y_Axis entry error Additions1Thickness
                }

                return;
            }

            if (!double.TryParse(AxisOptionAdditional1TicFontSizeTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(33);     // X_Axis entry error Additions1TicFontSize
                }
                else
                {
                    setGraphF.ErrorMsgDisp(40);     // Y_Axis entry error Additions1TicFontSize
                }

                return;
            }

            // The minor tick count is the only field parsed as an integer, matching the
            // integer-only key filter on its text box, so "2.5" fails here.
            if (!int.TryParse(AxisOptionAdditional2mTicsTextBox.Text, out intVal))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(34);     // X_Axis entry error Additions2mtics
                }
                else
                {
                    setGraphF.ErrorMsgDisp(41);     // Y_Axis entry error Additions2mtics
                }

                return;
            }

            if (!double.TryParse(AxisOptionAdditional2mTicLengthTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(35);     // X_Axis entry error Additions2mTicLength
                }
                else
                {
                    setGraphF.ErrorMsgDisp(42);     // Y_Axis entry error Additions2mTicLength
                }

                return;
            }

            if (!double.TryParse(AxisOptionAdditional2mTicThicknessTextBox.Text, out val))
            {
                if (AxisNameLabel.Text == "X")
                {
                    setGraphF.ErrorMsgDisp(36);     // X_Axis entry error Additions2mTicThickness
                }
                else
                {
                    setGraphF.ErrorMsgDisp(43);     // Y_Axis entry error Additions2mTicThickness
                }

                return;
            }

            // Reached only when all twelve checks have passed. The colour combo boxes, the arrow
            // style, the enable radio buttons and the title text are never checked.
            option_OK = true;
            this.Close();
        }

        /// <summary>
        /// Cancel ボタンをクリックしたときの動作を記述したイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AxisOptionCancel_Click(object sender, EventArgs e)
        {
            // Leaves option_OK unchanged, so it stays false unless an earlier OK click set it.
            this.Close();
        }

        /// <summary>
        /// TextBoxのKeyPressイベントへのイベントハンドラ
        /// 数値以外は入力できないようにしています
        /// </summary>
        private void TextBox_KeyPress(System.Object sender,
            System.Windows.Forms.KeyPressEventArgs e)
        {
            TextBox tBox = sender as TextBox;
            if (tBox != null)
            {
                // Setting Handled to true drops the keystroke; senders that are not text boxes are
                // left alone.
                e.Handled = KeyPress_NumericBlockCheck(tBox, e);
            }
        }

        /// <summary>
        /// 数値のみ入力を許可する
        /// </summary>
        /// <param name="tBox"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool KeyPress_NumericBlockCheck(TextBox tBox,
            KeyPressEventArgs e)
        {
            // The comparison is exact, so Ctrl together with Shift or Alt does not match and falls
            // through to the character checks. While Ctrl alone is held nothing is filtered, so
            // pasted text can contain anything and is caught only by the parse checks on OK.
            if (Control.ModifierKeys == Keys.Control)
            {
                // コピー、切り取り、貼り付けのキー操作を有効にする
                return false;
            }

            // The test looks at the whole current text, not at the caret or selection. With "" or
            // "1.5" a dot is refused; with "12" it is accepted even if the caret sits at the
            // start.
            if (e.KeyChar == '.')
            {
                // 文字列が空、または、すでに'.'が入力されていれば入力不可
                if (!(tBox.Text.IndexOf(".") < 0 && tBox.Text.Length > 0))
                {
                    return true;
                }
            }
            else if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '\b' || e.KeyChar == '-'))
            {
                // 数字、BackSpace、'-'以外は入力不可
                return true;
            }

            // Digits and '-' pass wherever the caret is, so text like "1-2" can be typed and is
            // rejected later by TryParse.
            return false;
        }

        /// <summary>
        /// TextBoxのKeyPressイベントへのイベントハンドラ(整数のみ入力を許可する)
        /// </summary>
        private void TextBox_KeyPressInt(System.Object sender,
            System.Windows.Forms.KeyPressEventArgs e)
        {
            TextBox tBox = sender as TextBox;
            if (tBox != null)
            {
                e.Handled = KeyPress_NumericIntBlockCheck(tBox, e);
            }
        }

        /// <summary>
        /// 整数のみ入力を許可する
        /// </summary>
        /// <param name="tBox"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool KeyPress_NumericIntBlockCheck(TextBox tBox,
            KeyPressEventArgs e)
        {
            // Same Ctrl rule as the decimal filter. After it, only digits and backspace pass, so
            // neither a minus sign nor a dot can be typed into the minor tick count.
            if (Control.ModifierKeys == Keys.Control)
            {
                // コピー、切り取り、貼り付けのキー操作を有効にする
                return false;
            }

            else if (!(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '\b'))
            {
                // 数字、BackSpace以外は入力不可
                return true;
            }

            return false;
        }
    }
}
