/*
 * Holds the fixed module name strings for GVoice and MTP.
 */
namespace GameData;

public class PlatformSdkDefine
{
    // 先声明一个GVoice的module的名字
    public static readonly string GVoiceModuleName = "gcloudvoice";

    public static readonly string MTPModuleName = "mtp";
}
