/*
 * Checks the OptionsChoice singleton. Note options run from degree 5 down to 1, and advice labels
 * default to LablChoices. SetChoicesLabel replaces all five labels, or, given four, throws and
 * keeps the current ones.
 */
using System;
using System.Linq;
using Common.Notes;
using Xunit;

namespace Common.Tests
{
    public class OptionsChoiceTests
    {
        [Fact]
        public void OptionsGoFromFiveDownToOneWithTheirLabels()
        {
            var choice = OptionsChoice.Instance;
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, choice.NoteOptions.Select(a => a.Degree));
            Assert.Equal("Mediocre", choice.NoteOptions[4].Pattern);
            Assert.Equal(OptionsChoice.LablChoices, choice.AdviceOptions.Select(a => a.Name));

            // The instance is shared, so the finally block restores the defaults with an empty
            // call even when an assertion fails, leaving other tests on the default labels.
            try
            {
                choice.SetChoicesLabel("A", "B", "C", "D", "E");
                Assert.Equal("A", choice.AdviceOptions[0].Name);
                Assert.Equal("E", choice.AdviceOptions[4].Name);
                // Assert.Throws matches the exact type, so this requires a plain Exception, not a
                // subclass.
                Assert.Throws<Exception>(() => choice.SetChoicesLabel("A", "B", "C", "D"));
                Assert.Equal("A", choice.AdviceOptions[0].Name);
            }
            finally
            {
                choice.SetChoicesLabel();
            }
            Assert.Equal("Monumentale", choice.AdviceOptions[0].Name);
        }
    }
}
