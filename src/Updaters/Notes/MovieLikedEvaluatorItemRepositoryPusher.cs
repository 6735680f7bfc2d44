/*
 * Keeps at most one MovieItemLiked for each Type in the LocalCritics of a movie from a user's
 * list. Push and Update replace any entry of the same Type with the element, and Remove deletes
 * it. Each change is saved through the user document.
 */
using System;
using System.Linq;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class MovieLikedEvaluatorItemRepositoryPusher : MovieLikedEvaluatorRepositoryPusher
    {
        public MovieLikedEvaluatorItemRepositoryPusher(UserConversations user, IAddableToUserElements element, string movieUrl) : base(user, element, movieUrl) { }

        public override bool AreadyExist()
        {
            // Always false when ElementToAdd is not a MovieItemLiked or LocalCritics is null.
            return Movie.LocalCritics != null && Movie.LocalCritics.Elements.Any(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                return itemLiked != null && a.Type == itemLiked.Type;
            });
        }

        public override void Push()
        {
            if (Movie.LocalCritics == null)
                Movie.LocalCritics = new MovieLikedEvaluatePack();

            // All is true on an empty list, so the first item is simply appended. Otherwise the
            // same Type is filtered out first: for example, Types [A, B] with B pushed become [A]
            // and then [A, B].
            if (Movie.LocalCritics.Elements.All(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                return itemLiked != null && a.Type != itemLiked.Type;
            }))
                Movie.LocalCritics.Elements.Add(ElementToAdd as MovieItemLiked);
            else
            {
                Movie.LocalCritics.Elements = Movie.LocalCritics.Elements.Where(a =>
                {
                    var itemLiked = ElementToAdd as MovieItemLiked;
                    return itemLiked != null && a.Type != itemLiked.Type;
                }).ToList();
                Movie.LocalCritics.Elements.Add(ElementToAdd as MovieItemLiked);
            }
            Commit();
        }

        public override void Update()
        {
            // Without a critics pack there is nothing to update, and unlike Push, Update does not
            // create one.
            if (Movie.LocalCritics == null)
                return;
            // Replaces or appends the same way as Push, but without the existence test.
            Movie.LocalCritics.Elements = Movie.LocalCritics.Elements.Where(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                return itemLiked != null && a.Type != itemLiked.Type;
            }).ToList();

            Movie.LocalCritics.Elements.Add(ElementToAdd as MovieItemLiked);
            Commit();
        }

        public override void Remove()
        {
            // The null-conditional check also covers a pack whose Elements list is null.
            if (Movie.LocalCritics?.Elements == null)
                return;
            // Removes every entry of the element's Type. The user is saved even when nothing
            // matched.
            Movie.LocalCritics.Elements.RemoveAll(a =>
            {
                var itemLiked = ElementToAdd as MovieItemLiked;
                return itemLiked != null && a.Type == itemLiked.Type;
            });
            Commit();
        }
    }
}
