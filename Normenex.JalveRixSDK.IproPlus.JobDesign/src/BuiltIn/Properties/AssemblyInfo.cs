using System.Runtime.CompilerServices;

// The tests read and write the zones' XML, which the job items reach internally.
[assembly: InternalsVisibleTo("Normenex.JalveRixSDK.Tests")]
