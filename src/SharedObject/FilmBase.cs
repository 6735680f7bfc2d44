/*
 * A serializable film record with a name and a link, where GetLink returns Link as stored, null
 * included.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public class FilmBase : Data
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Link { get; set; }

        public string GetLink()
        {
            return Link;
        }
    }
}
