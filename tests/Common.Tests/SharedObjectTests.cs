/*
 * Checks small value behaviours of shared objects: CategoryBase ordering and equality, the string
 * forms of two note types, and EvaluatePack's global note and noter count.
 */
using System;
using System.Collections.Generic;
using Common.SharedObject;
using Xunit;

namespace Common.Tests
{
    public class SharedObjectTests
    {
        [Fact]
        public void CategoriesCompareOrdinallyAndEqualByName()
        {
            var z = new CategoryBase { Name = "Z" };
            // Ordinal comparison puts 'Z' (90) before 'a' (97); a culture-aware comparison would
            // sort it after.
            Assert.True(z.CompareTo(new CategoryBase { Name = "a" }) < 0);
            Assert.Equal(1, z.CompareTo(null));
            // Comparing to something that is not a CategoryBase is expected to throw exactly
            // Exception, while null counts as smaller.
            Assert.Throws<Exception>(() => z.CompareTo("Z"));
            // Equality looks at Name only, so a different Description still compares equal.
            Assert.True(z.Equals(new CategoryBase { Name = "Z", Description = "autre" }));
            Assert.False(z.Equals(null));
        }

        [Fact]
        public void NotesPrintAsTheirParts()
        {
            Assert.Equal("X - 7.5", new ExternalNote { Site = "X", Note = "7.5" }.ToString());
            // 3.5 is concatenated using the current culture's number format, so the expected
            // string follows the same decimal separator that ToString uses.
            Assert.Equal(3.5 + "_GreatThan", new NoteArgumentEnity { Note = 3.5, Operator = NoteOperatorEnum.GreatThan }.ToString());
        }

        [Fact]
        public void EvaluatePackAveragesAllItemsAndCountsNotersOnce()
        {
            var pack = new EvaluatePack();
            Assert.Equal(0, pack.GetGlobalNote());
            Assert.False(pack.HasGlobalNote());

            pack.EvaluateElements.Add(new EvaluateElement { Items = new List<EvaluateItem> { new EvaluateItem { Noter = "a", Note = 4 }, new EvaluateItem { Noter = "b", Note = 2 } } });
            pack.EvaluateElements.Add(new EvaluateElement { Items = new List<EvaluateItem> { new EvaluateItem { Noter = "a", Note = 3 } } });

            // All items are averaged, (4 + 2 + 3) / 3 = 3, and noter 'a', present in both
            // elements, counts once, giving 2.
            Assert.Equal(3, pack.GetGlobalNote());
            Assert.Equal(2, pack.GetNotersCount());
            Assert.True(pack.HasGlobalNote());
        }
    }
}
