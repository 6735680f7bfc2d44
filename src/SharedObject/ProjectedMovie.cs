using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>
    /// A film's link stored under the showing type it was projected in.
    /// </summary>
    [DataContract]
    public class ProjectedMovie : Data
    {
        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public MovieProjectedType Type { get; set; }
    }
}
