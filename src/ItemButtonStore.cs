/*
 * Fills a store item button with currency text, a local price and an icon index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonStore : BaseUIButtonScript {
    public Text currencyLabel;
    public Text localPriceLabel;

    public ImageArray icon;

    /// <summary>
    /// A null or empty string leaves the existing label text, but the icon index is always set.
    /// </summary>
    public void setButton(string currency, string localPrice, int iconIndex) {
        if (!string.IsNullOrEmpty(currency)) {
            currencyLabel.text = currency;
        }
        if (!string.IsNullOrEmpty(localPrice)) {
            localPriceLabel.text = localPrice;
        }
        icon.index = iconIndex;
    }
}
