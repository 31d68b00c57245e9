/*
 * Provides a driver settings panel built on DriverControl, with a model combo box, a station spin
 * box limited to octal-style values 0 to 37, a write-mode check box and a button that restores
 * defaults. The constructor fills the combo from a string resource and registers label titles
 * under the "[node],…" property keys. DoDataExchange moves values between the controls and those
 * keys, checking the station first on save. iStation keeps the last exchanged station number,
 * which the value-change handler and a failed save fall back to. The write-mode box is stored
 * inverted through the DDX_Check override.
 */
using BradeVel.BaseClasses.EditDriver;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System;

namespace BradeVel.Drivers.TOY_LSIO
{
	public class MachineControl : DriverControl
	{
		private Label lbSeries;
		private Label lbStation;
		private ComboBox cbSeries;
		private NumericUpDown nuStation;
		/// <summary>
		/// Last station number loaded or saved by DoDataExchange; restored when the entry is empty,
		/// cannot be parsed, or fails the save check.
		/// </summary>
		private int iStation;
		private Button bDefault;

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label ModelMsg;
        private CheckBox ckWriteMode;
        private Label lbMode;
        private Label lbWriteComment;

        private string DefWriteCmd = "WriteCmd";
        private string DefStation = "Station";
        /// <summary>
        /// Highest digit allowed in the ones place of a station number; a value whose remainder by
        /// DefOctBase is above this, such as 28 (28 % 10 = 8), is treated as invalid.
        /// </summary>
        private int DefOct = 7;
        /// <summary>
        /// Step between runs of valid numbers: 0–7, 10–17, 20–27 and 30–37 each start at a multiple
        /// of this.
        /// </summary>
        private int DefOctBase = 10;

        public MachineControl()
		{
			// この呼び出しは Windows.Forms デザイナで必要です。
			InitializeComponent();

            // ↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓ エディットドライバインターフェイス用 ↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓↓
            // インスタンス化したタイミングでグループ名を設定する
            Group = "guimachinesio";
            ControlShow("lbComment", false);

            //文字列リソースファイル名を組み立てる
            string stringTable;
            // The resource base name is the namespace plus ".String", so the string table must be
            // in this namespace in the executing assembly.
            stringTable = this.GetType().Namespace + ".String";
            //文字列リソースファイルの読み込み
            ResourceManager resourceMng = new ResourceManager(stringTable, Assembly.GetExecutingAssembly());

            string header;		// PCタイプ
            string footer;		// 機種 
            string bufStr;		// 編集バッファ

            footer = resourceMng.GetString("Model");
            header = resourceMng.GetString("PC3");
            bufStr = header + " " + footer;
            // Each entry is a PC-type string followed by the shared Model string; the order of
            // these four adds matters for the four values that DoDataExchange passes to DDX_Combo.
            cbSeries.Items.Add(bufStr);

            header = resourceMng.GetString("PC2");
            bufStr = header + " " + footer;
            cbSeries.Items.Add(bufStr);

            header = resourceMng.GetString("PC3JT");
            bufStr = header + " " + footer;
            cbSeries.Items.Add(bufStr);

            header = resourceMng.GetString("PC10G");
            bufStr = header + " " + footer;
            cbSeries.Items.Add(bufStr);

            ModelMsg.Text = resourceMng.GetString("ModelMsg");

            // Registers the station and model label texts under the same property keys that
            // DoDataExchange uses.
            m_TitleTbl[string.Format("[node],{0}", DefStation)] = lbStation.Text;
            m_TitleTbl[string.Format("[node],{0}", "model")] = lbSeries.Text;
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。コード エディタで修正しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MachineControl));
            this.lbSeries = new System.Windows.Forms.Label();
            this.lbStation = new System.Windows.Forms.Label();
            this.cbSeries = new System.Windows.Forms.ComboBox();
            this.nuStation = new System.Windows.Forms.NumericUpDown();
            this.bDefault = new System.Windows.Forms.Button();
            this.ModelMsg = new System.Windows.Forms.Label();
            this.ckWriteMode = new System.Windows.Forms.CheckBox();
            this.lbMode = new System.Windows.Forms.Label();
            this.lbWriteComment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nuStation)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSeries
            // 
            this.lbSeries.AccessibleDescription = resources.GetString("lbSeries.AccessibleDescription");
            this.lbSeries.AccessibleName = resources.GetString("lbSeries.AccessibleName");
            this.lbSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSeries.Anchor")));
            this.lbSeries.AutoSize = ((bool)(resources.GetObject("lbSeries.AutoSize")));
            this.lbSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSeries.Dock")));
            this.lbSeries.Enabled = ((bool)(resources.GetObject("lbSeries.Enabled")));
            this.lbSeries.Font = ((System.Drawing.Font)(resources.GetObject("lbSeries.Font")));
            this.lbSeries.Image = ((System.Drawing.Image)(resources.GetObject("lbSeries.Image")));
            this.lbSeries.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.ImageAlign")));
            this.lbSeries.ImageIndex = ((int)(resources.GetObject("lbSeries.ImageIndex")));
            this.lbSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSeries.ImeMode")));
            this.lbSeries.Location = ((System.Drawing.Point)(resources.GetObject("lbSeries.Location")));
            this.lbSeries.Name = "lbSeries";
            this.lbSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSeries.RightToLeft")));
            this.lbSeries.Size = ((System.Drawing.Size)(resources.GetObject("lbSeries.Size")));
            this.lbSeries.TabIndex = ((int)(resources.GetObject("lbSeries.TabIndex")));
            this.lbSeries.Text = resources.GetString("lbSeries.Text");
            this.lbSeries.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.TextAlign")));
            this.lbSeries.Visible = ((bool)(resources.GetObject("lbSeries.Visible")));
            // 
            // lbStation
            // 
            this.lbStation.AccessibleDescription = resources.GetString("lbStation.AccessibleDescription");
            this.lbStation.AccessibleName = resources.GetString("lbStation.AccessibleName");
            this.lbStation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbStation.Anchor")));
            this.lbStation.AutoSize = ((bool)(resources.GetObject("lbStation.AutoSize")));
            this.lbStation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbStation.Dock")));
            this.lbStation.Enabled = ((bool)(resources.GetObject("lbStation.Enabled")));
            this.lbStation.Font = ((System.Drawing.Font)(resources.GetObject("lbStation.Font")));
            this.lbStation.Image = ((System.Drawing.Image)(resources.GetObject("lbStation.Image")));
            this.lbStation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbStation.ImageAlign")));
            this.lbStation.ImageIndex = ((int)(resources.GetObject("lbStation.ImageIndex")));
            this.lbStation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbStation.ImeMode")));
            this.lbStation.Location = ((System.Drawing.Point)(resources.GetObject("lbStation.Location")));
            this.lbStation.Name = "lbStation";
            this.lbStation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbStation.RightToLeft")));
            this.lbStation.Size = ((System.Drawing.Size)(resources.GetObject("lbStation.Size")));
            this.lbStation.TabIndex = ((int)(resources.GetObject("lbStation.TabIndex")));
            this.lbStation.Text = resources.GetString("lbStation.Text");
            this.lbStation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbStation.TextAlign")));
            this.lbStation.Visible = ((bool)(resources.GetObject("lbStation.Visible")));
            // 
            // cbSeries
            // 
            this.cbSeries.AccessibleDescription = resources.GetString("cbSeries.AccessibleDescription");
            this.cbSeries.AccessibleName = resources.GetString("cbSeries.AccessibleName");
            this.cbSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbSeries.Anchor")));
            this.cbSeries.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbSeries.BackgroundImage")));
            this.cbSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbSeries.Dock")));
            this.cbSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSeries.Enabled = ((bool)(resources.GetObject("cbSeries.Enabled")));
            this.cbSeries.Font = ((System.Drawing.Font)(resources.GetObject("cbSeries.Font")));
            this.cbSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbSeries.ImeMode")));
            this.cbSeries.IntegralHeight = ((bool)(resources.GetObject("cbSeries.IntegralHeight")));
            this.cbSeries.ItemHeight = ((int)(resources.GetObject("cbSeries.ItemHeight")));
            this.cbSeries.Location = ((System.Drawing.Point)(resources.GetObject("cbSeries.Location")));
            this.cbSeries.MaxDropDownItems = ((int)(resources.GetObject("cbSeries.MaxDropDownItems")));
            this.cbSeries.MaxLength = ((int)(resources.GetObject("cbSeries.MaxLength")));
            this.cbSeries.Name = "cbSeries";
            this.cbSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbSeries.RightToLeft")));
            this.cbSeries.Size = ((System.Drawing.Size)(resources.GetObject("cbSeries.Size")));
            this.cbSeries.TabIndex = ((int)(resources.GetObject("cbSeries.TabIndex")));
            this.cbSeries.Text = resources.GetString("cbSeries.Text");
            this.cbSeries.Visible = ((bool)(resources.GetObject("cbSeries.Visible")));
            // 
            // nuStation
            // 
            this.nuStation.AccessibleDescription = resources.GetString("nuStation.AccessibleDescription");
            this.nuStation.AccessibleName = resources.GetString("nuStation.AccessibleName");
            this.nuStation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nuStation.Anchor")));
            this.nuStation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nuStation.Dock")));
            this.nuStation.Enabled = ((bool)(resources.GetObject("nuStation.Enabled")));
            this.nuStation.Font = ((System.Drawing.Font)(resources.GetObject("nuStation.Font")));
            this.nuStation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nuStation.ImeMode")));
            this.nuStation.Location = ((System.Drawing.Point)(resources.GetObject("nuStation.Location")));
            this.nuStation.Maximum = new decimal(new int[] {
            37,
            0,
            0,
            0});
            this.nuStation.Name = "nuStation";
            this.nuStation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nuStation.RightToLeft")));
            this.nuStation.Size = ((System.Drawing.Size)(resources.GetObject("nuStation.Size")));
            this.nuStation.TabIndex = ((int)(resources.GetObject("nuStation.TabIndex")));
            this.nuStation.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nuStation.TextAlign")));
            this.nuStation.ThousandsSeparator = ((bool)(resources.GetObject("nuStation.ThousandsSeparator")));
            this.nuStation.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nuStation.UpDownAlign")));
            this.nuStation.Visible = ((bool)(resources.GetObject("nuStation.Visible")));
            this.nuStation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nuStation_KeyPress);
            this.nuStation.ValueChanged += new System.EventHandler(this.nuStation_ValueChanged);
            // 
            // bDefault
            // 
            this.bDefault.AccessibleDescription = resources.GetString("bDefault.AccessibleDescription");
            this.bDefault.AccessibleName = resources.GetString("bDefault.AccessibleName");
            this.bDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bDefault.Anchor")));
            this.bDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bDefault.BackgroundImage")));
            this.bDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bDefault.Dock")));
            this.bDefault.Enabled = ((bool)(resources.GetObject("bDefault.Enabled")));
            this.bDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bDefault.FlatStyle")));
            this.bDefault.Font = ((System.Drawing.Font)(resources.GetObject("bDefault.Font")));
            this.bDefault.Image = ((System.Drawing.Image)(resources.GetObject("bDefault.Image")));
            this.bDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDefault.ImageAlign")));
            this.bDefault.ImageIndex = ((int)(resources.GetObject("bDefault.ImageIndex")));
            this.bDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bDefault.ImeMode")));
            this.bDefault.Location = ((System.Drawing.Point)(resources.GetObject("bDefault.Location")));
            this.bDefault.Name = "bDefault";
            this.bDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bDefault.RightToLeft")));
            this.bDefault.Size = ((System.Drawing.Size)(resources.GetObject("bDefault.Size")));
            this.bDefault.TabIndex = ((int)(resources.GetObject("bDefault.TabIndex")));
            this.bDefault.Text = resources.GetString("bDefault.Text");
            this.bDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bDefault.TextAlign")));
            this.bDefault.Visible = ((bool)(resources.GetObject("bDefault.Visible")));
            this.bDefault.Click += new System.EventHandler(this.bDefault_Click);
            // 
            // ModelMsg
            // 
            this.ModelMsg.AccessibleDescription = resources.GetString("ModelMsg.AccessibleDescription");
            this.ModelMsg.AccessibleName = resources.GetString("ModelMsg.AccessibleName");
            this.ModelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ModelMsg.Anchor")));
            this.ModelMsg.AutoSize = ((bool)(resources.GetObject("ModelMsg.AutoSize")));
            this.ModelMsg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ModelMsg.Dock")));
            this.ModelMsg.Enabled = ((bool)(resources.GetObject("ModelMsg.Enabled")));
            this.ModelMsg.Font = ((System.Drawing.Font)(resources.GetObject("ModelMsg.Font")));
            this.ModelMsg.Image = ((System.Drawing.Image)(resources.GetObject("ModelMsg.Image")));
            this.ModelMsg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ModelMsg.ImageAlign")));
            this.ModelMsg.ImageIndex = ((int)(resources.GetObject("ModelMsg.ImageIndex")));
            this.ModelMsg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ModelMsg.ImeMode")));
            this.ModelMsg.Location = ((System.Drawing.Point)(resources.GetObject("ModelMsg.Location")));
            this.ModelMsg.Name = "ModelMsg";
            this.ModelMsg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ModelMsg.RightToLeft")));
            this.ModelMsg.Size = ((System.Drawing.Size)(resources.GetObject("ModelMsg.Size")));
            this.ModelMsg.TabIndex = ((int)(resources.GetObject("ModelMsg.TabIndex")));
            this.ModelMsg.Text = resources.GetString("ModelMsg.Text");
            this.ModelMsg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ModelMsg.TextAlign")));
            this.ModelMsg.Visible = ((bool)(resources.GetObject("ModelMsg.Visible")));
            // 
            // ckWriteMode
            // 
            this.ckWriteMode.AccessibleDescription = resources.GetString("ckWriteMode.AccessibleDescription");
            this.ckWriteMode.AccessibleName = resources.GetString("ckWriteMode.AccessibleName");
            this.ckWriteMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckWriteMode.Anchor")));
            this.ckWriteMode.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckWriteMode.Appearance")));
            this.ckWriteMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckWriteMode.BackgroundImage")));
            this.ckWriteMode.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckWriteMode.CheckAlign")));
            this.ckWriteMode.Checked = true;
            this.ckWriteMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckWriteMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckWriteMode.Dock")));
            this.ckWriteMode.Enabled = ((bool)(resources.GetObject("ckWriteMode.Enabled")));
            this.ckWriteMode.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckWriteMode.FlatStyle")));
            this.ckWriteMode.Font = ((System.Drawing.Font)(resources.GetObject("ckWriteMode.Font")));
            this.ckWriteMode.Image = ((System.Drawing.Image)(resources.GetObject("ckWriteMode.Image")));
            this.ckWriteMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckWriteMode.ImageAlign")));
            this.ckWriteMode.ImageIndex = ((int)(resources.GetObject("ckWriteMode.ImageIndex")));
            this.ckWriteMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckWriteMode.ImeMode")));
            this.ckWriteMode.Location = ((System.Drawing.Point)(resources.GetObject("ckWriteMode.Location")));
            this.ckWriteMode.Name = "ckWriteMode";
            this.ckWriteMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckWriteMode.RightToLeft")));
            this.ckWriteMode.Size = ((System.Drawing.Size)(resources.GetObject("ckWriteMode.Size")));
            this.ckWriteMode.TabIndex = ((int)(resources.GetObject("ckWriteMode.TabIndex")));
            this.ckWriteMode.Text = resources.GetString("ckWriteMode.Text");
            this.ckWriteMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckWriteMode.TextAlign")));
            this.ckWriteMode.Visible = ((bool)(resources.GetObject("ckWriteMode.Visible")));
            // 
            // lbMode
            // 
            this.lbMode.AccessibleDescription = resources.GetString("lbMode.AccessibleDescription");
            this.lbMode.AccessibleName = resources.GetString("lbMode.AccessibleName");
            this.lbMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMode.Anchor")));
            this.lbMode.AutoSize = ((bool)(resources.GetObject("lbMode.AutoSize")));
            this.lbMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMode.Dock")));
            this.lbMode.Enabled = ((bool)(resources.GetObject("lbMode.Enabled")));
            this.lbMode.Font = ((System.Drawing.Font)(resources.GetObject("lbMode.Font")));
            this.lbMode.Image = ((System.Drawing.Image)(resources.GetObject("lbMode.Image")));
            this.lbMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMode.ImageAlign")));
            this.lbMode.ImageIndex = ((int)(resources.GetObject("lbMode.ImageIndex")));
            this.lbMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMode.ImeMode")));
            this.lbMode.Location = ((System.Drawing.Point)(resources.GetObject("lbMode.Location")));
            this.lbMode.Name = "lbMode";
            this.lbMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMode.RightToLeft")));
            this.lbMode.Size = ((System.Drawing.Size)(resources.GetObject("lbMode.Size")));
            this.lbMode.TabIndex = ((int)(resources.GetObject("lbMode.TabIndex")));
            this.lbMode.Text = resources.GetString("lbMode.Text");
            this.lbMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMode.TextAlign")));
            this.lbMode.Visible = ((bool)(resources.GetObject("lbMode.Visible")));
            // 
            // lbWriteComment
            // 
            this.lbWriteComment.AccessibleDescription = resources.GetString("lbWriteComment.AccessibleDescription");
            this.lbWriteComment.AccessibleName = resources.GetString("lbWriteComment.AccessibleName");
            this.lbWriteComment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWriteComment.Anchor")));
            this.lbWriteComment.AutoSize = ((bool)(resources.GetObject("lbWriteComment.AutoSize")));
            this.lbWriteComment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWriteComment.Dock")));
            this.lbWriteComment.Enabled = ((bool)(resources.GetObject("lbWriteComment.Enabled")));
            this.lbWriteComment.Font = ((System.Drawing.Font)(resources.GetObject("lbWriteComment.Font")));
            this.lbWriteComment.Image = ((System.Drawing.Image)(resources.GetObject("lbWriteComment.Image")));
            this.lbWriteComment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWriteComment.ImageAlign")));
            this.lbWriteComment.ImageIndex = ((int)(resources.GetObject("lbWriteComment.ImageIndex")));
            this.lbWriteComment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWriteComment.ImeMode")));
            this.lbWriteComment.Location = ((System.Drawing.Point)(resources.GetObject("lbWriteComment.Location")));
            this.lbWriteComment.Name = "lbWriteComment";
            this.lbWriteComment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWriteComment.RightToLeft")));
            this.lbWriteComment.Size = ((System.Drawing.Size)(resources.GetObject("lbWriteComment.Size")));
            this.lbWriteComment.TabIndex = ((int)(resources.GetObject("lbWriteComment.TabIndex")));
            this.lbWriteComment.Text = resources.GetString("lbWriteComment.Text");
            this.lbWriteComment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWriteComment.TextAlign")));
            this.lbWriteComment.Visible = ((bool)(resources.GetObject("lbWriteComment.Visible")));
            // 
            // MachineControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbWriteComment);
            this.Controls.Add(this.lbMode);
            this.Controls.Add(this.ckWriteMode);
            this.Controls.Add(this.bDefault);
            this.Controls.Add(this.nuStation);
            this.Controls.Add(this.cbSeries);
            this.Controls.Add(this.lbSeries);
            this.Controls.Add(this.lbStation);
            this.Controls.Add(this.ModelMsg);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MachineControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.nuStation)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        
        #region メソッド
        #region 入力チェック
        //
        //  機能 ： ８進数の整数チェック
        //
        //
        // 引き数 ： strNumUD      NumericUpDown名
        //
        // ※ テキストのあるコントロールでチェック
        // 
        private bool MachineEntryChkNumOct(
                string strNumUD
            )
        {
            NumericUpDown numCtrl;
            numCtrl = (NumericUpDown)ControlGet(strNumUD);

            // The length limit comes from the number of digits in Maximum: with Maximum 37 it is
            // 2, so "100" is rejected before parsing.
            string szText = numCtrl.Maximum.ToString();

            if (numCtrl.Text.Length > szText.Length)
            {
                return false;
            }

            if (numCtrl.Text.Length <= 0)
            {
                return false;
            }

            decimal decVal = 0;
            try
            {
                decVal = System.Convert.ToDecimal(numCtrl.Text);
            }
            catch (Exception)
            {
                return false;
            }

            if ((decVal < numCtrl.Minimum) || (decVal > numCtrl.Maximum))
            {
                return false;
            }

            // Rejects a ones digit of 8 or 9: 27 passes (7 ≤ 7) and 28 fails (8 > 7).
            if ((decVal % DefOctBase) > DefOct)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the spin box on octal-style values by comparing the parsed text with Value and
        /// jumping over numbers that end in 8 or 9.
        /// </summary>
        private void nuStation_ValueChanged(object sender, EventArgs e)
        {
            if (nuStation.Text.Length <= 0)
            {
                nuStation.Value = iStation;
                return;
            }

            UInt32 uValue = (UInt32)nuStation.Maximum;

            try
            {
                uValue = UInt32.Parse(nuStation.Text);
            }
            catch (Exception)
            {
                nuStation.Text = iStation.ToString();

                return;
            }

            // 値が減少しているか
            if (uValue < nuStation.Value)
            {
                int i;
                for (i = 0; i < (int)nuStation.Maximum; i += DefOctBase)
                {
                    // Example: text 7 and Value 8 match at i = 0 (7 ≤ 7 < 10), so Value jumps to
                    // 10.
                    if ((i + DefOct <= uValue) && 
                        (uValue < (i + DefOctBase)))
                    {
                        nuStation.Value = i + DefOctBase;
                    }
                }

                return;
            }

            // 値が増加しているか
            if (uValue > nuStation.Value)
            {
                int i;
                for (i = 0; i < (int)nuStation.Maximum; i += DefOctBase)
                {
                    // Example: text 10 and Value 9 match at i = 0 (7 < 10 ≤ 10), so Value drops to
                    // 7.
                    if ((i + DefOct < uValue) &&
                        (uValue <= (i + DefOctBase)))
                    {
                        nuStation.Value = i + DefOct;
                    }
                }

                return;
            }
        }
        #endregion

        #region 各入力コントロールのＤＤＸ
        /// <summary>
        /// On save, a failed station check restores iStation and returns 65535 without writing any
        /// property; otherwise it exchanges model, station and write mode and returns 0.
        /// </summary>
        public override uint DoDataExchange(bool bSave)
        {
            bool bChecked;

            // ＤＤＸ前チェック
            //
            // ８進局番 ０≦数値≦３７
            if (bSave)
            {
                bChecked = MachineEntryChkNumOct(
                    "nuStation"
                );

                if (bChecked == false)
                {
                    nuStation.Value = iStation;
                    nuStation.Text = iStation.ToString();
                    return 65535;
                }
            }

            // コンボボックス「機種」の設定
            DDX_Combo(
                bSave, 
                cbSeries, string.Format("[node],{0}", "model"), 
                "0", "1", "2", "3"
            );

            // 局番
            DDX_Text(bSave, nuStation, string.Format("[node],{0}", DefStation));

            DDX_Check(bSave, ckWriteMode, string.Format("[node],{0}", DefWriteCmd));

            // Updated after both save and load, so later fallbacks use the value that was just
            // exchanged.
            iStation = (int)nuStation.Value;

            return (0);
        }

        // 機能 ： 規定値ボタンで初期値に戻す
        //
        private void bDefault_Click(object sender, System.EventArgs e)
        {
            SetDefaultValue(true);
        }

        // 機能 ： スピン編集ボックスのキーイベントをフックする
        private void nuStation_KeyPress(object sender, KeyPressEventArgs e)
        {
            // コントロールキーは検査しない
            if (e.KeyChar < (char)0x20)
            {
                // Lets control characters such as backspace through, so editing keys still work.
                return;
            }

            // 0-9以外は無効とする
            if ((e.KeyChar < '0') || ('9' < e.KeyChar))
            {
                // Marking the event handled discards the character; 8 and 9 still pass here and
                // are caught by the octal checks.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only nuStation with a value recorded in m_Event gets the octal check; other controls go
        /// to the base handler. Returns false when the text cannot be parsed, is out of range, or
        /// ends in 8 or 9.
        /// </summary>
        public override bool EventLeaveSpin(object sender)
        {
            if ((sender != nuStation) || (m_Event[sender] == null))
            {
                return base.EventLeaveSpin(sender);
            }
            bool bError = false;
            decimal value = 0;
            Control target = sender as Control;

            try {
                value = decimal.Parse(target.Text);
                if ((value < nuStation.Minimum) || (value > nuStation.Maximum) ||
                    ((value % DefOctBase) > DefOct)) {
                    bError = true;
                }
            }
            catch {
                bError = true;
            }

            if (bError)
            {
                // Exceptions while building the message are swallowed, and the finally block
                // writes back the value held in m_Event for this control in either case.
                try {
                    // 使用するリソースファイル名を組み立てる
                    string stringTable = this.GetType().Namespace + ".String";
                    ResourceManager resourceMng = new ResourceManager(stringTable, Assembly.GetExecutingAssembly());

                    // 編集ボックスに入力できる"数値の範囲"を、プロパティ画面に表示する
                    string szBufRange = string.Format(base.GetRangeFormat(),
                                                        nuStation.Minimum.ToString(),
                                                        nuStation.Maximum.ToString()) +
                                                            resourceMng.GetString("Octal");
                    // The message shows the Minimum to Maximum range through the base format, with
                    // the Octal resource string appended.
                    ShowRangeError(szBufRange);
                }
                catch {
                }
                finally {
                    // フォーカス移動前の正常値に戻す
                    DDX_Text(false, target, m_Event[sender].ToString());
                }
            }

            return (!bError);
        }

		/// <summary>
		/// Write mode is stored inverted: checked saves "0" and unchecked saves "1"; every other
		/// control uses the base behavior.
		/// </summary>
		public override void DDX_Check(bool bSave, Control ctl, string strPropertyName)
		{
			if ( ctl != ckWriteMode ) {
				// 規定値でコール
				base.DDX_Check(bSave, ctl, strPropertyName); 
				return;
			}

			if ( bSave ) {
				if ( ((CheckBox)ctl).Checked ) {
					m_api[strPropertyName] = "0";
				}
				else {
					m_api[strPropertyName] = "1";
				}

				return;
			}
			else {
				string sz = null;

				if ( m_api[strPropertyName] == null )
				{
					// When no value is stored, the default is fetched and written back so later
					// reads see it; if that is still null, the box keeps its current state.
					m_api.GetDefaultProperty(strPropertyName, ref sz);

					m_api[strPropertyName] = sz;
				}

				if ( m_api[strPropertyName] == null )
				{
					return;
				}

				// Only "1" clears the box; any other stored string leaves it checked.
				if ( m_api[strPropertyName].ToString() == "1" ) {
					((CheckBox)ctl).Checked = false;
				}
				else {
					((CheckBox)ctl).Checked = true;
				}


				// In summary mode, a visible box adds its caption with ON or OFF.
				if (m_IsSummary)
				{
					if ((ctl.Visible == true))
					{
						string szSummary;

						if (((CheckBox)ctl).Checked)
						{
							szSummary = "ON";
						}
						else
						{
							szSummary = "OFF";
						}

						// 概要に追加
						AddSummary(ctl.Text, szSummary);
					}
				}
			}
			return;
		}
        #endregion
        #endregion
	}
}
