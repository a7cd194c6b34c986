/*
 * Holds an event name, start and close DateTime values, point and total_point, and the next
 * reward's point and name; the constructor leaves both DateTimes at default(DateTime).
 */
using System;

public class CAsGetEventTopData
{
    public string event_name;

    public DateTime start_datetime;

    public DateTime close_datetaime;

    public int point;

    public int total_point;

    public int next_reward_point;

    public string next_reward_name;

    public CAsGetEventTopData()
    {
        this.event_name = string.Empty;
        this.point = 0;
        this.total_point = 0;
        this.next_reward_point = 0;
        this.next_reward_name = string.Empty;
    }
}
