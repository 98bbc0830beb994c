/*
 * Numbers input commands starting at 1, with gaps between some values and two members after the
 * skill range.
 */
namespace GameData
{
    public enum Input_id
    {
        input_attack = 1,
        input_skill1 = 2,
        input_skill2 = 3,
        input_skill3 = 4,
        input_skill4 = 5,
        input_skill5 = 6,
        input_jump = 7,
        input_fastmove = 8,
        input_item1 = 9,
        input_explore = 11,
        input_hero1 = 12,
        input_hero2 = 13,
        input_skillUnite1 = 14,
        input_skillUnite2 = 15,
        input_skill2_pressed = 17,
        input_skill3_pressed = 18,
        input_skill4_pressed = 19,
        input_skill2_release = 20,
        input_skill3_release = 21,
        input_skill4_release = 22,
        input_skill1_release = 23,
        input_save_energy_pressed = 24,
        input_save_energy_release = 25,
        input_escape = 26,
        input_provoke = 31,
        input_skill_max = 32,
        /// <summary>
        /// input_preloadscene_finished is derived as input_skill_max + 1, which is 33. input_max
        /// takes the next implicit value, 34, so both move if input_skill_max changes.
        /// </summary>
        input_preloadscene_finished = input_skill_max + 1, //33
        input_max //34
    }
}
