using System.Runtime.CompilerServices;

// The suite's tests drive the application contexts and the queue viewer as the program does.
[assembly: InternalsVisibleTo("Tests")]
