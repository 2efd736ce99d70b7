// The tests drive the schedule panel and the rule matching through their internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
