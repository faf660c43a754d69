/*
 * Label showing a price in the localized format, filled from the IAP item's price; a null price
 * clears the label.
 */
using UnityEngine;

public class UIPrice : MonoBehaviour
{
    [SerializeField] private UILabel label;

    public void setPrice(Price price)
    {
        label.text = price == null ? string.Empty : string.Format(Localization.Get("StoreWindow_Price"), IAPMgr.instance.getItem(price.val).price);
    }
}
