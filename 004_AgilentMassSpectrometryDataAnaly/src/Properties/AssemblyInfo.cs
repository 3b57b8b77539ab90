using System.Runtime.CompilerServices;

// the suite's tests reach the editor's context and views
[assembly: InternalsVisibleTo("Tests")]
