using System.Runtime.CompilerServices;

// The tests reach the method table's filter state (internal to the grid) directly.
[assembly: InternalsVisibleTo("Tests")]
