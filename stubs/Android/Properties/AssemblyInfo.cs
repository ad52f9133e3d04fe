// The device (stubs/Device) and the tests read the host's internal state (dialogs, menus, the resource table).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Device")]
[assembly: InternalsVisibleTo ("GaldaLio.Tests")]
