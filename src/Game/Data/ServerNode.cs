/*
 * Identifies a distributed server node by id and nodeNum, with value equality over both fields.
 */
namespace Game.Data
{
    /// <summary>
    /// 游戏分布式服务器节点
    /// </summary>
    public class ServerNode
    {
        /// <summary> id </summary>
        public int id;
        /// <summary>节点数/// </summary>
        public int nodeNum;

        public ServerNode() { }

        /// <summary>
        /// The moduleId argument is stored as id.
        /// </summary>
        public ServerNode(int moduleId,int nodeNum)
        {
            this.id = moduleId;
            this.nodeNum = nodeNum;
        }

        public override bool Equals(object obj)
        {
            // Null, or any object that is not a ServerNode, is unequal. The as cast also accepts
            // subclass instances, so they can compare equal.
            if (obj == null) return false;
            ServerNode o = obj as ServerNode;
            if (o == null) return false;
            return o.id == this.id && o.nodeNum == this.nodeNum;
        }

        public override string ToString()
        {
            return "id:" + id + ",nodeNum:" + nodeNum;
        }
    }
}
