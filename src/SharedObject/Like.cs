/*
 * Data-contract record of who liked something and when.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class Like
    {
        [DataMember]
        public string Liker { get; set; }

        [DataMember]
        public DateTime Date { get; set; }
    }
}
