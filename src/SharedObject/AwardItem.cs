/*
 * Serializable data-contract record that pairs a FilmBase with an AwardType status and a free-text
 * Value.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public class AwardItem : Data
    {
        [DataMember]
        public FilmBase Film { get; set; }

        [DataMember]
        public AwardType Status { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
