/*
 * Shared constant string key that names the version notice entry.
 */
namespace GameData
{
    public struct sVersionConfigName
    {
        public static readonly string VersionNotice = "VersionNotice";
    }


}
