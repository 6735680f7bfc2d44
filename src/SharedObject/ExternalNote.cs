/*
 * Data-contract record of a note taken from an outside site, with that site's URL and its voter
 * count.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class ExternalNote
    {
        [DataMember]
        public string Site { get; set; }

        [DataMember]
        public string UrlSite { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public double VoterCount { get; set; }

        public override string ToString()
        {
            // For example, Site "A" with Note "7" gives "A - 7".
            return Site + " - " + Note;
        }
    }
}
