/*
 * A news item kept in the "News" collection, with title, description, content, link and date; its
 * Id comes from Data.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.ENews
{
    [Serializable]
    [DataContract]
    public class News : Data
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public DateTime Date { get; set; }
    }
}
