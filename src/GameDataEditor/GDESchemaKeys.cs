/*
 * Holds the schema name "Shop" in a static string field that can be reassigned.
 */
namespace GameDataEditor
{
    public class GDESchemaKeys
    {
        public static string Shop = "Shop";
    }
}
