/*
 * Describes one product row for a MiniExcel sheet; the attributes set each column's header and
 * zero-based position, so column order follows the indexes, not the order the properties are
 * declared in.
 */
using MiniExcelLibs.Attributes;

namespace SelteTro.ArticleExport.Models
{
	internal record ProductPrice
	{
		[ExcelColumnIndex(0)]
		[ExcelColumnName("Referens")]
		public string Reference { get; set; }

		[ExcelColumnIndex(1)]
		[ExcelColumnName("Produktnamn")]
		public string ProductName { get; set; }

		/// <summary>
		/// Index 8 follows the short description at 7, so both English columns sit together at 8
		/// and 9.
		/// </summary>
		[ExcelColumnIndex(8)]
		[ExcelColumnName("Produktnamn (EN)")]
		public string ProductNameEN { get; set; }

		/// <summary>
		/// Index 13 is the highest used, making Ean the last column though it is declared fourth.
		/// </summary>
		[ExcelColumnIndex(13)]
		[ExcelColumnName("Ean")]
		public string Ean { get; set; }

		[ExcelColumnIndex(2)]
		[ExcelColumnName("Kategori")]
		public string CategoryId { get; set; }

		[ExcelColumnIndex(3)]
		[ExcelColumnName("Pris")]
		public decimal Price { get; set; }

		/// <summary>
		/// Kept as text, unlike the decimal price columns on either side.
		/// </summary>
		[ExcelColumnIndex(4)]
		[ExcelColumnName("Moms")]
		public string VAT { get; set; }

		[ExcelColumnIndex(5)]
		[ExcelColumnName("Partipris")]
		public decimal LotPrice { get; set; }

		[ExcelColumnIndex(6)]
		[ExcelColumnName("Status")]
		public int Status { get; set; }

		[ExcelColumnIndex(7)]
		[ExcelColumnName("Kort beskrivning")]
		public string ShortDescription { get; set; }

		[ExcelColumnIndex(9)]
		[ExcelColumnName("Kort beskrivning (EN)")]
		public string ShortDescriptionEN { get; set; }

		[ExcelColumnIndex(10)]
		[ExcelColumnName("Brand")]
		public string Brand { get; set; }

		[ExcelColumnIndex(11)]
		[ExcelColumnName("Produkt bilder")]
		public string ProductImageUrl { get; set; }

		[ExcelColumnIndex(12)]
		[ExcelColumnName("Leverantör")]
		public string Supplier { get; set; }
	}
}
