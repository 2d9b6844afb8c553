using System.Runtime.CompilerServices;

// The PLC driver writes its rolling logs through this assembly's LogManager.
[assembly: InternalsVisibleTo("SELTEVIA.MelsecQ")]
