/*
 * Event action that pairs an input direction with a step to jump to. The constructor parses both
 * from a semicolon-separated parameter, and CheckInputDirectional compares an input against the
 * stored direction.
 */
using System.IO;

namespace GameData
{
    public class EventActionInputAngleGoTo : EventActionEventBase
    {
        [PartialSection("Serialize")]
        public int inputDirectional;
        [PartialSection("Serialize")]
        public int nextStep;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(inputDirectional);
            bw.Write(nextStep);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            inputDirectional = br.ReadInt32();
            nextStep = br.ReadInt32();

            Deserialize_End();
        }

        public static EventActionInputAngleGoTo Clear
        {
            get
            {
                return new EventActionInputAngleGoTo("");
            }
        }

        public bool CheckInputDirectional(int input)
        {
            // Requires an exact integer match, with no tolerance or range.
            return input == inputDirectional;
        }

        public EventActionInputAngleGoTo(string param)
        {
            eventType = eActionEvent.InputAngleGoTo;
            // For "3;7" this gives direction 3 and step 7; for "3" nextStep stays 0, and any
            // pieces after the second are ignored.
            string[] arrParam = param.Split(';');
            int temp = 0;

            // 方向
            if (arrParam.Length >= 1)
            {
                // An empty or non-numeric piece parses as 0, so Clear yields direction 0.
                int.TryParse(arrParam[0], out temp);
                inputDirectional = temp;
            }

            // 跳转
            if (arrParam.Length >= 2)
            {
                temp = 0;
                int.TryParse(arrParam[1], out temp);
                nextStep = temp;
            }
        }
    }
}
