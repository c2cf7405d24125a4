using MiniExcelLibs.Attributes;

namespace SelteTro.ArticleExport.Models
{
	/// <summary>
	/// Columns 0 to 4 follow declaration order. The first three headers use the same text as in
	/// ProductPrice, so renaming one here makes the two sheets differ.
	/// </summary>
	internal record CustomerPrice
	{
		[ExcelColumnIndex(0)]
		[ExcelColumnName("Referens")]
		public string Reference { get; set; }
		
		[ExcelColumnIndex(1)]
		[ExcelColumnName("Pris")]
		public decimal Price { get; set; }
		/// <summary>
		/// Special price for selling several of this item.
		/// </summary>
		[ExcelColumnIndex(2)]
		[ExcelColumnName("Partipris")]
		public decimal LotPrice { get; set; }
		[ExcelColumnIndex(3)]
		[ExcelColumnName("Specific Price: Group ID")]
		public string PriceGroupId { get; set; }
		/// <summary>
		/// How much discount.
		/// </summary>
		[ExcelColumnIndex(4)]
		[ExcelColumnName("Specific Price: REduction")]
		public decimal PriceDiscount { get; set; }
	}
}
