/*
 * Holds the client copy of one InvadeItem: copy id, time span, start time, state and partners.
 * UpdateData overwrites every field, including the buddy list, from a new message.
 */
using System.Collections.Generic;
using protocol;

namespace GameData;

internal class DelegateTaskServiceData
{
    public int nCopyID = 0; //副本id
    public int nSpanTime = 0; //副本时间
    public long lStarTime = 0; //开始时间
    public InvadeCopyState copyState = default(InvadeCopyState); //副本状态
    public List<InvadeBuddyInfo> buddyList = new List<InvadeBuddyInfo>(); //结伴者

    public void UpdateData(InvadeItem item)
    {
        nCopyID = item.copy_id;
        nSpanTime = item.span_time;
        lStarTime = item.start_time;
        copyState = item.state;
        buddyList = item.buddys;
    }
}
