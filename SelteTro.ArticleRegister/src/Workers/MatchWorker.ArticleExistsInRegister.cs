/*
 * Decides whether a price item appears in the article register: its article number, alternative
 * article number and EAN are each looked up in the register set, and a match on any one is enough.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SelteTro.ArticleRegister.Workers;

public partial class MatchWorker : BackgroundWorker
{
    private bool ArticleExistsInRegister(dynamic priceItem, HashSet<string> articleRegisterSet)
    {
        var articleNumber = GetPropertyValue(priceItem, "ArticleNumber");
        var altArticleNumber = GetPropertyValue(priceItem, "AltArticleNumber");
        var ean = GetPropertyValue(priceItem, "EAN");

        // Null or empty identifiers are skipped before lookup, and the checks stop at the first
        // hit, so later identifiers are looked up only when earlier ones miss.
        return (!string.IsNullOrEmpty(articleNumber) && articleRegisterSet.Contains(articleNumber))
            || (!string.IsNullOrEmpty(altArticleNumber) && articleRegisterSet.Contains(altArticleNumber))
            || (!string.IsNullOrEmpty(ean) && articleRegisterSet.Contains(ean));
    }
}
