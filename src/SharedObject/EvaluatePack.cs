using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MoreLinq;

namespace Common.SharedObject
{

    [DataContract]
    public class EvaluatePack
    {
        public EvaluatePack()
        {
            EvaluateElements = new List<EvaluateElement>();
        }

        [DataMember]
        public List<EvaluateElement> EvaluateElements { get; set; }

        /// <summary>
        /// Averages all item notes together, not per element. Example: elements [4, 2] and [3] give
        /// 9 / 3 = 3. With no items the result is 0.
        /// </summary>
        public double GetGlobalNote()
        {
            double note = 0;
            if (!HasGlobalNote()) return note;

            EvaluateElements.ForEach(item => item.Items.ForEach(line => { note += line.Note; }));

            return note / EvaluateElements.Sum(a => a.Items.Count);
        }

        public int GetNotersCount()
        {
            if (EvaluateElements == null || !EvaluateElements.Any()) return 0;
            // Counts distinct Noter values, so a noter who rated several elements counts once.
            return EvaluateElements.SelectMany(a => a.Items).DistinctBy(a => a.Noter).Count();
        }

        public bool HasGlobalNote()
        {
            // True when any element holds an item.
            return EvaluateElements != null && EvaluateElements.Any(a => a.Items.Any());
        }
    }
}
