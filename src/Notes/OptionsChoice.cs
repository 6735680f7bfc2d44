/*
 * Supplies the fixed five-level rating choices, as numeric star options and as labelled advice
 * options, through a lazily created shared instance. Both properties build a new ElementLiked list
 * on each read, ordered from degree 5 down to 1 with matching NoteOptionsChoiceType patterns, so
 * callers can change a list without affecting later reads. Advice labels come from ChoicesLabel,
 * which SetChoicesLabel replaces and which defaults to LablChoices.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Resources;
using Common.SharedObject.Conversations;

namespace Common.Notes
{
	public class OptionsChoice
	{
		private static OptionsChoice _instance;

		/// <summary>
		/// Default advice labels. The label at index i is paired with degree 5 minus i in
		/// AdviceOptions.
		/// </summary>
		public static string[] LablChoices =
		{
			"Monumentale",
			"Excellent",
			"Ça passe",
			"Mauvais",
			"Pourri"
		};

		public List<ElementLiked> NoteOptions
		{
			get
			{
				return new List<ElementLiked>() {
					new ElementLiked()
					{
						// The name is the digit string of the degree, shown beside a star image.
						Name = "5",
						Degree = 5,
						Image = ImagesResources.Star,
						Pattern = NoteOptionsChoiceType.Monumental.ToString()
					},
					new ElementLiked()
					{
						Name = "4",
						Degree = 4,
						Image = ImagesResources.Star,
						Pattern = NoteOptionsChoiceType.Excellent.ToString()
					},
					new ElementLiked()
					{
						Name = "3",
						Degree = 3,
						Image = ImagesResources.Star,
						Pattern = NoteOptionsChoiceType.ItGoes.ToString()
					},
					new ElementLiked()
					{
						Name = "2",
						Degree = 2,
						Image = ImagesResources.Star,
						Pattern = NoteOptionsChoiceType.Bad.ToString()
					},
					new ElementLiked()
					{
						Name = "1",
						Degree = 1,
						Image = ImagesResources.Star,
						Pattern = NoteOptionsChoiceType.Mediocre.ToString()
					},
				};
			}
		}

		public List<ElementLiked> AdviceOptions
		{
			get
			{
				return new List<ElementLiked>() {
					new ElementLiked()
					{
						// Label index 0 goes with degree 5 and index 4 with degree 1, so a custom
						// label list must follow the same best-to-worst order.
						Name = ChoicesLabel[0],
						Degree = 5,
						Image = ImagesResources.Award,
						Pattern = NoteOptionsChoiceType.Monumental.ToString()
					},new ElementLiked()
					{
						Name = ChoicesLabel[1],
						Degree = 4,
						Image = ImagesResources.MedalGold,
						Pattern = NoteOptionsChoiceType.Excellent.ToString()
					},
					new ElementLiked()
					{
						Name = ChoicesLabel[2],
						Degree = 3,
						Image = ImagesResources.Like,
						Pattern = NoteOptionsChoiceType.ItGoes.ToString()
					},
					new ElementLiked()
					{
						Name = ChoicesLabel[3],
						Degree = 2,
						Image = ImagesResources.Dislike,
						Pattern = NoteOptionsChoiceType.Bad.ToString()
					},
					new ElementLiked()
					{
						Name = ChoicesLabel[4],
						Degree = 1,
						Image = ImagesResources.ToThrowUp,
						Pattern = NoteOptionsChoiceType.Mediocre.ToString()
					},
				};
			}
		}


		public static OptionsChoice Instance
		{
			get { return _instance ?? (_instance = new OptionsChoice()); }
		}

		protected OptionsChoice()
		{
			// Passing null through the params array makes SetChoicesLabel fall back to
			// LablChoices.
			SetChoicesLabel(null);
		}

		protected string[] ChoicesLabel { get; private set; }

		/// <summary>
		/// A null or empty list resets to the defaults, and any other length than 5 throws. Because
		/// Instance is shared, new labels apply to every caller. Returns this so calls can be
		/// chained.
		/// </summary>
		public OptionsChoice SetChoicesLabel(params string[] list)
		{
			if (list == null || !list.Any())
				list = LablChoices;
			if (list.Length != 5)
				throw new System.Exception("There must be 5 items");
			ChoicesLabel = list;
			return this;
		}
	}
}
