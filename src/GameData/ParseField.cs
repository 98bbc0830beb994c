/*
 * Holds the field names "cd", "gaptime" and "durtime" that are looked up during parsing.
 */
namespace GameData
{
    public struct ParseField
    {
		public static string CD = "cd";
		public static string GapTime = "gaptime";
		public static string DurTime = "durtime";
    }
}
