using System.Runtime.CompilerServices;

// The shared Trace helper is internal; these assemblies use it.
[assembly: InternalsVisibleTo("PmE12Transport")]
[assembly: InternalsVisibleTo("PME12Wrapper")]
[assembly: InternalsVisibleTo("PME12CmdWrapper")]
[assembly: InternalsVisibleTo("Evtenia")]
[assembly: InternalsVisibleTo("PMAdminControls")]
