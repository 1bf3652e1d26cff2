/*
 * Describes a store entry and lists three entries. Two are coin packs whose vol matches the coins
 * in their names. The third is a free video entry whose priceVal and vol stay zero and whose
 * managed flag stays false.
 */
using System.Collections.Generic;

public class ProductItem
{
    public string productIdentifier;
    public string productName;
    public string priceStr;
    public float priceVal;
    public int vol;
    public bool managed;
    public bool enable;

    public static List<ProductItem> Objects = new List<ProductItem>
    {
        new ProductItem { productIdentifier = "coins.pack100", productName = "100 Coins", priceStr = "$0.99", priceVal = 0.99f, vol = 100, managed = true, enable = true },
        new ProductItem { productIdentifier = "coins.pack500", productName = "500 Coins", priceStr = "$3.99", priceVal = 3.99f, vol = 500, managed = true, enable = true },
        new ProductItem { productIdentifier = "com.galralor.emojifind.videoreward", productName = "Free Coins (watch a video)", priceStr = "Free", enable = true },
    };
}
