/*
 * Describes one AI action step with its type, skill, chance, move count and move data, plus a
 * reset value.
 */
namespace GameData
{
public struct LSAIActionEvent
{
    public int EventType;               //行为类型（移动，施放技能，攻击）
    public int SkillsID;            //预定施放一个随机技能    
    public int Percent;             //概率
    public int Times;               //移动次数
    public LSAI_Move MoveInfo;   //移动数据

    /// <summary>
    /// EventType -1 marks an empty event; each read returns a fresh copy with MoveInfo reset
    /// through LSAI_Move.Clear.
    /// </summary>
    static public LSAIActionEvent Clear
    {
        get
        {
            LSAIActionEvent aiEvent = new LSAIActionEvent();
            aiEvent.EventType = -1;
            aiEvent.SkillsID = 0;
            aiEvent.Percent = 0;
            aiEvent.Times = 0;
            aiEvent.MoveInfo = LSAI_Move.Clear;
            return aiEvent;
        }
    }
}
}
