/*
 * Data-contract pair of a label and an iteration count.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class DeepTags
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public int CountIteration { get; set; }
    }
}
