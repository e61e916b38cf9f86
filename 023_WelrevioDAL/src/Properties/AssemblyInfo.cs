// The Mapper and the entity model are internal to the data layer; the tests reach them directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Welrevio.Tests")]
