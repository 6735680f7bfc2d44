/*
 * Stores persons in the "Persons" collection; AddPerson delegates to the base Add.
 */
using Common.SharedObject.Persons;
using MongoDB.Driver;

namespace Common.Datas
{
    public class PersonFactory : MongoFactory<Person>
    {
        public PersonFactory(IMongoDatabase database) : base(database, "Persons") { }

        public void AddPerson(Person person)
        {
            Add(person);
        }
    }
}
