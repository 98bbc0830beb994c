/// <summary>
/// The client settings the data reads: the language (its lower-case name picks language/&lt;name&gt;/),
/// the default audio region and the logic frame rate.
/// </summary>
public static class Config
{
    public static string LanguageLower { get; set; } = "cn";

    public static string DefaultRegionStr = "default";

    public const int FRAME_RATE = LSDefine.LS_FRAME_RATE;
}
