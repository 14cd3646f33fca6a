namespace AlmeRio.Forms;

partial class FormResult
{
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResult));
        GrepConditionsGroupBox = new GroupBox();
        GrepConditionsTextBox = new TextBox();
        ResultGroupBox = new GroupBox();
        ResultCountLabel = new Label();
        ResultDataGridView = new DataGridView();
        MenuStrip = new MenuStrip();
        FileToolStripMenuItem = new ToolStripMenuItem();
        SaveToolStripMenuItem = new ToolStripMenuItem();
        SearchToolStripMenuItem = new ToolStripMenuItem();
        SearchResultToolStripMenuItem = new ToolStripMenuItem();
        GuidanceLabel = new Label();
        GrepConditionsGroupBox.SuspendLayout();
        ResultGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)ResultDataGridView).BeginInit();
        MenuStrip.SuspendLayout();
        SuspendLayout();
        // 
        // GrepConditionsGroupBox
        // 
        GrepConditionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        GrepConditionsGroupBox.Controls.Add(GrepConditionsTextBox);
        GrepConditionsGroupBox.Location = new Point(13, 28);
        GrepConditionsGroupBox.Margin = new Padding(4);
        GrepConditionsGroupBox.Name = "GrepConditionsGroupBox";
        GrepConditionsGroupBox.Padding = new Padding(4);
        GrepConditionsGroupBox.Size = new Size(907, 152);
        GrepConditionsGroupBox.TabIndex = 1;
        GrepConditionsGroupBox.TabStop = false;
        GrepConditionsGroupBox.Text = "検索条件";
        // 
        // GrepConditionsTextBox
        // 
        GrepConditionsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        GrepConditionsTextBox.BackColor = Color.White;
        GrepConditionsTextBox.Location = new Point(7, 23);
        GrepConditionsTextBox.Multiline = true;
        GrepConditionsTextBox.Name = "GrepConditionsTextBox";
        GrepConditionsTextBox.ReadOnly = true;
        GrepConditionsTextBox.ScrollBars = ScrollBars.Both;
        GrepConditionsTextBox.Size = new Size(893, 122);
        GrepConditionsTextBox.TabIndex = 2;
        GrepConditionsTextBox.WordWrap = false;
        // 
        // ResultGroupBox
        // 
        ResultGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ResultGroupBox.Controls.Add(ResultCountLabel);
        ResultGroupBox.Controls.Add(ResultDataGridView);
        ResultGroupBox.Location = new Point(13, 187);
        ResultGroupBox.Name = "ResultGroupBox";
        ResultGroupBox.Size = new Size(907, 366);
        ResultGroupBox.TabIndex = 3;
        ResultGroupBox.TabStop = false;
        ResultGroupBox.Text = "検索結果";
        // 
        // ResultCountLabel
        // 
        ResultCountLabel.AutoSize = true;
        ResultCountLabel.Location = new Point(6, 24);
        ResultCountLabel.Name = "ResultCountLabel";
        ResultCountLabel.Size = new Size(50, 15);
        ResultCountLabel.TabIndex = 4;
        ResultCountLabel.Text = "件数：X";
        // 
        // ResultDataGridView
        // 
        ResultDataGridView.AllowUserToAddRows = false;
        ResultDataGridView.AllowUserToDeleteRows = false;
        ResultDataGridView.AllowUserToResizeRows = false;
        ResultDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ResultDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        ResultDataGridView.Location = new Point(7, 42);
        ResultDataGridView.Name = "ResultDataGridView";
        ResultDataGridView.ReadOnly = true;
        ResultDataGridView.RowTemplate.Height = 21;
        ResultDataGridView.Size = new Size(893, 318);
        ResultDataGridView.TabIndex = 5;
        // 
        // MenuStrip
        // 
        MenuStrip.Items.AddRange(new ToolStripItem[] { FileToolStripMenuItem, SearchToolStripMenuItem });
        MenuStrip.Location = new Point(0, 0);
        MenuStrip.Name = "MenuStrip";
        MenuStrip.Size = new Size(933, 24);
        MenuStrip.TabIndex = 0;
        MenuStrip.Text = "menuStrip1";
        // 
        // FileToolStripMenuItem
        // 
        FileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { SaveToolStripMenuItem });
        FileToolStripMenuItem.Name = "FileToolStripMenuItem";
        FileToolStripMenuItem.Size = new Size(67, 20);
        FileToolStripMenuItem.Text = "ファイル(&F)";
        // 
        // SaveToolStripMenuItem
        // 
        SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
        SaveToolStripMenuItem.Size = new Size(205, 22);
        SaveToolStripMenuItem.Text = "検索結果保存(&A) (Ctrl+S)";
        SaveToolStripMenuItem.Click += SaveToolStripMenuItem_Click;
        // 
        // SearchToolStripMenuItem
        // 
        SearchToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { SearchResultToolStripMenuItem });
        SearchToolStripMenuItem.Name = "SearchToolStripMenuItem";
        SearchToolStripMenuItem.Size = new Size(57, 20);
        SearchToolStripMenuItem.Text = "検索(&S)";
        // 
        // SearchResultToolStripMenuItem
        // 
        SearchResultToolStripMenuItem.Name = "SearchResultToolStripMenuItem";
        SearchResultToolStripMenuItem.Size = new Size(219, 22);
        SearchResultToolStripMenuItem.Text = "検索結果検索(&F) （Ctrl+F）";
        SearchResultToolStripMenuItem.Click += SearchResultToolStripMenuItem_Click;
        // 
        // GuidanceLabel
        // 
        GuidanceLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        GuidanceLabel.AutoSize = true;
        GuidanceLabel.Location = new Point(12, 559);
        GuidanceLabel.Name = "GuidanceLabel";
        GuidanceLabel.Size = new Size(35, 15);
        GuidanceLabel.TabIndex = 4;
        GuidanceLabel.Text = "XXXX";
        // 
        // FormResult
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(933, 583);
        Controls.Add(GuidanceLabel);
        Controls.Add(ResultGroupBox);
        Controls.Add(GrepConditionsGroupBox);
        Controls.Add(MenuStrip);
        Font = new Font("Yu Gothic UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
        Icon = (Icon)resources.GetObject("$this.Icon");
        KeyPreview = true;
        MainMenuStrip = MenuStrip;
        Margin = new Padding(4);
        Name = "FormResult";
        Text = "FormResult";
        FormClosing += FormResult_FormClosing;
        Load += FormResult_Load;
        Shown += FormResult_Shown;
        KeyDown += FormResult_KeyDown;
        GrepConditionsGroupBox.ResumeLayout(false);
        GrepConditionsGroupBox.PerformLayout();
        ResultGroupBox.ResumeLayout(false);
        ResultGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)ResultDataGridView).EndInit();
        MenuStrip.ResumeLayout(false);
        MenuStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private GroupBox GrepConditionsGroupBox;
    private TextBox GrepConditionsTextBox;
    private GroupBox ResultGroupBox;
    private DataGridView ResultDataGridView;
    private Label ResultCountLabel;
    private MenuStrip MenuStrip;
    private ToolStripMenuItem FileToolStripMenuItem;
    private ToolStripMenuItem SaveToolStripMenuItem;
    private ToolStripMenuItem SearchToolStripMenuItem;
    private ToolStripMenuItem SearchResultToolStripMenuItem;
    private Label GuidanceLabel;
}
