/*
 * An EvaluateItem that also records the actor's URL.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class RoleEvaluateItem : EvaluateItem
    {
        [DataMember]
        public string ActorUrl { get; set; }
    }
}
