/*
 * Keeps an in-memory list of product descriptions read from the XML files in the product folder
 * and finds one by its product name. Load must run before any lookup, and each call rebuilds the
 * list from scratch.
 */
using System.Collections.Generic;
using System.IO;
using LEDCommon;
using LEDTypes;
using LEDUpdate;
namespace pellania
{
    public static class CardLimitedHelper
    {
        static List<ProductInfo> productsList = new List<ProductInfo>();

        public static void Load()
        {
            productsList.Clear();
            string[] xmlfielList = Directory.GetFiles(PathManager.ProductPath, "*xml");
            if (xmlfielList.Length>0)
            {
                // An exception from any file ends the loop and is swallowed, so later files are
                // skipped while products already read stay in the list.
                try
                {
                    foreach (var xmlPath in xmlfielList)
                    {
                        productsList.Add(ProductInfoManage.OpenProductFromLocal(xmlPath));
                    }
                }
                catch
                {
                }
            }
        }

        public static ProductInfo GetProductInfoByType(string type)
        {
            if (productsList.Count>0)
            {
                foreach (var info in productsList)
                {
                    // The first product whose name equals type exactly wins; the result is null
                    // when nothing matches or the list is empty.
                    if (info.product_name==type)
                    {
                        return info;
                    }
                }
            }
            return null;
        }
    }
}
