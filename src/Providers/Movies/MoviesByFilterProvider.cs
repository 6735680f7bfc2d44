/*
 * Filters the movies held in CinemaEntitiesCache by category, tag, release date range, spectator
 * note and participant. It then sorts them with MoviesSorterBuilder and pages them with start and
 * offset. Each filter passes every movie when its argument is null or empty.
 */
using Evrifen.Service.Utilities;
using MoreLinq;
using System.Collections.Generic;
using System;
using Common.Repository;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public class MoviesByFilterProvider : IMoviesByFilterProvider
    {

        readonly IMoviesSorterBuilder _moviesSorterBuilder;

        public MoviesByFilterProvider()
        {
            _moviesSorterBuilder = new MoviesSorterBuilder();
        }

        public List<Cinema> GetList(List<string> categories, List<string> tags, DateTime startDate, DateTime endDate, List<string> participants, NoteArgumentEnity noteEntity, MoviesSorterType type, int start = 0, int offset = -1)
        {
            if (categories == null)
                categories = new List<string>();
            if (participants == null)
                participants = new List<string>();
            if (tags == null)
                tags = new List<string>();
            // The default offset of -1 becomes the cache size, so Take keeps everything after
            // start.
            if (offset == -1)
                offset = CinemaEntitiesCache.Instance.Count;

            // Categories and tags are lowered and trimmed once here. Participants are only lowered
            // during comparison, while the movie's names are trimmed and lowered.
            categories = categories.Select(a => a.ToLower().Trim()).ToList();
            tags = tags.Select(a => a.ToLower().Trim()).ToList();

            // The release-descending order stays when the sort type is None. Because LINQ ordering
            // is stable, it also breaks ties for the other sort types.
            var result = CinemaEntitiesCache.Instance.OrderByDescending(a => a.ReleaseDate).Where(a =>
            {
                // Dates filter only when they are not both MinValue, and the range is inclusive.
                // Equal keeps notes from Note up to the next whole number, so 3.5 keeps [3.5, 4)
                // and 3 keeps [3, 4); GreatThan and LessThan are strict. A participant matches an
                // actor, director, producer or writer by full name.
                if (categories.Any() == false || a.Categories.Any(b => categories.Any(c => b.Name.ToLower() == c)))
                    if (tags.Any() == false || (a.Tags != null && a.Tags.Any(b => tags.Any(c => b.ToLower() == c))))
                        if ((startDate == DateTime.MinValue && endDate == DateTime.MinValue) || (a.ReleaseDate >= startDate && a.ReleaseDate <= endDate))
                            if (noteEntity == null ||
                                noteEntity.Operator == NoteOperatorEnum.Equal && a.SpectatorNote >= noteEntity.Note && a.SpectatorNote < Math.Truncate(noteEntity.Note + 1) ||
                                noteEntity.Operator == NoteOperatorEnum.GreatThan && a.SpectatorNote > noteEntity.Note ||
                                noteEntity.Operator == NoteOperatorEnum.LessThan && a.SpectatorNote < noteEntity.Note)
                                if (participants.Any() == false ||
                                    participants.Any(b => a.Actors.Any(c => c.FullName.Trim().ToLower() == b.ToLower())) ||
                                    participants.Any(b => a.Directors.Any(c => c.FullName.Trim().ToLower() == b.ToLower())) ||
                                    participants.Any(b => a.Producers.Any(c => c.FullName.Trim().ToLower() == b.ToLower())) ||
                                    participants.Any(b => a.Writers.Any(c => c.FullName.Trim().ToLower() == b.ToLower())))
                                    return true;
                return false;
            });

            var sortResult = _moviesSorterBuilder.GetList(result, type).Skip(start).Take(offset).ToList();

            sortResult.ForEach(cinema =>
            {
                // A movie without a Photo takes the image of the first entry in Photos.
                if (Utility.IsNullOrEmpty(cinema.Photo) && cinema.Photos.Any())
                    cinema.Photo = cinema.Photos[0].Image;
            });

            return sortResult;
        }
    }
}
