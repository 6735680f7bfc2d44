/*
 * Serializable pairing of a note value with a NoteOperatorEnum.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public class NoteArgumentEnity
    {
        [DataMember]
        public double Note { get; set; }

        [DataMember]
        public NoteOperatorEnum Operator { get; set; }

        public override string ToString()
        {
            // Gives the note, an underscore, then the operator name, as in "3.5_X". The number
            // follows the current culture's format.
            return String.Format("{0}_{1}", Note, Operator);
        }
    }
}
