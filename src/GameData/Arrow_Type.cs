/*
 * Arrow directions numbered 0 to 2, plus noPosition at -1.
 */
namespace GameData
{
    public enum Arrow_Type
    {
        noPosition = -1,
        GO_LEFT = 0,
        GO_RIGHT = 1,
        GO_ALL = 2,
    }
}
