/*
 * Serializable category record that sorts and compares by Name only. Description, Date and Link
 * play no part in CompareTo or Equals.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract(Namespace="")]
    public class CategoryBase : Data, IComparable, IEquatable<CategoryBase>
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Link { get; set; }

        public int CompareTo(object obj)
        {
            // A null argument sorts before this instance.
            if (obj == null) return 1;
            var otherCategory = obj as CategoryBase;
            // Any argument that is not a CategoryBase throws instead of returning an order.
            if (otherCategory == null)
                throw new Exception("Exception occur when object try cast to CategoryResum.");

            // The ordinal comparison is case-sensitive and ignores culture, so "b" sorts after
            // "Z".
            return String.Compare(Name, otherCategory.Name, StringComparison.Ordinal);
        }

        public bool Equals(CategoryBase other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two categories with the same Name are equal even when their other fields differ, and
            // two null Names are equal.
            return String.Equals(Name, other.Name);
        }
    }
}
