/*
 * Numbers the attachable parts of a model, such as weapons, limbs, wing, wheels, face and hair, in
 * declaration order.
 */
namespace GameData
{
        #region ModelPartType
        public enum ModelPartType
        {
            /// <summary>
            /// Model_None at -1 puts Model_Base at 0, so each later part equals its position after
            /// Model_Base.
            /// </summary>
            Model_None = -1,
            Model_Base,
            Model_SkinWeapon,
            Model_WeaponR,
            Model_WeaponL,
            Model_WeaponB,
            Model_WeaponF,
            Model_HeadPos,
            Model_Caestus,        //拳套
            Model_ShoulderL,
            Model_ShoulderR,
            Model_Helmet,
            Model_ThighL,
            Model_ThighR,
            Model_CalfL,
            Model_CalfR,
            Model_FootL,
            Model_FootR,
            Model_UpperArmL,
            Model_UpperArmR,
            Model_ForeArmL,
            Model_ForeArmR,
            Model_Chest,
            Model_WeaponR2,
            Model_WeaponL2,
            Model_Wing,
            Model_LWheel,
            Model_RWheel,
            Model_Face,
            Model_Hair,
            /// <summary>
            /// Model_Max is 29, the count of parts from Model_Base to Model_Hair, and adding a part
            /// before it raises this value.
            /// </summary>
            Model_Max
        }
        #endregion
}
