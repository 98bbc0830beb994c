/*
 * Converts between Unix-second timestamps, local DateTime values and display strings, keeping
 * server time as the local clock plus a stored offset. ServerDeltaTimeStamp and
 * OpenServerTimeStamp are shared static state, and they must be set before TimeStamp, ServerNow,
 * the open-day and open-week counts and ServiceActivityEndTime give server-correct results. The
 * duration formatters split a count of seconds into days, hours, minutes and seconds by cascading
 * division and modulo. They take unit words or format patterns from PromptData.GetPrompt. Server
 * config strings in "yyyy:MM:dd-HH:mm:ss" or four-digit "HHmm" form are parsed into timestamps
 * against that server clock.
 */
using System;
using System.Globalization;

namespace GameData
{
    /// <summary>
    /// Every member is static, so the two offset fields act as process-wide settings read by all
    /// the time helpers.
    /// </summary>
    public class TimeUtil
    {
        /// <summary>
        /// 服务器时间戳与客户端时间的差值
        /// </summary>
        public static long ServerDeltaTimeStamp = 0;
        /// <summary>
        /// 服务器开服时间戳
        /// </summary>
        public static long OpenServerTimeStamp = 0;

        /// <summary>
        /// Unix seconds on the server clock; callers such as GetZoneOpenDays and
        /// GetActivityRestTime read this rather than ClientTimeStamp.
        /// </summary>
        public static long TimeStamp
        {
            get
            {
                // Both terms are whole seconds, so the sum keeps second precision only.
                return ClientTimeStamp + ServerDeltaTimeStamp;
            }
        }
        
        public static long ClientTimeStamp
        {
            get { 
                return GetTimeStamp(DateTime.Now);
            }
        }

        public static long GetTimeStamp(DateTime time)
        {
            // ToUniversalTime treats a Local or Unspecified value as local time and leaves a Utc
            // value unchanged; the cast truncates fractional seconds, so 00:00:30.9 UTC on
            // 1970-01-01 gives 30.
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds;
        }
        public static long GetMillTimeStamp()
        {
            DateTime time = DateTime.Now;
            time = time.ToUniversalTime();
            // Uses the client clock only, with no ServerDeltaTimeStamp added, unlike TimeStamp.
            return (long)(time - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        public static long ServiceActivityEndTime
        {
            //开服日期后第6天晚上10点
            get
            {
                // The open moment is expressed in local time, moved six days ahead, then pinned to
                // 22:00 of that day; a server opened Monday 15:00 ends Sunday 22:00.
                DateTime m_time = ConvertIntDateTime(OpenServerTimeStamp);
                m_time = m_time.AddDays(6);
                DateTime m_endTime = new DateTime(m_time.Year, m_time.Month, m_time.Day, 22, 0, 0);
                return GetTimeStamp(m_endTime);
            }
            
        }

        public static DateTime ServerNow
        {
            get
            {
                // A local DateTime shifted by the whole-second server offset;
                // GetServerNowDayString, GetServerWeekNow and ParseServerConfigTimeStr read their
                // date from it.
                return DateTime.Now.AddSeconds(ServerDeltaTimeStamp);
            }
        }


        /// <summary>
        /// 公共--判断是否是时间格式
        /// </summary>
        public static bool FormatToDateTime(string serverTimeStr,string strformat,out DateTime time)
        {
            // Returns false instead of throwing when the string does not match, and time is then
            // DateTime.MinValue.
            return DateTime.TryParseExact(serverTimeStr, strformat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
        }

        /// <summary>
        /// 公共--时间格式 yyyy:MM:dd-HH:mm:ss
        /// </summary>
        public static DateTime FormatToDateTime(string serverTimeStr)
        {
            // Throws FormatException on any mismatch; the date part uses colons and a dash
            // separates it from the time.
            return DateTime.ParseExact(serverTimeStr, "yyyy:MM:dd-HH:mm:ss", CultureInfo.InvariantCulture);
        }

        

        public static DateTime FormatYMDToDateTime(string TimeStr)
        {
            // The result has a time of midnight.
            return DateTime.ParseExact(TimeStr, "yyyy:MM:dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 时间戳转换
        /// </summary>
        public static string formatLongTime(int value, eTimeFormat type)
        {
            int str_hour = 0;
            int str_min = 0;
            int m = 0;
            m = value;
            string mins;
            string secs;
            // For every handled case, value is a duration in seconds, not a timestamp.
            switch (type)
            {
                case eTimeFormat.HH_MM_SS:
                    return formatLongToTimeStr(value);
                case eTimeFormat.HH_MM:
                    // GetDataTime wraps hours into days, so HH_MM drops whole days: 90000 seconds
                    // gives day 1, hour 1, shown as "01:00".
                    DataTimeObj dataTime = GetDataTime(value);
                    string str_hh = dataTime.Hour <= 9 ? "0" + dataTime.Hour : dataTime.Hour.ToString();
                    string str_mm = dataTime.Minute <= 9 ? "0" + dataTime.Minute : dataTime.Minute.ToString();
                    return str_hh + ":" + str_mm;
                case eTimeFormat.MM_SS:
                    // Minutes are not capped at 60 here, so 3725 seconds gives "62:05"; str_hour
                    // holds minutes in this branch.
                    if (m >= 60)
                    {
                        str_hour = m / 60;
                        m %= 60;
                    }
                    mins = str_hour <= 9 ? "0" + str_hour : str_hour.ToString();
                    secs = m <= 9 ? "0" + m : m.ToString();

                    return mins + ":" + secs;
                case eTimeFormat.MM_SS_LAN:
                    if (m >= 60)
                    {
                        str_hour = m / 60;
                        m %= 60;
                    }
                    mins = str_hour.ToString();
                    secs = m <= 9 ? "0" + m : m.ToString();
                    string strResult;
                    // With a zero seconds remainder, only the minutes pattern is used: 120 gives
                    // minutes "2", and 125 gives "2" and "05".
                    if (m > 0)
                    {
                        strResult = string.Format(PromptData.GetPrompt("TimeFormat_MM_SS_Lan"), mins, secs);

                    }
                    else
                    {
                        strResult = string.Format(PromptData.GetPrompt("TimeFormat_MM_Lan"), mins);

                    }

                    return strResult;
                case eTimeFormat.MM_Lan:
                    // Rounds down to whole minutes but shows at least 1: 30 seconds gives 1 and
                    // 150 gives 2.
                    str_hour = m / 60;
                    if (str_hour == 0)
                    {
                        str_hour = 1;
                    }
                    return string.Format(PromptData.GetPrompt("TimeFormat_MM_Lan"), str_hour);
                case eTimeFormat.HH_MM_Lan:
                    DataTimeObj time_hm = GetDataTime(value);
                    // Hour wraps at 24 as in HH_MM, so days are not shown.
                    return string.Format(PromptData.GetPrompt("TimeFormat_HH_MM_Lan"), time_hm.Hour, time_hm.Minute);
                case eTimeFormat.YYYY_MM_DD:
                // These date formats have no handling and fall through to the raw number below.
                case eTimeFormat.YYYY_MM_DD_HH_MM_SS:
                    break;
                case eTimeFormat.DD_HH_Lan:
                    DataTimeObj ddhhObj = GetDataTime(value);
                    return string.Format(PromptData.GetPrompt("TimeFormat_DDHH_Lan"), ddhhObj.Day, ddhhObj.Hour);
                case eTimeFormat.HH_Lan:
                    // Integer division with no day wrap: 7199 gives 1 and 90000 gives 25.
                    return string.Format(PromptData.GetPrompt("TimeFormat_HH_Lan"), value / 3600);
                default:
                    break;
            }
            // Reached for the unhandled formats, and returns the seconds count as plain digits.
            return value.ToString();
        }
        /// <summary>
        /// Hours are not wrapped into days, so 90061 seconds gives "25:01:01"; each part is
        /// zero-padded to two digits.
        /// </summary>
        public static string formatLongToTimeStr(int l)
        {
            int hour = 0;
            int minute = 0;
            int second = 0;
            second = l;
            if (second >= 60)
            {
                minute = second / 60;
                second %= 60;
            }
            if (minute >= 60)
            {
                hour = minute / 60;
                minute %= 60;
            }

            string strHour = hour <= 9 ? "0" + hour : hour .ToString();
            string strMinute = minute <= 9 ? "0" + minute : minute.ToString();
            string strSecond = second <= 9 ? "0" + second : second.ToString();
            return strHour + ":" + strMinute + ":" + strSecond;
        }

        /// <summary>
        /// Same split as formatLongToTimeStr, but only minutes and seconds are returned, so whole
        /// hours are lost: 3725 gives "02:05".
        /// </summary>
        public static string formatLongToTimeStr_Min(int l)
        {
            int hour = 0;
            int minute = 0;
            int second = 0;
            second = l;
            if (second >= 60)
            {
                minute = second / 60;
                second %= 60;
            }
            if (minute >= 60)
            {
                hour = minute / 60;
                minute %= 60;
            }

            string strHour = hour <= 9 ? "0" + hour : hour.ToString();
            string strMinute = minute <= 9 ? "0" + minute : minute.ToString();
            string strSecond = second <= 9 ? "0" + second : second.ToString();
            return strMinute + ":" + strSecond;
        }
        /// <summary>
        /// 时间格式转换DataTimeObj
        /// </summary>
        public static DataTimeObj GetDataTime(long l)
        {
            DataTimeObj dataTimeObj = new DataTimeObj();
            long day = 0;
            long hour = 0;
            long min = 0;
            long sec = 0;
            sec = l;
            if (sec >= 60)
            {
                min = sec / 60;
                sec %= 60;
            }
            if (min >= 60)
            {
                hour = min / 60;
                min %= 60;
            }
            if (hour >= 24)
            {
                day = hour / 24;
                hour %= 24;
            }
            dataTimeObj.Day = day;
            dataTimeObj.Hour = hour;
            dataTimeObj.Minute = min;
            dataTimeObj.Second = sec;
            return dataTimeObj;
        }
        /// <summary>
        /// 获取剩余时间字符串（精确到分钟）
        /// </summary>
        public static string formatLongToChineseTimeMin(int l)
        {
            int minute = 0;

            int second = 0;
            
            second = l;
            if (second >= 60)
            {
                minute = second / 60;
                second %= 60;
            }

            // Minutes are not capped, so 3725 seconds reads as 62 minutes 5 seconds.
            return minute.ToString() + PromptData.GetPrompt("SomeMinutes") + second.ToString() +  PromptData.GetPrompt("SomeSeconds");
        }
        /// <summary>
        /// 秒转换字符
        /// </summary>
        public static string formatLongToTextTime(int l)
        {
            int day = 0;
            int hour = 0;
            int minute = 0;
                        int second = 0;
            
            second = l;
            if (second >= 60)
            {
                minute = second / 60;
                second %= 60;
            }
            if (minute >= 60)
            {
                hour = minute / 60;
                minute %= 60;
            }
            if (hour >= 24)
            {
                day = hour / 24;
                hour %= 24;
            }

            // Picks the layout by the largest non-zero unit; with days, seconds are dropped: 90061
            // gives 1 day 1 hour 1 minute, and 3661 gives 1 hour 1 minute 1 second.
            if (day > 0)
            {
                return day.ToString() + PromptData.GetPrompt("SomeDays") + hour.ToString() + PromptData.GetPrompt("SomeHours") + minute.ToString() + PromptData.GetPrompt("SomeMinutes");
            }
            else if (hour > 0)
            {
                return hour.ToString() + PromptData.GetPrompt("SomeHours") + minute.ToString() + PromptData.GetPrompt("SomeMinutes") + second.ToString() + PromptData.GetPrompt("SomeSeconds");
            }
            else
            {
                return minute.ToString() + PromptData.GetPrompt("SomeMinutes") + second.ToString() + PromptData.GetPrompt("SomeSeconds");
            }
        }
        public static string formatLongToChineseTime(int l)
        {
            int day = 0;
            int hour = 0;
            int minute = 0;
                        int second = 0;
            
            second = l;
            if (second >= 60)
            {
                minute = second / 60;
                second %= 60;
            }
            if (minute >= 60)
            {
                hour = minute / 60;
                minute %= 60;
            }
            if (hour >= 24)
            {
                day = hour / 24;
                hour %= 24;
            }
           // All four units are always shown, zero parts included: 61 gives 0 days 0 hours 1
           // minute 1 second.
           return day.ToString() + PromptData.GetPrompt("SomeDays") + hour.ToString() + PromptData.GetPrompt("SomeHours") + minute.ToString() + PromptData.GetPrompt("SomeMinutes") + second.ToString() +  PromptData.GetPrompt("SomeSeconds");
        }

        /// <summary>
        /// 时间字符串格式化 1天前，1小时前，1分钟前
        /// </summary>
        public static string formatLongToSting(int l)
        {
            int day = 0;
            int hour = 0;
            int minute = 0;
            int second = 0;
            
            second = l;
            if (second >= 60)
            {
                minute = second / 60;
                second %= 60;
            }
            if (minute >= 60)
            {
                hour = minute / 60;
                minute %= 60;
            }
            if (hour >= 24)
            {
                day = hour / 24;
                hour %= 24;
            }

            string result = "";
            // Shows only the largest unit, truncated: 7200 gives 2 hours ago, and anything under
            // 60 seconds gives 0 minutes ago.
            if (day > 0)
            {
                result = day.ToString() + PromptData.GetPrompt("DayAgo");
            }
            else if (hour > 0)
            {
                result = hour.ToString() + PromptData.GetPrompt("HourAgo");
            }
            else
            {
                result = minute.ToString() + PromptData.GetPrompt("MinAgo");
            }

            return result;
        }



        public static string GetServerNowDayString()
        {
            // Date of the server-shifted local clock as eight digits, such as 20240105 for 5
            // January 2024.
            return ServerNow.ToString("yyyyMMdd");
        }
     

        public static DateTime ConvertIntDateTime(long m_timeStamp)
        {
            DateTime time = DateTime.MinValue;
            // The epoch is turned into local time and then the seconds are added, so the offset
            // applied is the one in effect at 1970-01-01. The result is local wall-clock time,
            // matching how GetTimeStamp reads its input.
            time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds(m_timeStamp);
            return time;
        }


        /// <summary>
        /// 获取当前区已开服务天数
        /// </summary>
        public static int GetZoneOpenDays(long now = 0)
        {
            // A zero argument means the current server time.
            if (now == 0)
                now = TimeStamp;

            DateTime open_time = ConvertIntDateTime(OpenServerTimeStamp);
            // Both moments are cut to local midnight, so the count is in calendar days: opened
            // 23:00 and now 01:00 the next day gives 1.
            DateTime time1 = new DateTime(open_time.Year, open_time.Month, open_time.Day, 0, 0, 0);
            DateTime time2 = ConvertIntDateTime(now);
            DateTime now_time = new DateTime(time2.Year, time2.Month, time2.Day, 0, 0, 0);

            long open = GetTimeStamp(time1);
            long now_ = GetTimeStamp(now_time);
            // A now on or before the opening day returns 0.
            if (now_ <= open)
                return 0;//未开服

            return (int)((now_ - open) / (3600 * 24));//当前时间和开服时间相差天数
        }

        public static int GetZoneOpenWeeks(long  now = 0)
        {
            if (now == 0)
                now = TimeStamp;
            DateTime open_time = ConvertIntDateTime(OpenServerTimeStamp);
            // DayOfWeek numbers Sunday as 0; it is remapped so Monday is 1 and Sunday is 7.
            int dayOpen = (int)open_time.DayOfWeek;
            if (dayOpen == 0) dayOpen = 7;
            int openDays = GetZoneOpenDays(now);
            // Counts week boundaries crossed, with weeks starting Monday. If the server opened on
            // a Wednesday (3), five days later is Monday and (5+3-1)/7 gives 1. If it opened on a
            // Monday, six days gives 0 and seven gives 1.
            return (openDays + dayOpen - 1) / 7;
        }

        public static int GetServerWeekNow()
        {
            // Same Monday-1 to Sunday-7 mapping, taken from ServerNow.
            int nowWeek = (int)ServerNow.DayOfWeek;
            if (nowWeek == 0) nowWeek = 7;
            return nowWeek;
        }
        /// <summary>
        /// 根据开始和结束时间，获取活动剩余时间
        /// </summary>
        public static string GetActivityRestTime(string startTime, string endTime, eTimeShowType showType = eTimeShowType.Toggle)
        {
            // A null or empty start or end returns "" without parsing.
            if (startTime != null && startTime != "" && endTime != null && endTime != "")
            {
                DateTime activityStartTime = DateTime.ParseExact(startTime, "yyyy:MM:dd-HH:mm:ss", CultureInfo.InvariantCulture);
                DateTime activityEndTime = DateTime.ParseExact(endTime, "yyyy:MM:dd-HH:mm:ss", CultureInfo.InvariantCulture);
                // Server time becomes local wall-clock time, so the parsed start and end strings
                // are compared as local times.
                DateTime curTime = ConvertIntDateTime(TimeStamp);
                TimeSpan activityStartRetTime = curTime.Subtract(activityStartTime);
                TimeSpan activityEndRetTime =  activityEndTime.Subtract(curTime);
                // Before the start or after the end, the result is "".
                if (activityStartRetTime.TotalSeconds < 0 || activityEndRetTime.TotalSeconds < 0)
                {
                    return "";
                }
                else 
                {
                    //剩余时间，天时分-时分
                    if (showType == eTimeShowType.Toggle)
                    {
                        // The int cast truncates partial seconds. With two days five hours left
                        // only the day pattern with 2 is shown, and with 3 hours 20 minutes it
                        // shows "03:20".
                        var timeObj = GetDataTime((int)activityEndRetTime.TotalSeconds);
                        if (timeObj.Day != 0)
                        {
                            return string.Format(PromptData.GetPrompt("SomeDay"), timeObj.Day);
                        }
                        else
                        {
                            return formatLongTime((int)activityEndRetTime.TotalSeconds, eTimeFormat.HH_MM);
                        }
                    }
                    else
                    {
                        // The other show types spell out days, hours, minutes and seconds in full.
                        return formatLongToChineseTime((int)activityEndRetTime.TotalSeconds);
                    }
                }
            }
            else
            {
                return "";
            }
        }

        public static long ParseServerConfigTimeStr(string timeStr)
        {
            long serverTimeStamp = 0;
            // Expects exactly four characters, hour then minute, such as "2130" for 21:30; any
            // other length or non-numeric text returns 0.
            if (!string.IsNullOrEmpty(timeStr) && timeStr.Length == 4)
            {
                string hourStr = timeStr.Substring(0, 2);
                string minStr = timeStr.Substring(2,2);
                int hour = 0;
                int min = 0;
                if (int.TryParse(hourStr, out hour) && int.TryParse(minStr, out min))
                {
                    var now = GameData.TimeUtil.ServerNow;
                    // The date comes from ServerNow, so the result is that clock time on today's
                    // server date, read as local time by GetTimeStamp.
                    DateTime time = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
                    serverTimeStamp = TimeUtil.GetTimeStamp(time);
                }
            }
            return serverTimeStamp;
        }
        public static long ParseServerTime(string strTime)
        {
            long result = 0;
            // An empty string or "0" returns 0; any other text not in "yyyy:MM:dd-HH:mm:ss" form
            // throws FormatException from ParseExact.
            if (!string.IsNullOrEmpty(strTime) && strTime != "0")
            {
                DateTime time = DateTime.ParseExact(strTime, "yyyy:MM:dd-HH:mm:ss", CultureInfo.InvariantCulture);
                result = TimeUtil.GetTimeStamp(time);
            }

            return result;
        }
    }
}
