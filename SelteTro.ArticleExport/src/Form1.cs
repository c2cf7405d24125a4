/*
 * Reads a chosen Excel article register and writes rows from the sheets the user ticks into three
 * export files: a customer price sheet, a product sheet and a semicolon-separated CSV. Selecting a
 * file stores its path and fills the sheet list; ticking sheets enables the export buttons. Each
 * export walks the ticked sheets, reads rows from A12 down to a row found by GetEndRowAddress,
 * maps them by column letter into model objects, and saves the file beside the register under a
 * timestamped name. Progress and results are appended to the read-only text box.
 */
using MiniExcelLibs;
using MiniExcelLibs.OpenXml;
using System.Globalization;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using SelteTro.ArticleExport.Models;

namespace SelteTro.ArticleExport;

public partial class Form1 : Form
{
    /// <summary>
    /// Shared by both Excel exports so the saved sheets carry no table style.
    /// </summary>
    private OpenXmlConfiguration _config;
    /// <summary>
    /// Set only by the file dialog. The exports, GetEndRowAddress and both path builders all read
    /// from it, so a file must be selected before any export runs.
    /// </summary>
    private string _articleRegisterFilePath = string.Empty;

    public Form1()
    {
        InitializeComponent();
        openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
        openFileDialog.InitialDirectory = Environment.CurrentDirectory;

        RichTextBox1.ReadOnly = true;
        RichTextBox1.BackColor = Color.White;

        ProgressBar1.Minimum = 0;
        ProgressBar1.Maximum = 100;
        _config = new OpenXmlConfiguration { TableStyles = TableStyles.None };
    }

    private void WriteLine(string text)
    {
        // The newline goes before the text, so each message starts on its own line and the box
        // never ends with an empty line.
        RichTextBox1.AppendText("\n" + text);
        RichTextBox1.ScrollToCaret();
    }


    private void BtnSelectArticleRegister_Click(object sender, EventArgs e)
    {
        var res = openFileDialog.ShowDialog(this);
        if (res != DialogResult.OK)
            return;

        // The bar only jumps from 1 to 100 around the load; it shows no steps in between.
        ProgressBar1.Value = 1;
        _articleRegisterFilePath = openFileDialog.FileName;

        WriteLine($"Läser in artikelregister från '{_articleRegisterFilePath}'.\nVänta..");

        // Sheet names are sorted with the default string comparer before being listed. None are
        // ticked, so the export buttons stay in whatever state the last ItemCheck left them.
        var sheets = MiniExcel.GetSheetNames(_articleRegisterFilePath).Order().ToArray();
        PopulateSheetsCheckListBox(sheets);

        ProgressBar1.Value = 100;

        WriteLine("Klar.");
    }

    private void PopulateSheetsCheckListBox(IEnumerable<string> sheets)
    {
        CheckListBoxSheets.Items.Clear();
        foreach (var sheet in sheets)
        {
            CheckListBoxSheets.Items.Add(sheet, false);
        }
    }


    private void BtnExportCustomerPriceList_Click(object sender, EventArgs e)
    {
        var customerPrices = new List<CustomerPrice>();

        foreach (var checkedSheet in CheckListBoxSheets.CheckedItems)
        {
            var sheetName = checkedSheet as string;
            WriteLine($"Hanterar {sheetName}...");
            // A non-string item gives a null name, which is logged as an empty name and then
            // skipped.
            if (string.IsNullOrWhiteSpace(sheetName))
                continue;

            var endAddress = GetEndRowAddress(sheetName);
            // Rows are dynamic objects keyed by column letter. Only rows whose column B holds a P
            // in any case are priced. For example, "p" and "AP" match, while blank or "X" do not.
            foreach (var row in MiniExcel.QueryRange(
                         _articleRegisterFilePath, startCell: "A12", endCell: endAddress, sheetName: sheetName).ToList()
                         .Where(x => !string.IsNullOrWhiteSpace(x.B) && (x.B as string)?.ToUpper().Contains("P")))
            {
                // Column AD is scaled by 0.8, so a cell value of 250 gives a Price of 200. If the
                // box is ticked, Reference comes from column E; otherwise it comes from column F.
                var customerPrice = new CustomerPrice
                {
                    LotPrice = Convert.ToDecimal(row.Y),
                    Price = Convert.ToDecimal(row.AD * 0.8), // 20% Rabbat regel 1/3/2025
                    PriceDiscount= Convert.ToDecimal(row.AH),
                    Reference = CheckBoxSupplierArticleNumber.Checked ? row.E?.ToString() : row.F?.ToString(),
                    PriceGroupId = "4"
                };

                customerPrices.Add(customerPrice);
            }
        }

        // The file name has minute resolution, so a second export within the same minute
        // overwrites the first.
        var filePath = GetExportFilePath("KundPris_PS");
        WriteLine($"Exporterar fil till '{filePath}'");

        MiniExcel.SaveAs(filePath, customerPrices, overwriteFile: true, sheetName: "Sheet1", configuration: _config,
            printHeader: true);
        WriteLine("Klar!");
    }

    /// <summary>
    /// Finds the first cell on the sheet whose value is exactly the string "SLUT". Returns null
    /// when no such cell exists.
    /// </summary>
    private string? GetEndRowAddress(string sheetName)
    {
        var itemData = MiniExcel.Query(_articleRegisterFilePath, startCell: "A1", sheetName: sheetName).Cast<IDictionary<string, object>>();
        var columns = MiniExcel.GetColumns(_articleRegisterFilePath, startCell: "A1", sheetName: sheetName);
        // i is the zero-based position of the row in the query result, and it is used directly as
        // the row number.
        var endAddressRow = itemData.SelectMany((x, i) =>
            x.Select(r => new { row = i, r }).Where(e => e.r.Value is string && e.r.Value as string == "SLUT")).FirstOrDefault();
        if (endAddressRow == null)
            return null;

        // Pairs the sheet's last column with that row. For example, if SLUT is found at i = 50 and
        // the last column is BN, this returns "BN50".
        return $"{columns.Last()}{endAddressRow.row}";
    }

    private void CheckListBoxSheets_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (sender is not CheckedListBox checkListBox)
            return;

        // ItemCheck fires before the check state changes, so CheckedItems still counts the item
        // being unchecked. With two items ticked, unchecking one leaves Count at 2, and the
        // buttons stay enabled. Unchecking the only ticked item gives 1, which disables them.
        var enabled = e.NewValue == CheckState.Checked || checkListBox.CheckedItems.Count > 1;

        BtnExportCustomerPriceList.Enabled = enabled;
        BtnExportProductList.Enabled = enabled;
        BtnExportSpecterProductsList.Enabled = enabled;
    }



    private string GetExportFilePath(string name)
    {
        var directory = new FileInfo(_articleRegisterFilePath).Directory?.FullName;
        // Puts the file in the register's folder, with a minute-stamped prefix.
        return $"{directory}\\{DateTime.Now.ToString("yyyy-MM-dd HHmm")} {name}.xlsx";
    }

    private string GetCsvExportFilePath(string name)
    {
        var directory = new FileInfo(_articleRegisterFilePath).Directory?.FullName;
        return $"{directory}\\{DateTime.Now.ToString("yyyy-MM-dd HHmm")} {name}.csv";
    }

    private void BtnExportProductList_Click(object sender, EventArgs e)
    {
        var productPrices = new List<ProductPrice>();
        foreach (var checkedSheet in CheckListBoxSheets.CheckedItems)
        {
            var sheetName = checkedSheet as string;
            WriteLine($"Hanterar {sheetName}...");
            if (string.IsNullOrWhiteSpace(sheetName))
                continue;

            var endAddress = GetEndRowAddress(sheetName);
            foreach (var row in MiniExcel.QueryRange(
                         _articleRegisterFilePath, startCell: "A12", endCell: endAddress, sheetName: sheetName).ToList()
                         .Where(x => !string.IsNullOrWhiteSpace(x.B)))
            {
                // Takes the first string among BM, BL, BK, BJ and BI, then keeps its last
                // comma-separated part. For example, "A,B,C" gives "C". Non-string cells are
                // passed over, and if none is a string the result is empty.
                var category = (row.BM as string ?? row.BL as string ?? row.BK as string ?? row.BJ as string ?? row.BI as string)?.Split(',').LastOrDefault() ?? string.Empty;

                // Status X or AD later maps to 0; any other value, lowercase included after
                // ToUpper, maps to 1.
                var status = (row.B as string)?.ToUpper();

                var productPrice = new ProductPrice
                {
                    Reference = CheckBoxSupplierArticleNumber.Checked ? row.E?.ToString() : row.F?.ToString(),
                    ProductName = row.G as string,
                    Ean = row.K == null ? string.Empty : $"{row.K}",
                    CategoryId = category,
                    Price = Convert.ToDecimal(row.AD * 0.8),  // 20% Rabbat regel 1/3/2025
                    VAT = "SE Standard Rate (25%)",
                    LotPrice = Convert.ToDecimal(row.Y),
                    Status = status == "X" || status == "AD" ? 0 : 1,
                    ShortDescription = row.G as string,
                    Supplier = row.AT as string,
                    ProductNameEN = row.I as string,
                    ShortDescriptionEN = row.I as string,
                    Brand = row.AR as string,
                    ProductImageUrl = string.Empty
                };

                productPrices.Add(productPrice);
            }
        }

        var filePath = GetExportFilePath("Artiklar_PS");
        WriteLine($"Exporterar fil till '{filePath}'");

        MiniExcel.SaveAs(filePath, productPrices, overwriteFile: true, sheetName: "Sheet1", configuration: _config, printHeader: true);
        WriteLine("Klar!");
    }

    private void BtnExportSpecterProductsList_Click(object sender, EventArgs e)
    {
        var items = new List<SpecterItem>();
        foreach (var checkedSheet in CheckListBoxSheets.CheckedItems)
        {
            var sheetName = checkedSheet as string;
            WriteLine($"Hanterar {sheetName}...");
            if (string.IsNullOrWhiteSpace(sheetName))
                continue;

            var endAddress = GetEndRowAddress(sheetName);
            foreach (var row in MiniExcel.QueryRange(
                         _articleRegisterFilePath, startCell: "A12", endCell: endAddress, sheetName: sheetName).ToList()
                         .Where(x => !string.IsNullOrWhiteSpace(x.B)))
            {
                // Interpolation turns a null cell into an empty string, so status is never null
                // here. Only AD marks an item inactive in this export.
                var status = $"{row.B}".ToUpper();

				var item = new SpecterItem
				{
					ArticleGroupId = Convert.ToInt32(row.BN),
                    ArticleNumber = $"{row.F}",
                    ArticleType = "GW",
                    BarCode = $"{row.K}",
                    Country = $"{row.AS}",
                    Description = $"{row.G}",
                    DescriptionEN = $"{row.I}",
                    Inactive = status == "AD" ? 1 : 0,
					ResellerDiscountPrice = Convert.ToDecimal(row.Y),
                    ResellerPriceExVat = Convert.ToDecimal(row.AG),
					ResellerPriceIncVat = Convert.ToDecimal(row.AJ),
					RetailPriceExVat = Convert.ToDecimal(row.AB),
					PriceExVat = Convert.ToDecimal(row.Y),
					SupplierArticleNumber = $"{row.E}",
                    SupplierId = Convert.ToInt32(row.BG),
                    SuppliersPurchasePrice = Convert.ToDecimal(row.Q),
                    UnitId = 1
                };

                items.Add(item);
            }
        }

        var filePath = GetCsvExportFilePath("Specter");
        WriteLine($"Exporterar fil till '{filePath}'");

        // Passing false as the second argument truncates any existing file with the same name
        // instead of appending to it.
        using (var writer = new StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("windows-1252")))
        {
            // Numbers are formatted with the current culture, but the delimiter is fixed to a
            // semicolon.
            var csvConfig = new CsvConfiguration(CultureInfo.CurrentCulture);
            csvConfig.Delimiter = ";";
            csvConfig.Encoding = System.Text.Encoding.GetEncoding("windows-1252");
            using (var csv = new CsvWriter(writer, csvConfig, leaveOpen: false))
            {
                csv.WriteRecords(items);
            }
        }
        WriteLine("Klar!");
    }
}
