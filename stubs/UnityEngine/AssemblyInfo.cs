// Stand-in engine's assembly attributes: the plug-in stand-ins (NGUI) see its placeholder flags and asset objects.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Plugins")]
