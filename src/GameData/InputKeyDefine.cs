/*
 * Assigns a fixed number to each player input action: skills and attacks, directions, jumps,
 * parries, press and release variants, and item use. Several names share a value, so the BEGIN and
 * END members mark the edges of the skill block and the directional block, and EINPUTKEY_COUNT
 * sits one past the last real key.
 */
namespace GameData
{
    public enum InputKeyDefine
    {

        /// <summary>
        /// EINPUTKEY_INVAILD is -1, which lies outside every block, so it cannot be mistaken for a
        /// real key or for the first skill.
        /// </summary>
        EINPUTKEY_INVAILD = -1,
        /// <summary>
        /// EINPUTKEY_SKILL_BEGIN and EINPUTKEY_ATTACK both equal 0, and the skill block stops
        /// before EINPUTKEY_SKILL_END at 27, so it covers 0 to 26.
        /// </summary>
        EINPUTKEY_SKILL_BEGIN = 0,
        EINPUTKEY_ATTACK = 0,
        EINPUTKEY_SKILL1 = 1,
        EINPUTKEY_SKILL2 = 2,
        EINPUTKEY_SKILL3 = 3,
        EINPUTKEY_SKILL4 = 4,
        EINPUTKEY_UNIQUESKILL = 5, //	necessary skill, also maybe call as Daji
        EINPUTKEY_INTEGRATEDSKILL = 7,
        EINPUTKEY_FASTMOVE = 8,
        EINPUTKEY_FASTMOVE_SECONDSTAGE = 9,
        EINPUTKEY_SWITCHSKILL = 10,
        EINPUTKEY_EXPLORESKILL = 11,
        EINPUTKEY_ESCAPE = 12,
        EINPUTKEY_UNITESKILL1 = 14,
        EINPUTKEY_UNITESKILL2 = 15,
        EINPUTKEY_DOWNSKILL = 16,
        EINPUTKEY_PROVOKE = 19,
        EINPUTKEY_NORMAL = 20, //普通攻击
        EINPUTKEY_RUN_ATTACK = 21, //通过跑动攻击
        EINPUTKEY_JUMPATTACK = 22, //通过跳跃攻击
        EINPUTKEY_PREJUMPATTACK = 23, //通过预先跳跃攻击
        EINPUTKEY_GroundAttack = 24, // 于地面倒地攻击
        EINPUTKEY_SAVEENERGY = 25, // 蓄力
        EINPUTKEY_SAVEENERGY_RELEASE = 26, //蓄力释放
        /// <summary>
        /// EINPUTKEY_SKILL_END, EINPUTKEY_BASE_BEGIN and EINPUTKEY_UP all equal 27, so the
        /// directional block starts where the skill block ends. EINPUTKEY_BASE_END at 31 keeps UP,
        /// DOWN, LEFT and RIGHT (27 to 30) inside that block.
        /// </summary>
        EINPUTKEY_SKILL_END = 27,
        EINPUTKEY_BASE_BEGIN = 27,
        EINPUTKEY_UP = 27,
        EINPUTKEY_DOWN = 28,
        EINPUTKEY_LEFT = 29,
        EINPUTKEY_RIGHT = 30,
        EINPUTKEY_BASE_END = 31,
        EINPUTKEY_JUMP = 32,
        EINPUTKEY_PARRY = 33,
        EINPUTKEY_B = 34,
        EINPUTKEY_UP_RELEASE = 35,
        EINPUTKEY_DOWN_RELEASE = 36,
        EINPUTKEY_LEFT_RELEASE = 37,
        EINPUTKEY_RIGHT_RELEASE = 38,

        EINPUTKEY_PARRY_RELEASE = 39,

        EINPUTKEY_SKILL2_PRESSED = 40,
        EINPUTKEY_SKILL3_PRESSED = 41,
        EINPUTKEY_SKILL4_PRESSED = 42,


        EINPUTKEY_SKILL1_RELEASE = 43,
        EINPUTKEY_SKILL2_RELEASE = 44,
        EINPUTKEY_SKILL3_RELEASE = 45,
        EINPUTKEY_SKILL4_RELEASE = 46,
        EINPUTKEY_SKILL7_RELEASE = 47,
        EINPUTKEY_UNIQUESKILL_RELEASE = 48,
        EINPUTKEY_UNITESKILL_RELEASE = 49,

        EINPUTKEY_HUANJIANG1 = 50,

        EINPUTKEY_HUANJIANG2 = 51,

        EINPUTKEY_UseCopyItem1 = 52,
        EINPUTKEY_UseCopyItem2 = 53,
        EINPUTKEY_UseCopyItem3 = 54,

        EINPUTKEY_SELECT_MAGIC_PRESS = 55,
        EINPUTKEY_SELECT_MAGIC_RELEASE = 56,
        EINPUTKEY_Quit = 57,

        /// <summary>
        /// EINPUTKEY_COUNT is 58, one more than EINPUTKEY_Quit at 57.
        /// </summary>
        EINPUTKEY_COUNT = 58,
    }
}
