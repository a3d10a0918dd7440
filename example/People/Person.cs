/*
 * Keeps the example's people in memory and lets callers search, sort and page them. Edits go
 * through copies: Find returns a copy made with `with { }`, and Save stores a copy of what it is
 * given. A Person handed out therefore changes nothing in the list until it is passed back to
 * Save.
 */
using Framework.Common;

namespace Example.People
{
    public record Person
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string Notes { get; set; }
    }

    /// <summary>
    /// The people of the example, kept in memory.
    /// </summary>
    public class PersonStore
    {
        /// <summary>
        /// Ids 1 to 30; every third person (3, 6, …, 30) is in Shiraz and the rest are in Tehran,
        /// and Notes stays null.
        /// </summary>
        private readonly List<Person> people = Enumerable.Range(1, 30)
            .Select(i => new Person { Id = i, Name = "Person " + i, City = i % 3 == 0 ? "Shiraz" : "Tehran" })
            .ToList();

        public IEnumerable<Person> All => people;

        public ServiceResult<List<Person>> Query(string searchTerm, int page, int pageSize, string sortBy, bool ascending)
        {
            // A null or empty term matches everyone; otherwise Contains is case-sensitive and
            // looks only at Name and City.
            var found = people.Where(p => string.IsNullOrEmpty(searchTerm) || p.Name.Contains(searchTerm) || p.City.Contains(searchTerm));
            if (sortBy != null)
            {
                // sortBy must be the exact name of a public Person property, because it is looked
                // up by reflection.
                var property = typeof(Person).GetProperty(sortBy);
                found = ascending ? found.OrderBy(p => property.GetValue(p)) : found.OrderByDescending(p => property.GetValue(p));
            }
            var list = found.ToList();
            // Pages start at 1. Example: 30 matches, page 2 and size 10 skip 10 and take people 11
            // to 20, and TotalCount is 30.
            return new ServiceResult<List<Person>> { Data = list.Skip((page - 1) * pageSize).Take(pageSize).ToList(), TotalCount = list.Count };
        }

        /// <summary>
        /// First throws InvalidOperationException when no person has this id.
        /// </summary>
        public Person Find(long id) => people.First(p => p.Id == id) with { };

        public long Save(Person person)
        {
            if (person.Id == 0)
            {
                // A new person gets the highest existing id plus one, and that id is also written
                // back into the caller's object.
                person.Id = people.Max(p => p.Id) + 1;
                people.Add(person with { });
            }
            else
            {
                people[people.FindIndex(p => p.Id == person.Id)] = person with { };
            }
            return person.Id;
        }

        /// <summary>
        /// Matches by Id only, so any copy of the person removes the stored one.
        /// </summary>
        public void Delete(Person person) => people.RemoveAll(p => p.Id == person.Id);
    }
}
