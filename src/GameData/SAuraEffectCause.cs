/*
 * Records what caused an aura effect: a cause type plus aura, skill and ability IDs.
 */
namespace GameData
{
    public struct SAuraEffectCause
    {
        public AuraCauseType causeType;
        public int nAuraID;
        public int nSkillID;
        public int nAbilityID;

        public static SAuraEffectCause zero
        {
            get
            {
                // Declared without new, so C# requires every field to be set before return; any
                // added field must be assigned here too. The result is FromAura with all IDs 0.
                SAuraEffectCause cause;
                cause.causeType = AuraCauseType.FromAura;
                cause.nAuraID = 0;
                cause.nSkillID = 0;
                cause.nAbilityID = 0;
                return cause;
            }
        }
    }
}
