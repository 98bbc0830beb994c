/*
 * Interface pairing settable check data with a boolean test on guide serial data.
 */
namespace GameData
{
    public interface ITriggerCondition
    {
        GuideTriCheckData CheckData
        {
            get; set;
        }

        bool CheckGuideCanTrigger(GuideSerialData data);
    }
}
