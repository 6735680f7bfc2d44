/*
 * A serializable person type that adds no members to PersonBase.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Persons
{
    [Serializable]
    [DataContract]
    public class Person : PersonBase
    {
    }
}
