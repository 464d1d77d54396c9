// The engine stand-in lets the plug-in stand-ins (NGUI) see its placeholder flags and asset objects.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Plugins")]
