/*
 * Saves one Person through MongoContext: AddPerson when its Id is null or empty, Update otherwise.
 * IsReady only checks that a person was given, and Persist needs it to be true before reading the
 * Id.
 */
using Common.Datas;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;

namespace Common.Persisters
{
    public class PersonPersister : Persister
    {
        private readonly Person _person;
        public PersonPersister(Person person)
        {
            _person = person;
        }

        public override bool IsReady()
        {
            return _person != null;
        }

        public override void Persist()
        {
            if (Utility.IsNullOrEmpty(_person.Id))
            {
                MongoContext.Instance.PersonFactory.AddPerson(_person);
                return;
            }

            MongoContext.Instance.PersonFactory.Update(_person);
        }

    }
}
