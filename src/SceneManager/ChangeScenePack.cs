/*
 * Describes a scene-change request: the target scene as an integer, plus the player data that goes
 * with it.
 */
using Game.Data;

namespace SceneManager
{
    //场景切换包，包括切换的目标场景，和切换的人的数据
    public class ChangeScenePack
    {
        public int scene;
        public playerData data;
        public ChangeScenePack() { }
        public ChangeScenePack(int scene,playerData data)
        {
            this.scene = scene;
            this.data = data;
        }
        /// <summary>
        /// Stores the enum's integer value and leaves data null, for changes that carry no player.
        /// </summary>
        public ChangeScenePack(SceneType type)
        {
            scene = (int)type;
        } 
    }
}
