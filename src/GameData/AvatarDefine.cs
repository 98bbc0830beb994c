/*
 * Holds fixed lookup tables of slash-separated node paths into character skeleton hierarchies,
 * plus a few plain names such as "Skin", "body", "face" and "hair". One flat array lists 25 nodes,
 * and two rectangular tables give, per skeleton layout, one entry per column slot. Row r of either
 * table picks a skeleton variant, and column c picks the same slot in every row. The fields are
 * public static and not readonly, so any code can replace an array or overwrite an entry, and
 * every reader in the process then sees the change.
 */
namespace GameData
{
/// <summary>
/// Declares only static fields and no methods, so it works purely as a data holder read through the
/// class name. Rows 0 to 3 of the two tables follow the same skeleton order in both. Row 0 uses the
/// Bip01 rig. Row 1 uses Bip001 with a Spine2 level above the neck. Row 2 uses Bip001 without
/// Spine2. Row 3 hangs the first two hand weapon slots on Bip001 Prop1 and Prop2. The tables differ
/// in their first column ("Skin" against "body") and their last column (empty against "hair"). Keep
/// the two tables aligned when either one changes.
/// </summary>
public class AvatarDefine
{
    /// <summary>
    /// A flat list of 25 node paths with indices 0 to 24. The paths mix rigs. Indices 1, 4, 5, 11,
    /// 12, 13 and 14 pass through Bip001 Spine2, while indices 6, 7, 8 and 9 go from Spine1
    /// straight to the neck. Index 3 starts at a weapon node rather than at Dummy_01. Indices 15 to
    /// 24 are the single-segment names Dian_01 to Dian_10. Nothing here ties an entry to a rig, so
    /// code that picks an entry by position gets a different node if entries are inserted, removed
    /// or reordered. Appending at the end keeps existing indices stable.
    /// </summary>
    public static string[] sLaunchNodes = new string[] {
        "Dummy_01"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_01/Dummy_Lefthand_01"
        ,"zhangjiao_weapon_01/Dummy_WeaponTrail"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger1"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger1"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        ,"Dummy_01/Bip001"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger2"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger2"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger0"
        ,"Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger0"
        ,"Dian_01"
        ,"Dian_02"
        ,"Dian_03"
        ,"Dian_04"
        ,"Dian_05"
        ,"Dian_06"
        ,"Dian_07"
        ,"Dian_08"
        ,"Dian_09"
        ,"Dian_10"
    };

    /// <summary>
    /// A 4 by 29 table in which GetLength(0) is 4 and GetLength(1) is 29. C# rectangular
    /// initializers need every row to have the same length, so adding or removing a slot means
    /// editing all four rows in the same position, or the file will not compile. Column 0 is
    /// "Skin", column 1 is "skin_weapon", columns 2 to 26 are bone paths, column 27 is "face" and
    /// column 28 is an empty string. For example, [1,2] is the right-hand weapon path through
    /// Spine1/Spine2/Neck, and [2,2] is the same path without Spine2. The leg and foot columns (11
    /// to 16, 25 and 26) never pass through Spine1 in any row.
    /// </summary>
    public static string[,] partBoneNameList = new string[,] {
				// tge actors
				{ "Skin" 
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Bip01 HeadNub"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Bone_toubu_01"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf/Bip01 L Foot"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf/Bip01 R Foot"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Dummy_chest_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf/Bip01 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf/Bip01 R Foot/Bone001_R_lunzi"
		, "face"
		, ""
                },
				// tge_new actors
				{ "Skin" 
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bone_toubu_01"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Dummy_chest_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bone001_R_lunzi"
		, "face"
		, ""
                },
				{ "Skin" 
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bone_toubu_01"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Dummy_chest_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bone001_R_lunzi"
		, "face"
		, ""
                },
				// tge_new actors_small
				{ "Skin" 
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip001/Bip001 Prop1/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip001/Bip001 Prop2/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bone_toubu_01"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Dummy_chest_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bone001_R_lunzi"
		, "face"
		, ""
                },
    };

    /// <summary>
    /// A 5 by 29 table with the same column order as partBoneNameList, except that column 0 is
    /// "body" and column 28 is "hair". Rows 0 to 3 repeat that table's skeleton paths, so [r,c]
    /// here and there name the same bone for c from 2 to 26. Row 4 holds the same strings as row 3,
    /// so row index 3 or 4 returns identical paths. In rows 3 and 4, columns 2 and 3 sit under
    /// Bip001 Prop1 and Prop2, while columns 22 and 23 still sit under the hand bones. For example,
    /// [3,2] is "Dummy_01/Bip001/Bip001 Prop1/Bone_Rightweapon_01/Dummy_Righthand_01" but [3,22]
    /// runs through Bip001 R Hand. As with the other table, every row must keep all 29 entries in
    /// this order.
    /// </summary>
    public static string[,] partBoneNameList_86 = new string[,] {
                // tge actors
				{ "body"
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Bip01 HeadNub"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Bone_toubu_01"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf/Bip01 L Foot"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf/Bip01 R Foot"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Dummy_chest_01"
        , "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh/Bip01 L Calf/Bip01 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh/Bip01 R Calf/Bip01 R Foot/Bone001_R_lunzi"
		, "face"
        , "hair"
                },
                // tge_new actors
				{ "body"
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bone_toubu_01"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Dummy_chest_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bone001_R_lunzi"
		, "face"
        , "hair"

                },
                {
                "body"
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bone_toubu_01"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Dummy_chest_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bone001_R_lunzi"
		, "face"
        , "hair"

                },
				// tge_new actors_small
				{ "body"
		, "skin_weapon" // 插武器左右挂点 8 注意这个挂点，为了与SKIN武器挂点分开设置的。
		, "Dummy_01/Bip001/Bip001 Prop1/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip001/Bip001 Prop2/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bone_toubu_01"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Dummy_chest_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bone001_R_lunzi"
		, "face"
        , "hair"

                },
				{ "body"
		, "skin_weapon"
		, "Dummy_01/Bip001/Bip001 Prop1/Bone_Rightweapon_01/Dummy_Righthand_01"
        , "Dummy_01/Bip001/Bip001 Prop2/Bone_Leftweapon_01/Dummy_Lefthand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bone_Backweapon_01/Dummy_Backweapon_01"
        , "Dummy_01/Dummy_Freehand_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bip001 HeadNub"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bone_yaobu_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bone_jianjia_left_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bone_jianjia_right_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Bone_toubu_01"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone_Rightweapon_02/Dummy_Righthand_02"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone_Leftweapon_02/Dummy_Lefthand_02"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Dummy_chest_01"
        , "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bone001_L_lunzi"
		, "Dummy_01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bone001_R_lunzi"
		, "face"
        , "hair"

                },
    };
}
}
