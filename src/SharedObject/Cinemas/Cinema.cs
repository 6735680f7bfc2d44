/*
 * A catalogue film as stored and serialized, holding its participants, categories, tags, release
 * date, spectator note and showing count. It also holds its photos and what users add: comments,
 * likes and a critic pack. The constructor creates the person, category and photo lists; Tags,
 * Comments, Likes and LocalCritics are not created here. GetRoles builds fresh role notes from
 * Actors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Conversations;

namespace Common.SharedObject.Cinemas
{
    /// <summary>
    /// A film of the catalogue, with its participants, its showings and what users say of it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Cinema : FilmBase
    {
        /// <summary>
        /// The lists exist before object initializers run, so Program's "Categories = { ... }" adds
        /// to them instead of failing on null.
        /// </summary>
        public Cinema()
        {
            Actors = new List<PersonBase>();
            Directors = new List<PersonBase>();
            Producers = new List<PersonBase>();
            Writers = new List<PersonBase>();
            Categories = new List<CategoryBase>();
            Photos = new List<CinemaPhoto>();
        }

        [DataMember]
        public List<PersonBase> Actors { get; set; }

        [DataMember]
        public List<PersonBase> Directors { get; set; }

        [DataMember]
        public List<PersonBase> Producers { get; set; }

        [DataMember]
        public List<PersonBase> Writers { get; set; }

        [DataMember]
        public List<CategoryBase> Categories { get; set; }

        [DataMember]
        public List<string> Tags { get; set; }

        [DataMember]
        public DateTime ReleaseDate { get; set; }

        [DataMember]
        public double SpectatorNote { get; set; }

        [DataMember]
        public int SeanceNumber { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public List<CinemaPhoto> Photos { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }

        [DataMember]
        public EvaluatePack LocalCritics { get; set; }

        /// <summary>
        /// One new role per actor, each with its own Id.
        /// </summary>
        public List<RoleLiked> GetRoles()
        {
            // Each call makes new Ids, so two calls give unrelated roles; a film with no actors
            // gives an empty list.
            return Actors.Select(a => new RoleLiked { Id = Guid.NewGuid(), Person = a }).ToList();
        }
    }
}
