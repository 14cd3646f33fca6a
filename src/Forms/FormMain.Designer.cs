namespace AlmeRio.Forms
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            SearchDirLabel = new Label();
            SearchDirTextBox = new TextBox();
            SearchDirButton = new Button();
            SearchExtensionLabel = new Label();
            SubDirCheckBox = new CheckBox();
            GeneralGroupBox = new GroupBox();
            DateTimeCharCountTextBox = new TextBox();
            DateTimeCharCountLabel = new Label();
            FromPositionTextBox = new TextBox();
            FromPositionLabel = new Label();
            EncodingComboBox = new ComboBox();
            EncodingLabel = new Label();
            SearchExtensionTextBox = new TextBox();
            DateTimeGroupBox = new GroupBox();
            ToDateTimePicker = new DateTimePicker();
            ToLabel = new Label();
            FromDateTimePicker = new DateTimePicker();
            FromLabel = new Label();
            DateTimeCheckBox = new CheckBox();
            KeywordGroupBox = new GroupBox();
            AndRadioButton = new RadioButton();
            OrRadioButton = new RadioButton();
            KeywordLabel = new Label();
            KeywordTextBox = new TextBox();
            KeywordCheckBox = new CheckBox();
            ExecButton = new Button();
            GeneralGroupBox.SuspendLayout();
            DateTimeGroupBox.SuspendLayout();
            KeywordGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // SearchDirLabel
            // 
            SearchDirLabel.Location = new Point(7, 16);
            SearchDirLabel.Margin = new Padding(4, 0, 4, 0);
            SearchDirLabel.Name = "SearchDirLabel";
            SearchDirLabel.Size = new Size(95, 23);
            SearchDirLabel.TabIndex = 1;
            SearchDirLabel.Text = "検索フォルダ(&F)";
            SearchDirLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SearchDirTextBox
            // 
            SearchDirTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SearchDirTextBox.Location = new Point(109, 16);
            SearchDirTextBox.Name = "SearchDirTextBox";
            SearchDirTextBox.Size = new Size(384, 23);
            SearchDirTextBox.TabIndex = 2;
            // 
            // SearchDirButton
            // 
            SearchDirButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SearchDirButton.Location = new Point(499, 16);
            SearchDirButton.Name = "SearchDirButton";
            SearchDirButton.Size = new Size(33, 23);
            SearchDirButton.TabIndex = 2;
            SearchDirButton.Text = "...";
            SearchDirButton.UseVisualStyleBackColor = true;
            SearchDirButton.Click += SearchDirButton_Click;
            // 
            // SearchExtensionLabel
            // 
            SearchExtensionLabel.Location = new Point(7, 47);
            SearchExtensionLabel.Margin = new Padding(4, 0, 4, 0);
            SearchExtensionLabel.Name = "SearchExtensionLabel";
            SearchExtensionLabel.Size = new Size(95, 23);
            SearchExtensionLabel.TabIndex = 3;
            SearchExtensionLabel.Text = "検索拡張子(&E)";
            SearchExtensionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SubDirCheckBox
            // 
            SubDirCheckBox.Location = new Point(6, 77);
            SubDirCheckBox.Name = "SubDirCheckBox";
            SubDirCheckBox.Size = new Size(126, 23);
            SubDirCheckBox.TabIndex = 7;
            SubDirCheckBox.Text = "サブフォルダを含む(&S)";
            SubDirCheckBox.UseVisualStyleBackColor = true;
            // 
            // GeneralGroupBox
            // 
            GeneralGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            GeneralGroupBox.Controls.Add(DateTimeCharCountTextBox);
            GeneralGroupBox.Controls.Add(DateTimeCharCountLabel);
            GeneralGroupBox.Controls.Add(FromPositionTextBox);
            GeneralGroupBox.Controls.Add(FromPositionLabel);
            GeneralGroupBox.Controls.Add(EncodingComboBox);
            GeneralGroupBox.Controls.Add(EncodingLabel);
            GeneralGroupBox.Controls.Add(SearchExtensionTextBox);
            GeneralGroupBox.Controls.Add(SearchDirLabel);
            GeneralGroupBox.Controls.Add(SubDirCheckBox);
            GeneralGroupBox.Controls.Add(SearchDirTextBox);
            GeneralGroupBox.Controls.Add(SearchDirButton);
            GeneralGroupBox.Controls.Add(SearchExtensionLabel);
            GeneralGroupBox.Location = new Point(12, 12);
            GeneralGroupBox.Name = "GeneralGroupBox";
            GeneralGroupBox.Size = new Size(545, 194);
            GeneralGroupBox.TabIndex = 0;
            GeneralGroupBox.TabStop = false;
            GeneralGroupBox.Text = "基本設定";
            // 
            // DateTimeCharCountTextBox
            // 
            DateTimeCharCountTextBox.Location = new Point(109, 159);
            DateTimeCharCountTextBox.Name = "DateTimeCharCountTextBox";
            DateTimeCharCountTextBox.Size = new Size(56, 23);
            DateTimeCharCountTextBox.TabIndex = 11;
            DateTimeCharCountTextBox.KeyPress += PositionTextBox_KeyPress;
            // 
            // DateTimeCharCountLabel
            // 
            DateTimeCharCountLabel.Location = new Point(8, 158);
            DateTimeCharCountLabel.Name = "DateTimeCharCountLabel";
            DateTimeCharCountLabel.Size = new Size(94, 23);
            DateTimeCharCountLabel.TabIndex = 10;
            DateTimeCharCountLabel.Text = "日時文字数(&L)";
            DateTimeCharCountLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FromPositionTextBox
            // 
            FromPositionTextBox.Location = new Point(109, 125);
            FromPositionTextBox.Name = "FromPositionTextBox";
            FromPositionTextBox.Size = new Size(56, 23);
            FromPositionTextBox.TabIndex = 9;
            FromPositionTextBox.KeyPress += PositionTextBox_KeyPress;
            // 
            // FromPositionLabel
            // 
            FromPositionLabel.Location = new Point(7, 125);
            FromPositionLabel.Name = "FromPositionLabel";
            FromPositionLabel.Size = new Size(95, 23);
            FromPositionLabel.TabIndex = 8;
            FromPositionLabel.Text = "日時開始位置(&P)";
            FromPositionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // EncodingComboBox
            // 
            EncodingComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EncodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            EncodingComboBox.FormattingEnabled = true;
            EncodingComboBox.ItemHeight = 15;
            EncodingComboBox.Location = new Point(397, 50);
            EncodingComboBox.Name = "EncodingComboBox";
            EncodingComboBox.Size = new Size(136, 23);
            EncodingComboBox.TabIndex = 6;
            EncodingComboBox.SelectedIndexChanged += EncodingComboBox_SelectedIndexChanged;
            // 
            // EncodingLabel
            // 
            EncodingLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EncodingLabel.Location = new Point(310, 50);
            EncodingLabel.Margin = new Padding(4, 0, 4, 0);
            EncodingLabel.Name = "EncodingLabel";
            EncodingLabel.Size = new Size(80, 23);
            EncodingLabel.TabIndex = 5;
            EncodingLabel.Text = "文字コード(&C)";
            EncodingLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SearchExtensionTextBox
            // 
            SearchExtensionTextBox.Location = new Point(109, 48);
            SearchExtensionTextBox.Name = "SearchExtensionTextBox";
            SearchExtensionTextBox.Size = new Size(56, 23);
            SearchExtensionTextBox.TabIndex = 4;
            SearchExtensionTextBox.Leave += SearchExtensionTextBox_Leave;
            // 
            // DateTimeGroupBox
            // 
            DateTimeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DateTimeGroupBox.Controls.Add(ToDateTimePicker);
            DateTimeGroupBox.Controls.Add(ToLabel);
            DateTimeGroupBox.Controls.Add(FromDateTimePicker);
            DateTimeGroupBox.Controls.Add(FromLabel);
            DateTimeGroupBox.Controls.Add(DateTimeCheckBox);
            DateTimeGroupBox.Location = new Point(12, 212);
            DateTimeGroupBox.Name = "DateTimeGroupBox";
            DateTimeGroupBox.Size = new Size(545, 113);
            DateTimeGroupBox.TabIndex = 12;
            DateTimeGroupBox.TabStop = false;
            DateTimeGroupBox.Text = "日時範囲";
            // 
            // ToDateTimePicker
            // 
            ToDateTimePicker.CustomFormat = "yyyy/MM/dd HH:mm";
            ToDateTimePicker.Format = DateTimePickerFormat.Custom;
            ToDateTimePicker.Location = new Point(109, 79);
            ToDateTimePicker.Name = "ToDateTimePicker";
            ToDateTimePicker.ShowUpDown = true;
            ToDateTimePicker.Size = new Size(145, 23);
            ToDateTimePicker.TabIndex = 17;
            // 
            // ToLabel
            // 
            ToLabel.Location = new Point(7, 81);
            ToLabel.Name = "ToLabel";
            ToLabel.Size = new Size(80, 23);
            ToLabel.TabIndex = 16;
            ToLabel.Text = "終了日時(&T)";
            ToLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FromDateTimePicker
            // 
            FromDateTimePicker.CustomFormat = "yyyy/MM/dd HH:mm";
            FromDateTimePicker.Format = DateTimePickerFormat.Custom;
            FromDateTimePicker.Location = new Point(109, 48);
            FromDateTimePicker.Name = "FromDateTimePicker";
            FromDateTimePicker.ShowUpDown = true;
            FromDateTimePicker.Size = new Size(145, 23);
            FromDateTimePicker.TabIndex = 15;
            // 
            // FromLabel
            // 
            FromLabel.Location = new Point(7, 48);
            FromLabel.Name = "FromLabel";
            FromLabel.Size = new Size(80, 23);
            FromLabel.TabIndex = 14;
            FromLabel.Text = "開始日時(&F)";
            FromLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DateTimeCheckBox
            // 
            DateTimeCheckBox.Location = new Point(10, 22);
            DateTimeCheckBox.Name = "DateTimeCheckBox";
            DateTimeCheckBox.Size = new Size(160, 23);
            DateTimeCheckBox.TabIndex = 13;
            DateTimeCheckBox.Text = "日時範囲を使用する(&U)";
            DateTimeCheckBox.UseVisualStyleBackColor = true;
            DateTimeCheckBox.CheckedChanged += DateTimeCheckBox_CheckedChanged;
            // 
            // KeywordGroupBox
            // 
            KeywordGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            KeywordGroupBox.Controls.Add(AndRadioButton);
            KeywordGroupBox.Controls.Add(OrRadioButton);
            KeywordGroupBox.Controls.Add(KeywordLabel);
            KeywordGroupBox.Controls.Add(KeywordTextBox);
            KeywordGroupBox.Controls.Add(KeywordCheckBox);
            KeywordGroupBox.Location = new Point(12, 331);
            KeywordGroupBox.Name = "KeywordGroupBox";
            KeywordGroupBox.Size = new Size(545, 150);
            KeywordGroupBox.TabIndex = 18;
            KeywordGroupBox.TabStop = false;
            KeywordGroupBox.Text = "キーワード";
            // 
            // AndRadioButton
            // 
            AndRadioButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            AndRadioButton.AutoSize = true;
            AndRadioButton.Location = new Point(442, 48);
            AndRadioButton.Name = "AndRadioButton";
            AndRadioButton.Size = new Size(90, 19);
            AndRadioButton.TabIndex = 22;
            AndRadioButton.TabStop = true;
            AndRadioButton.Text = "AND検索(A)";
            AndRadioButton.UseVisualStyleBackColor = true;
            // 
            // OrRadioButton
            // 
            OrRadioButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OrRadioButton.AutoSize = true;
            OrRadioButton.Location = new Point(442, 26);
            OrRadioButton.Name = "OrRadioButton";
            OrRadioButton.Size = new Size(82, 19);
            OrRadioButton.TabIndex = 21;
            OrRadioButton.TabStop = true;
            OrRadioButton.Text = "OR検索(O)";
            OrRadioButton.UseVisualStyleBackColor = true;
            // 
            // KeywordLabel
            // 
            KeywordLabel.Location = new Point(7, 48);
            KeywordLabel.Margin = new Padding(4, 0, 4, 0);
            KeywordLabel.Name = "KeywordLabel";
            KeywordLabel.Size = new Size(276, 23);
            KeywordLabel.TabIndex = 23;
            KeywordLabel.Tag = "19";
            KeywordLabel.Text = "キーワード 改行区切りで複数設定可(&K)";
            KeywordLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // KeywordTextBox
            // 
            KeywordTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            KeywordTextBox.Location = new Point(10, 74);
            KeywordTextBox.Multiline = true;
            KeywordTextBox.Name = "KeywordTextBox";
            KeywordTextBox.ScrollBars = ScrollBars.Both;
            KeywordTextBox.Size = new Size(522, 62);
            KeywordTextBox.TabIndex = 24;
            // 
            // KeywordCheckBox
            // 
            KeywordCheckBox.Location = new Point(10, 22);
            KeywordCheckBox.Name = "KeywordCheckBox";
            KeywordCheckBox.Size = new Size(160, 23);
            KeywordCheckBox.TabIndex = 19;
            KeywordCheckBox.Text = "キーワード検索を使用する(&U)";
            KeywordCheckBox.UseVisualStyleBackColor = true;
            KeywordCheckBox.CheckedChanged += KeywordCheckBox_CheckedChanged;
            // 
            // ExecButton
            // 
            ExecButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ExecButton.Location = new Point(454, 487);
            ExecButton.Name = "ExecButton";
            ExecButton.Size = new Size(103, 23);
            ExecButton.TabIndex = 25;
            ExecButton.Text = "実行(&R)";
            ExecButton.UseVisualStyleBackColor = true;
            ExecButton.Click += ExecButton_Click;
            // 
            // FormMain
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(569, 522);
            Controls.Add(ExecButton);
            Controls.Add(KeywordGroupBox);
            Controls.Add(DateTimeGroupBox);
            Controls.Add(GeneralGroupBox);
            Font = new Font("Yu Gothic UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            Name = "FormMain";
            Text = "AlmeRio V1.0.0";
            FormClosing += FormMain_FormClosing;
            GeneralGroupBox.ResumeLayout(false);
            GeneralGroupBox.PerformLayout();
            DateTimeGroupBox.ResumeLayout(false);
            KeywordGroupBox.ResumeLayout(false);
            KeywordGroupBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Label SearchDirLabel;
        private TextBox SearchDirTextBox;
        private Button SearchDirButton;
        private Label SearchExtensionLabel;
        private CheckBox SubDirCheckBox;
        private GroupBox GeneralGroupBox;
        private GroupBox DateTimeGroupBox;
        private CheckBox DateTimeCheckBox;
        private DateTimePicker FromDateTimePicker;
        private Label FromLabel;
        private DateTimePicker ToDateTimePicker;
        private Label ToLabel;
        private TextBox SearchExtensionTextBox;
        private GroupBox KeywordGroupBox;
        private CheckBox KeywordCheckBox;
        private Label KeywordLabel;
        private TextBox KeywordTextBox;
        private Button ExecButton;
        private Label EncodingLabel;
        private ComboBox EncodingComboBox;
        private TextBox DateTimeCharCountTextBox;
        private Label DateTimeCharCountLabel;
        private TextBox FromPositionTextBox;
        private Label FromPositionLabel;
        private RadioButton AndRadioButton;
        private RadioButton OrRadioButton;
    }
}
