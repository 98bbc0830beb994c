/*
 * Pairs a model part type with a name; Init gives Model_None and an empty name.
 */
namespace GameData
{
    public struct PartTypeName { public ModelPartType PartType; public string PartName; public static PartTypeName Init => new PartTypeName { PartType = ModelPartType.Model_None, PartName = "" }; }
}
