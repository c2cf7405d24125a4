namespace SelteTro.ArticleRegister;

partial class Form1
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
        this.label1 = new System.Windows.Forms.Label();
        this.BtnSelectArticleRegister = new System.Windows.Forms.Button();
        this.ComboBoxSheets = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.BtnSelectPriceList = new System.Windows.Forms.Button();
        this.BtnMatch = new System.Windows.Forms.Button();
        this.CheckBoxAddRows = new System.Windows.Forms.CheckBox();
        this.CheckBoxAsterisk = new System.Windows.Forms.CheckBox();
        this.RichTextBox1 = new System.Windows.Forms.RichTextBox();
        this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.SuspendLayout();
        //
        // label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 22);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(80, 15);
        this.label1.TabIndex = 0;
        this.label1.Text = "Artikelregister";
        //
        // BtnSelectArticleRegister
        //
        this.BtnSelectArticleRegister.Location = new System.Drawing.Point(128, 10);
        this.BtnSelectArticleRegister.Name = "BtnSelectArticleRegister";
        this.BtnSelectArticleRegister.Size = new System.Drawing.Size(173, 38);
        this.BtnSelectArticleRegister.TabIndex = 1;
        this.BtnSelectArticleRegister.Text = "Välj fil";
        this.BtnSelectArticleRegister.UseVisualStyleBackColor = true;
        this.BtnSelectArticleRegister.Click += new System.EventHandler(this.BtnSelectArticleRegister_Click);
        //
        // ComboBoxSheets
        //
        this.ComboBoxSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxSheets.Location = new System.Drawing.Point(307, 18);
        this.ComboBoxSheets.Name = "ComboBoxSheets";
        this.ComboBoxSheets.Size = new System.Drawing.Size(194, 23);
        this.ComboBoxSheets.TabIndex = 2;
        //
        // label2
        //
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(12, 66);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(52, 15);
        this.label2.TabIndex = 3;
        this.label2.Text = "Prislista";
        //
        // BtnSelectPriceList
        //
        this.BtnSelectPriceList.Location = new System.Drawing.Point(128, 54);
        this.BtnSelectPriceList.Name = "BtnSelectPriceList";
        this.BtnSelectPriceList.Size = new System.Drawing.Size(173, 38);
        this.BtnSelectPriceList.TabIndex = 4;
        this.BtnSelectPriceList.Text = "Välj fil";
        this.BtnSelectPriceList.UseVisualStyleBackColor = true;
        this.BtnSelectPriceList.Click += new System.EventHandler(this.BtnSelectPriceList_Click);
        //
        // BtnMatch
        //
        this.BtnMatch.Location = new System.Drawing.Point(546, 54);
        this.BtnMatch.Name = "BtnMatch";
        this.BtnMatch.Size = new System.Drawing.Size(173, 38);
        this.BtnMatch.TabIndex = 7;
        this.BtnMatch.Text = "Matcha";
        this.BtnMatch.UseVisualStyleBackColor = true;
        this.BtnMatch.Click += new System.EventHandler(this.BtnMatch_Click);
        //
        // CheckBoxAddRows
        //
        this.CheckBoxAddRows.AutoSize = true;
        this.CheckBoxAddRows.Location = new System.Drawing.Point(12, 104);
        this.CheckBoxAddRows.Name = "CheckBoxAddRows";
        this.CheckBoxAddRows.Size = new System.Drawing.Size(170, 19);
        this.CheckBoxAddRows.TabIndex = 5;
        this.CheckBoxAddRows.Text = "Lägg till saknade artiklar";
        this.CheckBoxAddRows.UseVisualStyleBackColor = true;
        //
        // CheckBoxAsterisk
        //
        this.CheckBoxAsterisk.AutoSize = true;
        this.CheckBoxAsterisk.Location = new System.Drawing.Point(220, 104);
        this.CheckBoxAsterisk.Name = "CheckBoxAsterisk";
        this.CheckBoxAsterisk.Size = new System.Drawing.Size(190, 19);
        this.CheckBoxAsterisk.TabIndex = 6;
        this.CheckBoxAsterisk.Text = "\"*\" i beskrivningen ger AD";
        this.CheckBoxAsterisk.UseVisualStyleBackColor = true;
        //
        // RichTextBox1
        //
        this.RichTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.RichTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.RichTextBox1.Location = new System.Drawing.Point(12, 134);
        this.RichTextBox1.Name = "RichTextBox1";
        this.RichTextBox1.Size = new System.Drawing.Size(707, 202);
        this.RichTextBox1.TabIndex = 8;
        this.RichTextBox1.Text = "";
        //
        // ProgressBar1
        //
        this.ProgressBar1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
        this.ProgressBar1.Location = new System.Drawing.Point(12, 348);
        this.ProgressBar1.Name = "ProgressBar1";
        this.ProgressBar1.Size = new System.Drawing.Size(707, 23);
        this.ProgressBar1.TabIndex = 9;
        //
        // openFileDialog
        //
        this.openFileDialog.FileName = "openFileDialog1";
        //
        // Form1
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(731, 383);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.BtnSelectArticleRegister);
        this.Controls.Add(this.ComboBoxSheets);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.BtnSelectPriceList);
        this.Controls.Add(this.BtnMatch);
        this.Controls.Add(this.CheckBoxAddRows);
        this.Controls.Add(this.CheckBoxAsterisk);
        this.Controls.Add(this.RichTextBox1);
        this.Controls.Add(this.ProgressBar1);
        this.Name = "Form1";
        this.Text = "SelteTro.ArticleRegister";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private Label label1;
    private Button BtnSelectArticleRegister;
    private ComboBox ComboBoxSheets;
    private Label label2;
    private Button BtnSelectPriceList;
    private Button BtnMatch;
    private CheckBox CheckBoxAddRows;
    private CheckBox CheckBoxAsterisk;
    private RichTextBox RichTextBox1;
    private ProgressBar ProgressBar1;
    private OpenFileDialog openFileDialog;
}
