/*
 * Data-contract group of evaluation items that share one EvaluateElementType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class EvaluateElement
    {
        public EvaluateElement()
        {
            // A new instance starts with an empty list, but data-contract deserialization does not
            // run this constructor.
            Items = new List<EvaluateItem>();
        }

        [DataMember]
        public List<EvaluateItem> Items { get; set; }

        [DataMember]
        public EvaluateElementType Type { get; set; }
    }
}
