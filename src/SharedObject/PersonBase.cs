using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>
    /// A film's participant: actor, director, producer or writer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonBase : Data
    {
        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string Link { get; set; }

        public string GetLink()
        {
            return Link;
        }
    }
}
