using System;

namespace Aufgaben.Data
{
    /// <summary>
    /// The reminder of a task: when it is due, whether it is on, and a snooze time that replaces
    /// AlertTime while AlertIsSnoozed is set.
    /// </summary>
    public class AlertData
    {
        public DateTime AlertTime { get; set; }
        public bool AlertEnabled { get; set; }
        public bool AlertIsSnoozed { get; set; }
        public DateTime SnoozedAlert { get; set; }

        public AlertData Clone()
        {
            return (AlertData)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            return obj is AlertData other && AlertTime == other.AlertTime && AlertEnabled == other.AlertEnabled &&
                   AlertIsSnoozed == other.AlertIsSnoozed && SnoozedAlert == other.SnoozedAlert;
        }

        public override int GetHashCode()
        {
            return AlertTime.GetHashCode();
        }
    }
}
