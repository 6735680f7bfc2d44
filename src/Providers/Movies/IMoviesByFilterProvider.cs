/*
 * Contract for listing films filtered by categories, tags, dates, participants and note, sorted by
 * a MoviesSorterType and paged by start and offset.
 */
using System;
using System.Collections.Generic;
using Common.SharedObject;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public interface IMoviesByFilterProvider
    {
        List<Cinema> GetList(List<string> categories, List<string> tags, DateTime startDate, DateTime endDate, List<string> participants, NoteArgumentEnity noteEntity, MoviesSorterType type, int start = 0, int offset = -1);
    }
}
