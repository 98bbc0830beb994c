using Game;

namespace SceneManager
{
    /// <summary>
    /// 场景类型
    /// </summary>
    public enum SceneType
    {
        Login = -1,//登录场景
        Main = 0,//游戏主场景
        InGame = 1,//大厅场景
        Desk= 2,//桌子场景
		/// <summary>
		/// Implicitly 3, following Desk.
		/// </summary>
		Club,
    }
}
