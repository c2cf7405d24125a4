/*
 * Describes one article row for CsvHelper. Each property is bound through its Name attribute to a
 * Swedish column header, so one object maps to one CSV record in either direction. Columns typed
 * int or decimal must hold values that convert to those types. Text columns are nullable strings.
 */
using CsvHelper.Configuration.Attributes;

namespace SelteTro.ArticleExport.Models;

public class SpecterItem
{
    /// <summary>
    /// CsvHelper matches these header strings against the CSV header row, so any change to
    /// spelling, spaces, parentheses or Swedish letters here breaks the mapping for that column.
    /// </summary>
    [Name("Artikelnummer")]
    public string? ArticleNumber
    {
        get; set;
    }
    [Name("Benämning")]
    public string? Description
    {
        get; set;
    }
    [Name("Artikeltyp")]
    public string? ArticleType
    {
        get; set;
    }
    [Name("Artikelgrupp id")]
    public int ArticleGroupId
    {
        get; set;
    }
    [Name("Enhet id")]
    public int UnitId
    {
        get; set;
    }
    [Name("Inaktiverad")]
    public int Inactive
    {
        get; set;
    }
    [Name("Tillverkningsland")]
    public string? Country
    {
        get; set;
    }
    [Name("Benämning (Engelska)")]
    public string? DescriptionEN
    {
        get; set;
    }

    [Name("Leverantör id")]
    public int SupplierId
    {
        get; set;
    }
    [Name("Leverantör Artikelnummer")]
    public string? SupplierArticleNumber
    {
        get; set;
    }
    [Name("Leverantörs inköpspris")]
    public decimal SuppliersPurchasePrice
    {
        get; set;
    }
    [Name("Försäljningspris ex moms")]
    public decimal RetailPriceExVat
    {
        get; set;
    }
    
    [Name("Inventeringspris")]
    public decimal PriceExVat
    {
        get; set;
    }

    [Name("Rabattpris (ÅF)")]
    public decimal ResellerDiscountPrice
    {
        get; set;
    }
    [Name("ÅF-pris ex moms")]
    public decimal ResellerPriceExVat
    {
        get; set;
    }
    [Name("ÅF-pris inkl. moms")]
    public decimal ResellerPriceIncVat
    {
        get; set;
    }

    [Name("Streckkod")]
    public string? BarCode
    {
        get; set;
    }
}
