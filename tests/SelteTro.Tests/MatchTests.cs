/*
 * Runs the register form's match as a user would, on a generated register and price list, then
 * waits for the button to come back and inspects the log and the dated copy. The tests cover
 * status marking, rows added above SLUT, the asterisk option, a price list without a price column
 * and an unknown sheet; every run also checks that the original register file is byte for byte
 * unchanged.
 */
using System.Diagnostics;
using MiniExcelLibs;
using OfficeOpenXml;
using SelteTro.ArticleRegister;
using Xunit;
using static SelteTro.Tests.Workbooks;

namespace SelteTro.Tests;

public class MatchTests
{
    /// <summary>
    /// The supplier number goes in E, the name in G and the price in Q, which is column 17.
    /// </summary>
    private static Dictionary<string, object> Article(string supplierNumber, string name, double price) =>
        new() { ["E"] = supplierNumber, ["G"] = name, ["Q"] = price };

    /// <summary>
    /// Prices are strings with a decimal comma, as in "80,00".
    /// </summary>
    private static Dictionary<string, object> PriceListRow(string articleNumber, string altArticleNumber, string name, string price) =>
        new() { ["ArticleNumber"] = articleNumber, ["AltArticleNumber"] = altArticleNumber, ["EAN"] = "",
                ["DescriptionSV"] = name, ["DescriptionEN"] = "", ["Price"] = price };

    /// <summary>
    /// Writes a register sheet "Blad1" and a price list, runs "Matcha" in the register form as a
    /// user would and waits until the button is enabled again. Returns the log and the sheet of
    /// the dated copy, if one was written; the register itself must stay as it was.
    /// </summary>
    private static (string Log, ExcelWorksheet? Copy) Match(Dictionary<string, object>[] articles,
        Dictionary<string, object>[] priceList, bool addRows = false, bool asterisk = false, string sheet = "Blad1")
    {
        var folder = NewFolder();
        var register = Register(folder, ("Blad1", articles));
        var priceListPath = Path.Combine(folder, "Prislista.xlsx");
        MiniExcel.SaveAs(priceListPath, priceList);
        // Kept to prove later that the match writes a dated copy and leaves the register itself
        // untouched.
        var registerBytes = File.ReadAllBytes(register);

        using var form = new Form1();
        form.Show();
        // Application.Run installs this context; the worker reports back through it.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        SetField(form, "_articleRegisterFilePath", register);
        SetField(form, "_priceListFilePath", priceListPath);
        var sheets = Field<ComboBox>(form, "ComboBoxSheets");
        sheets.Items.Add(sheet);
        sheets.SelectedIndex = 0;
        Field<CheckBox>(form, "CheckBoxAddRows").Checked = addRows;
        Field<CheckBox>(form, "CheckBoxAsterisk").Checked = asterisk;
        var button = Field<Button>(form, "BtnMatch");

        button.PerformClick();
        var watch = Stopwatch.StartNew();
        // DoEvents lets the worker's posted progress and completion callbacks run on this thread;
        // the one-minute cap turns a hung run into a failed assert instead of a hung test.
        while (!button.Enabled && watch.Elapsed < TimeSpan.FromMinutes(1))
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        Assert.True(button.Enabled);
        Assert.Equal(registerBytes, File.ReadAllBytes(register));
        // Null when no copy was written, as with an unknown sheet.
        var copy = Directory.GetFiles(folder, "????-??-?? ???? Artikelregister.xlsx").SingleOrDefault();
        return (Field<RichTextBox>(form, "RichTextBox1").Text,
            copy == null ? null : new ExcelPackage(new FileInfo(copy)).Workbook.Worksheets["Blad1"]);
    }

    [Fact]
    public void MatchMarksPriceNameAndMissingArticles()
    {
        // Same name and price as the list with an earlier status P, so the match must clear its
        // status.
        var blank = Article("LEV4", "Samma", 15);
        blank["B"] = "P";
        var (log, copy) = Match(
            new[] { Article("LEV1", "Namn1", 50), Article("LEV2", "Gammalt", 20), Article("LEV3", "Borta", 10), blank,
                    new() { ["B"] = "X", ["G"] = "Rubrik" } },
            new[] { PriceListRow("LEV1", "ART1", "Namn1", "80,00"), PriceListRow("LEV2", "ART2", "Nytt namn", "20,00"),
                    PriceListRow("LEV4", "", "Samma", "15,00") });

        Assert.Contains("LEV3: AD (inte med i prislistan)", log);
        Assert.Contains("Skapar nytt artikelregister", log);
        // Traced row by row: LEV1's price changed, giving P; LEV2's name changed, giving A; LEV3
        // is absent from the list, giving AD; unchanged LEV4 loses its P; the row without a
        // supplier number keeps X; SLUT follows.
        Assert.Equal(new[] { "P", "A", "AD", "", "X", "SLUT" },
            Enumerable.Range(FirstArticleRow, 6).Select(row => $"{copy!.Cells[row, 2].Value}"));
        // The list price "80,00" replaces 50 in Q.
        Assert.Equal(80m, Convert.ToDecimal(copy!.Cells[FirstArticleRow, 17].Value));
        Assert.Equal("Nytt namn", copy.Cells[FirstArticleRow + 1, 7].Value);
    }

    [Fact]
    public void MissingArticlesAreAddedAboveSlutOnlyWhenAsked()
    {
        var articles = new[] { Article("LEV1", "Namn1", 50), Article("LEV2", "Namn2", 20) };
        var priceList = new[] { PriceListRow("LEV1", "", "Namn1", "50,00"), PriceListRow("NY1", "NYALT1", "Ny artikel", "99,50") };
        // Two articles from row 12 put SLUT on row 14, where the new article must land.
        var slutRow = FirstArticleRow + 2;

        var (log, copy) = Match(articles, priceList, addRows: true);

        Assert.Contains("Skapar NY1/NYALT1, Ny artikel, 99,50", log);
        // The new row gets status AKP, the alternative number in E, the article number in F, the
        // name in G, and "99,50" read as 99.5 in Q.
        Assert.Equal(new object[] { "AKP", "NYALT1", "NY1", "Ny artikel", 99.5 },
            new[] { 2, 5, 6, 7, 17 }.Select(column => copy!.Cells[slutRow, column].Value));
        // SLUT moves down one row to make room.
        Assert.Equal("SLUT", copy!.Cells[slutRow + 1, 2].Value);

        (_, copy) = Match(articles, priceList, addRows: false);

        // Without the option, SLUT stays where it was.
        Assert.Equal("SLUT", copy!.Cells[slutRow, 2].Value);
    }

    [Fact]
    public void AsteriskInDescriptionMeansADOnlyWhenAsked()
    {
        var articles = new[] { Article("LEV1", "Namn", 10) };
        var priceList = new[] { PriceListRow("LEV1", "", "Namn *", "10,00") };

        var (_, copy) = Match(articles, priceList, asterisk: true);
        // With the option on, the asterisk in the list name marks the article AD.
        Assert.Equal("AD", copy!.Cells[FirstArticleRow, 2].Value);

        (_, copy) = Match(articles, priceList, asterisk: false);
        // With it off, the changed name alone gives status A and the name is taken over with its
        // asterisk.
        Assert.Equal("A", copy!.Cells[FirstArticleRow, 2].Value);
        Assert.Equal("Namn *", copy.Cells[FirstArticleRow, 7].Value);
    }

    [Fact]
    public void PriceListWithoutPriceColumnStillUpdatesAndSavesTheRegister()
    {
        var row = PriceListRow("LEV1", "", "Nytt namn", "");
        // The whole Price column is removed, not just left empty.
        row.Remove("Price");

        var (log, copy) = Match(new[] { Article("LEV1", "Namn", 10) }, new[] { row });

        Assert.DoesNotContain("Fel:", log);
        Assert.Equal("Nytt namn", copy!.Cells[FirstArticleRow, 7].Value);
        // The name is still updated while the old price of 10 stays, and no error is logged.
        Assert.Equal(10.0, copy.Cells[FirstArticleRow, 17].Value);
    }

    [Fact]
    public void UnknownSheetIsReportedAndNothingIsWritten()
    {
        var (log, copy) = Match(new[] { Article("LEV1", "Namn", 10) }, new[] { PriceListRow("LEV1", "", "Namn", "10,00") },
            sheet: "Saknas");

        // The unknown sheet is logged with the register's path, and no copy is written.
        Assert.Matches(@"Sheet 'Saknas' not found in '.*Artikelregister\.xlsx'\.", log);
        Assert.Null(copy);
    }
}
