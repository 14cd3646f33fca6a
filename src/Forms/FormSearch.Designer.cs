namespace AlmeRio.Forms
{
partial class FormSearch
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label SearchLabel;
    private System.Windows.Forms.TextBox SearchTextBox;
    private System.Windows.Forms.Button SearchDownButton;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.CheckBox MatchCaseCheckBox;
    private System.Windows.Forms.CheckBox ExactMatchCheckBox;
    private System.Windows.Forms.Button SearchUpButton;

    /// <summary>
    ///  Clean up any resources being used.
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
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSearch));
            this.SearchLabel = new System.Windows.Forms.Label();
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.SearchDownButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.MatchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.ExactMatchCheckBox = new System.Windows.Forms.CheckBox();
            this.SearchUpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SearchLabel
            // 
            this.SearchLabel.Location = new System.Drawing.Point(9, 9);
            this.SearchLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new System.Drawing.Size(59, 20);
            this.SearchLabel.TabIndex = 0;
            this.SearchLabel.Text = "条件(&N)";
            this.SearchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Location = new System.Drawing.Point(66, 9);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new System.Drawing.Size(392, 23);
            this.SearchTextBox.TabIndex = 1;
            // 
            // SearchDownButton
            // 
            this.SearchDownButton.Location = new System.Drawing.Point(365, 72);
            this.SearchDownButton.Name = "SearchDownButton";
            this.SearchDownButton.Size = new System.Drawing.Size(93, 23);
            this.SearchDownButton.TabIndex = 2;
            this.SearchDownButton.Text = "次を検索(&D)";
            this.SearchDownButton.UseVisualStyleBackColor = true;
            this.SearchDownButton.Click += new System.EventHandler(this.SearchDownButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(365, 101);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(93, 23);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "閉じる(&X)";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // MatchCaseCheckBox
            // 
            this.MatchCaseCheckBox.AutoSize = true;
            this.MatchCaseCheckBox.Location = new System.Drawing.Point(12, 40);
            this.MatchCaseCheckBox.Name = "MatchCaseCheckBox";
            this.MatchCaseCheckBox.Size = new System.Drawing.Size(171, 19);
            this.MatchCaseCheckBox.TabIndex = 4;
            this.MatchCaseCheckBox.Text = "大文字・小文字を区別する(&C)";
            this.MatchCaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // ExactMatchCheckBox
            // 
            this.ExactMatchCheckBox.AutoSize = true;
            this.ExactMatchCheckBox.Location = new System.Drawing.Point(12, 65);
            this.ExactMatchCheckBox.Name = "ExactMatchCheckBox";
            this.ExactMatchCheckBox.Size = new System.Drawing.Size(110, 19);
            this.ExactMatchCheckBox.TabIndex = 5;
            this.ExactMatchCheckBox.Text = "完全一致のみ(&P)";
            this.ExactMatchCheckBox.UseVisualStyleBackColor = true;
            // 
            // SearchUpButton
            // 
            this.SearchUpButton.Location = new System.Drawing.Point(365, 43);
            this.SearchUpButton.Name = "SearchUpButton";
            this.SearchUpButton.Size = new System.Drawing.Size(93, 23);
            this.SearchUpButton.TabIndex = 6;
            this.SearchUpButton.Text = "前を検索(&U)";
            this.SearchUpButton.UseVisualStyleBackColor = true;
            this.SearchUpButton.Click += new System.EventHandler(this.SearchUpButton_Click);
            // 
            // FormSearch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(467, 132);
            this.Controls.Add(this.SearchUpButton);
            this.Controls.Add(this.ExactMatchCheckBox);
            this.Controls.Add(this.MatchCaseCheckBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SearchDownButton);
            this.Controls.Add(this.SearchTextBox);
            this.Controls.Add(this.SearchLabel);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormSearch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSearch_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion
}
}
