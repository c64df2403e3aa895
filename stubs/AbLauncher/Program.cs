// Stand-in for AbLauncher.exe (outside code); see README.
using System;
using System.Diagnostics;
using System.IO;

// Starts GClean from the launcher's folder with the launcher's arguments ("-gradar" opens GClean's
// GRadar page).
Process.Start(Path.Combine(AppContext.BaseDirectory, "GClean.exe"), args);
