using System;
using System.Xml;
using System.Xml.Serialization;

namespace Calravex.Utils.Types
{
    /// <summary>
    /// A TimeSpan that XmlSerializer can store: it is written as the element's text in the
    /// xs:duration form, e.g. "PT19H" for 19:00.
    /// </summary>
    public class SerializableTimeSpan
    {
        [XmlIgnore]
        public TimeSpan Duration { get; set; }

        [XmlText]
        public string XmlDuration
        {
            get => XmlConvert.ToString(Duration);
            set => Duration = XmlConvert.ToTimeSpan(value);
        }

        public SerializableTimeSpan()
        {
        }

        public SerializableTimeSpan(int hours, int minutes, int seconds)
        {
            Duration = new TimeSpan(hours, minutes, seconds);
        }
    }
}
