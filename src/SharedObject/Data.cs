using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>
    /// Base of the stored objects. An empty Id is filled by the store on insert.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Data
    {
        [DataMember]
        public string Id { get; set; }
    }
}
