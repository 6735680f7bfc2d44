/*
 * One photo of a film, held by its Image string.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Cinemas
{
    [Serializable]
    [DataContract]
    public class CinemaPhoto
    {
        [DataMember]
        public string Image { get; set; }
    }
}
