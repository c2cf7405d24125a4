/*
 * Drives the export form end to end: builds a register of two sheets, sets the form's private path
 * and supplier checkbox by reflection, checks both sheets, clicks one export button and reads back
 * the single dated file it writes. Each test covers one button and checks which statuses are taken
 * and how prices, references, categories and the inactive flag come out.
 */
using MiniExcelLibs;
using SelteTro.ArticleExport;
using Xunit;
using static SelteTro.Tests.Workbooks;

namespace SelteTro.Tests;

public class ExportTests
{
    /// <summary>
    /// Status goes in B, the supplier number "L" plus the article number in E, the article number
    /// in F, a name in G, the price in AD and 50 in Y.
    /// </summary>
    private static Dictionary<string, object> Article(string status, string articleNumber, double price = 100) =>
        new() { ["B"] = status, ["E"] = "L" + articleNumber, ["F"] = articleNumber, ["G"] = "Namn " + articleNumber, ["AD"] = price, ["Y"] = 50.0 };

    /// <summary>
    /// Opens the export form as Program does, on a register of two sheets, checks both sheets,
    /// clicks the button and returns the one file it wrote beside the register.
    /// </summary>
    private static string Export(string buttonName, string fileEnding, bool supplierArticleNumber,
        Dictionary<string, object>[] sheet1, Dictionary<string, object>[] sheet2)
    {
        var folder = NewFolder();
        var register = Register(folder, ("Blad1", sheet1), ("Blad2", sheet2));

        using var form = new Form1();
        form.Show();
        SetField(form, "_articleRegisterFilePath", register);
        Field<CheckBox>(form, "CheckBoxSupplierArticleNumber").Checked = supplierArticleNumber;
        var sheets = Field<CheckedListBox>(form, "CheckListBoxSheets");
        sheets.Items.AddRange(new object[] { "Blad1", "Blad2" });
        var button = Field<Button>(form, buttonName);
        // The export button starts disabled and must become enabled only after sheets are checked.
        Assert.False(button.Enabled);
        sheets.SetItemChecked(0, true);
        sheets.SetItemChecked(1, true);
        Assert.True(button.Enabled);

        button.PerformClick();

        // The export runs within the click, so the log already ends with "Klar!" when PerformClick
        // returns.
        Assert.EndsWith("Klar!", Field<RichTextBox>(form, "RichTextBox1").Text);
        // The pattern matches ten characters with dashes, a space, four characters and the ending;
        // the register in the same folder does not match, so Single proves exactly one export was
        // written.
        return Assert.Single(Directory.GetFiles(folder, $"????-??-?? ???? {fileEnding}"));
    }

    private static List<IDictionary<string, object>> ReadSheet(string path) =>
        MiniExcel.Query(path, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();

    [Fact]
    public void CustomerPricesTakeRowsWithPAndDiscountTheirPrice()
    {
        var file = Export("BtnExportCustomerPriceList", "KundPris_PS.xlsx", false,
            new[] { Article("P", "A1"), Article("X", "A2"), Article("", "A3") },
            new[] { Article("AP", "B1", 10) });

        var rows = ReadSheet(file);

        Assert.Equal(new[] { "A1", "B1" }, rows.Select(r => $"{r["Referens"]}"));
        // Only the P and AP rows are taken, and each price is cut by a fifth: 100 gives 80 and 10
        // gives 8.
        Assert.Equal(new[] { 80m, 8m }, rows.Select(r => Convert.ToDecimal(r["Pris"])));
        // Partipris comes from column Y.
        Assert.Equal(50m, Convert.ToDecimal(rows[0]["Partipris"]));
    }

    [Fact]
    public void ProductsTakeEveryStatusWithTheirDeepestCategory()
    {
        var first = Article("A", "A1");
        first["K"] = "0123";
        first["BI"] = "3";
        first["BJ"] = "3,12";
        first["BK"] = "3,12,45";
        var second = Article("P", "B1");
        second["BI"] = "7";

        var file = Export("BtnExportProductList", "Artiklar_PS.xlsx", true,
            new[] { first, Article("X", "A2"), Article("", "A3"), Article("AD", "A4") },
            new[] { second });

        var rows = ReadSheet(file);

        // Every row with a status is taken, X and AD included; the empty-status row A3 is dropped,
        // and Referens comes from E because the supplier number option is on.
        Assert.Equal(new[] { "LA1", "LA2", "LA4", "LB1" }, rows.Select(r => $"{r["Referens"]}"));
        // Status is 1 for A and P and 0 for X and AD.
        Assert.Equal(new[] { 1, 0, 0, 1 }, rows.Select(r => Convert.ToInt32(r["Status"])));
        // The deepest filled category wins: "3,12,45" in BK gives 45, while a row with only BI "7"
        // gives 7.
        Assert.Equal(new[] { "45", "7" }, new[] { rows[0], rows[3] }.Select(r => $"{r["Kategori"]}"));
        // The EAN from K keeps its leading zero, so it is kept as text.
        Assert.Equal("0123", $"{rows[0]["Ean"]}");
    }

    [Fact]
    public void SpecterProductsAreInactiveOnlyForAD()
    {
        var file = Export("BtnExportSpecterProductsList", "Specter.csv", false,
            new[] { Article("AD", "A1"), Article("X", "A2") },
            new[] { Article("P", "B1") });

        var windows1252 = System.Text.Encoding.GetEncoding("windows-1252");
        var lines = File.ReadAllLines(file, windows1252);

        Assert.Equal("Artikelnummer;Benämning;Artikeltyp;Artikelgrupp id;Enhet id;Inaktiverad;Tillverkningsland;"
            + "Benämning (Engelska);Leverantör id;Leverantör Artikelnummer;Leverantörs inköpspris;Försäljningspris ex moms;"
            + "Inventeringspris;Rabattpris (ÅF);ÅF-pris ex moms;ÅF-pris inkl. moms;Streckkod", lines[0]);
        // Fields are split on semicolons, so Inaktiverad is index 5.
        var fields = lines.Skip(1).Select(line => line.Split(';')).ToList();
        Assert.Equal(new[] { "A1", "A2", "B1" }, fields.Select(f => f[0]));
        // Only the AD article is flagged inactive; X and P both give 0.
        Assert.Equal(new[] { "1", "0", "0" }, fields.Select(f => f[5]));
        // windows-1252 as configured: no byte order mark before the header, and "ä" is one byte.
        var start = windows1252.GetBytes("Artikelnummer;Benämning");
        Assert.Equal(start, File.ReadAllBytes(file).Take(start.Length));
    }
}
