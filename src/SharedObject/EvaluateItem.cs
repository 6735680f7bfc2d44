/*
 * Data-contract record of one numeric note, with the noter and a comment.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class EvaluateItem
    {
        public EvaluateItem() { }

        [DataMember]
        public double Note { get; set; }

        [DataMember]
        public string Noter { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// This property has no access modifier, so it is private, yet as a DataMember it is still
        /// serialized.
        /// </summary>
        [DataMember]
        DateTime Date { get; set; }
    }
}
