using System.Runtime.CompilerServices;

// The stand-in engine (stubs/) implements the engine interfaces that this assembly declares.
[assembly: InternalsVisibleTo("StandIn.IproPlus")]
// The marshalers of part 002 reach the wrapped interfaces and the wrapping constructors.
[assembly: InternalsVisibleTo("Normenex.JalveRixSDK.IproPlus.Marshaler")]
