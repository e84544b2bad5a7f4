// Lets the InTheHand stand-in pump and dispatch messages of this window stand-in.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("InTheHand")]
