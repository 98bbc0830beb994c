/*
 * Pairs a guild technology type with its display name, nothing more.
 */
namespace GameData
{
    public class GuildTech
    {
        public EnGuildTechType nType;
        public string strName;
    }
}
