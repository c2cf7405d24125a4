/*
 * Checks whether a candidate article already appears in a list of dynamic article records,
 * matching by article number, alternate number or EAN.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SelteTro.ArticleRegister.Workers
{
    public partial class MatchWorker : BackgroundWorker
    {
        private bool ArticleExists(List<dynamic> allArticleNumbers, string supplierArticleNumber, string altArticleNumber, string ean)
        {
            // An empty list yields false; records are bound at runtime, so one lacking these
            // members throws.
            return allArticleNumbers.Any(x =>
            {
                // Either record number may match either supplied number, EAN only EAN; null or
                // empty record fields never match.
                return !string.IsNullOrEmpty(x.ArticleNumber) && EqualsIgnoreCase(x.ArticleNumber, supplierArticleNumber)
                    || !string.IsNullOrEmpty(x.ArticleNumber) && EqualsIgnoreCase(x.ArticleNumber, altArticleNumber)
                    || !string.IsNullOrEmpty(x.AltArticleNumber) && EqualsIgnoreCase(x.AltArticleNumber, supplierArticleNumber)
                    || !string.IsNullOrEmpty(x.AltArticleNumber) && EqualsIgnoreCase(x.AltArticleNumber, altArticleNumber)
                    || !string.IsNullOrEmpty(x.EAN) && EqualsIgnoreCase(x.EAN, ean);
            });
        }
    }
}
