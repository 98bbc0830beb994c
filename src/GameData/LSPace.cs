/*
 * Names movement paces, with Undefined as the default zero value of any LSPace field.
 */
namespace GameData
{
    public enum LSPace
    {
        Undefined,
        Walk,
        Run
    }
}
