namespace SelteTro.ArticleExport;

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
        this.BtnSelectArticleRegister = new System.Windows.Forms.Button();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.ToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.BtnExportProductList = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.RichTextBox1 = new System.Windows.Forms.RichTextBox();
        this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
        this.BtnExportCustomerPriceList = new System.Windows.Forms.Button();
        this.CheckListBoxSheets = new System.Windows.Forms.CheckedListBox();
        this.CheckBoxSupplierArticleNumber = new System.Windows.Forms.CheckBox();
        this.BtnExportSpecterProductsList = new System.Windows.Forms.Button();
        this.statusStrip1.SuspendLayout();
        this.SuspendLayout();
        //
        // BtnSelectArticleRegister
        //
        this.BtnSelectArticleRegister.Location = new System.Drawing.Point(128, 10);
        this.BtnSelectArticleRegister.Name = "BtnSelectArticleRegister";
        this.BtnSelectArticleRegister.Size = new System.Drawing.Size(173, 38);
        this.BtnSelectArticleRegister.TabIndex = 11;
        this.BtnSelectArticleRegister.Text = "Välj fil";
        this.BtnSelectArticleRegister.UseVisualStyleBackColor = true;
        this.BtnSelectArticleRegister.Click += new System.EventHandler(this.BtnSelectArticleRegister_Click);
        //
        // openFileDialog
        //
        this.openFileDialog.FileName = "openFileDialog1";
        //
        // statusStrip1
        //
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolStripStatusLabel });
        this.statusStrip1.Location = new System.Drawing.Point(0, 383);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(731, 22);
        this.statusStrip1.TabIndex = 14;
        this.statusStrip1.Text = "statusStrip1";
        //
        // ToolStripStatusLabel
        //
        this.ToolStripStatusLabel.Name = "ToolStripStatusLabel";
        this.ToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
        //
        // BtnExportProductList
        //
        this.BtnExportProductList.Enabled = false;
        this.BtnExportProductList.Location = new System.Drawing.Point(307, 54);
        this.BtnExportProductList.Name = "BtnExportProductList";
        this.BtnExportProductList.Size = new System.Drawing.Size(173, 38);
        this.BtnExportProductList.TabIndex = 13;
        this.BtnExportProductList.Text = "PS: Exportera produkter";
        this.BtnExportProductList.UseVisualStyleBackColor = true;
        this.BtnExportProductList.Click += new System.EventHandler(this.BtnExportProductList_Click);
        //
        // label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 22);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(80, 15);
        this.label1.TabIndex = 18;
        this.label1.Text = "Artikelregister";
        //
        // RichTextBox1
        //
        this.RichTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.RichTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.RichTextBox1.Location = new System.Drawing.Point(212, 98);
        this.RichTextBox1.Name = "RichTextBox1";
        this.RichTextBox1.Size = new System.Drawing.Size(507, 238);
        this.RichTextBox1.TabIndex = 17;
        this.RichTextBox1.Text = "";
        //
        // ProgressBar1
        //
        this.ProgressBar1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
        this.ProgressBar1.Location = new System.Drawing.Point(12, 348);
        this.ProgressBar1.Name = "ProgressBar1";
        this.ProgressBar1.Size = new System.Drawing.Size(707, 23);
        this.ProgressBar1.TabIndex = 16;
        //
        // BtnExportCustomerPriceList
        //
        this.BtnExportCustomerPriceList.Enabled = false;
        this.BtnExportCustomerPriceList.Location = new System.Drawing.Point(128, 54);
        this.BtnExportCustomerPriceList.Name = "BtnExportCustomerPriceList";
        this.BtnExportCustomerPriceList.Size = new System.Drawing.Size(173, 38);
        this.BtnExportCustomerPriceList.TabIndex = 21;
        this.BtnExportCustomerPriceList.Text = "PS: Exportera kundpris";
        this.BtnExportCustomerPriceList.UseVisualStyleBackColor = true;
        this.BtnExportCustomerPriceList.Click += new System.EventHandler(this.BtnExportCustomerPriceList_Click);
        //
        // CheckListBoxSheets
        //
        this.CheckListBoxSheets.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        this.CheckListBoxSheets.FormattingEnabled = true;
        this.CheckListBoxSheets.Location = new System.Drawing.Point(12, 98);
        this.CheckListBoxSheets.Name = "CheckListBoxSheets";
        this.CheckListBoxSheets.Size = new System.Drawing.Size(194, 238);
        this.CheckListBoxSheets.TabIndex = 22;
        this.CheckListBoxSheets.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckListBoxSheets_ItemCheck);
        //
        // CheckBoxSupplierArticleNumber
        //
        this.CheckBoxSupplierArticleNumber.AutoSize = true;
        this.CheckBoxSupplierArticleNumber.Location = new System.Drawing.Point(320, 21);
        this.CheckBoxSupplierArticleNumber.Name = "CheckBoxSupplierArticleNumber";
        this.CheckBoxSupplierArticleNumber.Size = new System.Drawing.Size(116, 19);
        this.CheckBoxSupplierArticleNumber.TabIndex = 23;
        this.CheckBoxSupplierArticleNumber.Text = "Använd lev. artnr";
        this.CheckBoxSupplierArticleNumber.UseVisualStyleBackColor = true;
        //
        // BtnExportSpecterProductsList
        //
        this.BtnExportSpecterProductsList.Enabled = false;
        this.BtnExportSpecterProductsList.Location = new System.Drawing.Point(486, 54);
        this.BtnExportSpecterProductsList.Name = "BtnExportSpecterProductsList";
        this.BtnExportSpecterProductsList.Size = new System.Drawing.Size(173, 38);
        this.BtnExportSpecterProductsList.TabIndex = 24;
        this.BtnExportSpecterProductsList.Text = "SP: Exportera produkter";
        this.BtnExportSpecterProductsList.UseVisualStyleBackColor = true;
        this.BtnExportSpecterProductsList.Click += new System.EventHandler(this.BtnExportSpecterProductsList_Click);
        //
        // Form1
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(731, 405);
        this.Controls.Add(this.BtnExportSpecterProductsList);
        this.Controls.Add(this.CheckBoxSupplierArticleNumber);
        this.Controls.Add(this.CheckListBoxSheets);
        this.Controls.Add(this.BtnExportCustomerPriceList);
        this.Controls.Add(this.BtnSelectArticleRegister);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.BtnExportProductList);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.RichTextBox1);
        this.Controls.Add(this.ProgressBar1);
        this.Name = "Form1";
        this.Text = "SelteTro.ArticleExport";
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private Button BtnSelectArticleRegister;
    private OpenFileDialog openFileDialog;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel ToolStripStatusLabel;
    private Button BtnExportProductList;
    private Label label1;
    private RichTextBox RichTextBox1;
    private ProgressBar ProgressBar1;
    private Button BtnExportCustomerPriceList;
    private CheckedListBox CheckListBoxSheets;
    private CheckBox CheckBoxSupplierArticleNumber;
    private Button BtnExportSpecterProductsList;
}
