/*
 * Exposes two public static string fields, each holding a fixed item name.
 */
namespace GameDataEditor
{
    public class GDE2DListItemKeys
    {
        public static string TwoDList_DevItem = "DevItem";
        public static string TwoDListCustom_custom = "custom";
    }
}
