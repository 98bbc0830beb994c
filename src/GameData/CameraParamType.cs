/*
 * Ten camera parameter sets, numbered 0 to 9, with Default at 0.
 */
namespace GameData
{
	public enum CameraParamType
	{
		Default,
		Close,
		Far,
		Login_Cj,
		Login_Role,
		Swop,
		SkillSlow,
		Lobby_Cj,
		Lobby_Role,
		Battle
	}
}
