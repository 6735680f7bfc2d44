/*
 * A serializable film type that adds no members to FilmBase.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.ESeries
{
    [Serializable]
    [DataContract]
    public class Series : FilmBase
    {
    }
}
