/*
 * Holds one AI movement order, made of a pace, a direction, whether to keep facing the hero and a
 * target point, plus a reset value.
 */
namespace GameData
{
///AI移动逻辑
public struct LSAI_Move
{
    public LSPace pace;         //步伐
    public int Dir;                //方向
    public bool bFaceHero;      //始终面对主角
    public LSVector position;   //位置点

    static public LSAI_Move Clear
    {
        get
        {
            LSAI_Move aiData = new LSAI_Move();
            aiData.Dir = 0;
            aiData.bFaceHero = false;
            aiData.pace = LSPace.Undefined;
            aiData.position = LSVector.Zero;
            return aiData;
        }
    }
}
}
