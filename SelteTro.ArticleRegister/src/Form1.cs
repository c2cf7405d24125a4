/*
 * Collects a register workbook path, one of its sheet names and a price list path, then passes
 * them with the two checkbox options as one tuple to the match worker. The worker's progress
 * reports move the progress bar and append to the read-only log, and its completion event
 * re-enables the Match button. The chosen paths live in two fields that keep their value until a
 * later pick replaces them.
 */
using System.ComponentModel;
using MiniExcelLibs;
using SelteTro.ArticleRegister.Workers;

namespace SelteTro.ArticleRegister;

public partial class Form1 : Form
{
    /// <summary>
    /// Created once with the form and reused for every match; its two events are hooked up in the
    /// constructor.
    /// </summary>
    private readonly MatchWorker _matchWorker = new MatchWorker();
    private string _articleRegisterFilePath = string.Empty;
    private string _priceListFilePath = string.Empty;

    public Form1()
    {
        InitializeComponent();
        openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
        // Both file buttons share this one dialog, so this filter and starting folder apply to the
        // register and the price list alike.
        openFileDialog.InitialDirectory = Environment.CurrentDirectory;

        RichTextBox1.ReadOnly = true;
        RichTextBox1.BackColor = Color.White;

        ProgressBar1.Minimum = 0;
        ProgressBar1.Maximum = 100;

        // Hooked up once here, so each run reports through these same two handlers.
        _matchWorker.ProgressChanged += MatchWorker_ProgressChanged;
        _matchWorker.RunWorkerCompleted += MatchWorker_RunWorkerCompleted;
    }

    private void WriteLine(string text)
    {
        // The newline goes before the text, so even the first entry starts on a new line, and the
        // last logged line ends the box's text.
        RichTextBox1.AppendText("\n" + text);
        RichTextBox1.ScrollToCaret();
    }

    private void BtnSelectArticleRegister_Click(object sender, EventArgs e)
    {
        // A cancelled dialog keeps the earlier path and sheet list unchanged.
        if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            return;

        _articleRegisterFilePath = openFileDialog.FileName;
        WriteLine($"Artikelregister: '{_articleRegisterFilePath}'");

        // Rebuilt from the newly chosen workbook, so sheet names from an earlier file do not
        // remain; the first sheet is preselected when there is any.
        ComboBoxSheets.Items.Clear();
        ComboBoxSheets.Items.AddRange(MiniExcel.GetSheetNames(_articleRegisterFilePath).ToArray<object>());
        if (ComboBoxSheets.Items.Count > 0)
            ComboBoxSheets.SelectedIndex = 0;
    }

    private void BtnSelectPriceList_Click(object sender, EventArgs e)
    {
        if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            return;

        _priceListFilePath = openFileDialog.FileName;
        WriteLine($"Prislista: '{_priceListFilePath}'");
    }

    private void BtnMatch_Click(object sender, EventArgs e)
    {
        // Stays disabled until the completion handler runs, which keeps a second click from
        // starting another run meanwhile.
        BtnMatch.Enabled = false;
        ProgressBar1.Value = 0;
        // Tuple order is register path, price list path, sheet name (empty when none is selected),
        // add-missing-rows flag, asterisk flag; the worker must read the items in this order.
        _matchWorker.RunWorkerAsync(Tuple.Create(_articleRegisterFilePath, _priceListFilePath,
            ComboBoxSheets.SelectedItem as string ?? string.Empty, CheckBoxAddRows.Checked, CheckBoxAsterisk.Checked));
    }

    private void MatchWorker_ProgressChanged(object? sender, ProgressChangedEventArgs e)
    {
        // Written straight into a bar whose range is 0 to 100, set in the constructor.
        ProgressBar1.Value = e.ProgressPercentage;
        // Interpolation turns a null state into an empty log line rather than an error.
        WriteLine($"{e.UserState}");
    }

    private void MatchWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
    {
        // The only place the button is re-enabled; the tests poll this flag to know that a run has
        // ended.
        BtnMatch.Enabled = true;
    }
}
