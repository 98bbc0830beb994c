/*
 * Parses '|'-separated born-event text into an array of typed event objects and finds events by
 * type. ParseBornEvent builds eventArray from the text, GetEvent returns the first event of a
 * requested type, and Overwrite copies another collection's array into this one.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    //表现层参数类
    public class BornParamEventCollection : GFramework.ISnapshotData
    {
        /// <summary>
        /// Built by ParseBornEvent or copied by Overwrite; may be null, and GetEvent skips null
        /// slots.
        /// </summary>
        public BornParamEventBase[] eventArray;

        /// <summary>
        /// A null source makes the array null. Otherwise a new array is allocated only when this
        /// one is null or of a different length, and GameDataExtension.Overwrite then fills it from
        /// the source.
        /// </summary>
        public virtual void Overwrite(BornParamEventCollection other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            if (other.eventArray == null)
            {
                eventArray = null;
            }
            else
            {
                if (eventArray == null || eventArray.Length != other.eventArray.Length) eventArray = new BornParamEventBase[other.eventArray.Length];
                GameDataExtension.Overwrite(eventArray, other.eventArray);
            }
            Overwrite_Custom(other);
        }

        /// <summary>
        /// Each segment has the form "type;param": the text before the first ';' must parse as an
        /// int and becomes the eBornParamEvent, and everything after it, further ';' included, goes
        /// to the event constructor. Segments with no ';' or a non-numeric type are skipped
        /// silently, but a type outside the switch throws ArgumentOutOfRangeException. Text with no
        /// segments leaves list null and eventArray unchanged; if every segment is skipped,
        /// eventArray becomes an empty array.
        /// </summary>
        public void ParseBornEvent(string str)
        {
            List<BornParamEventBase> list = null;
            string[] segments = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length > 0)
            {
                list = new List<BornParamEventBase>(segments.Length);
            }
            for (int i = 0; i < segments.Length; i++)
            {
                str = segments[i];
                int eventType = 0;
                if (!string.IsNullOrEmpty(str) && str.IndexOf(";") != -1 && Int32.TryParse(str.Substring(0, str.IndexOf(";")), out eventType))
                {
                    string param = str.Substring(str.IndexOf(";") + 1);
                    eBornParamEvent eventEnum = (eBornParamEvent)eventType;
                    BornParamEventBase newEvent = null;
                    switch (eventEnum)
                    {
                        case eBornParamEvent.BornWithBuff:
                            newEvent = new BPE_BornWithBuff(eventEnum, param);
                            break;
                        // These two types are accepted but produce no event.
                        case eBornParamEvent.PushItemMoveXEvent:
                            break;
                        case eBornParamEvent.PushItemMoveZEvent:
                            break;
                        case eBornParamEvent.PushItemFinishPlayEffectEvent:
                            newEvent = new BPE_PushFinishPlayEffect(eventEnum, param);
                            break;
                        case eBornParamEvent.SetPushSpeed:
                            newEvent = new BPE_SetPushSpeed(eventEnum, param);
                            break;
                        case eBornParamEvent.SetPushTrigger:
                            newEvent = new BPE_SetPushTrigger(eventEnum, param);
                            break;
                        case eBornParamEvent.TriggerMoveEvent:
                            newEvent = new BPE_SetTiggerMoveEvent(eventEnum, param);
                            break;
                        case eBornParamEvent.CheckCanPushItem:
                            newEvent = new BPE_CheckCanPushMoveEvent(eventEnum, param);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    if (newEvent != null)
                    {
                        list.Add(newEvent);
                    }
                }
            }
            if(list != null)
            {
                eventArray = list.ToArray();
            }
        }
        /// <summary>
        /// Returns the first non-null event whose eventType matches, cast with as. If that event is
        /// of another class the result is null, and later entries are not searched.
        /// </summary>
        public T GetEvent<T>(eBornParamEvent eventType) where T : BornParamEventBase
        {
            if (eventArray != null)
            {
                for (int i = 0; i < eventArray.Length; i++)
                {
                    BornParamEventBase ev = eventArray[i];
                    if (ev != null && ev.eventType == eventType)
                    {
                        return ev as T;
                    }
                }
            }
            return null;
        }
    }
}
