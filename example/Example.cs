/*
 * Runs the mod against the stubs from the command line: it prints the shuttle's button labels,
 * then treats each argument as a clicked thing's label, with an empty argument as a click on
 * nothing, and prints what got queued.
 */
#:project ../src/ShuttleLoader.csproj
#:property PublishAot=false
using EldeTo.ShuttleLoader;
using RimWorld;
using Verse;

new ModStartup(new ModContentPack { RootDir = "." });
var shuttle = new Thing("shuttle", new CompTransporter(), new CompShuttle()) { Spawned = true };
foreach (Command_Action button in shuttle.GetGizmos())
    Console.WriteLine(button.defaultLabel);
foreach (var label in args)
{
    // The last button is pressed only when no targeting is open, so a click on nothing leaves the
    // same targeting for the next argument.
    if (!Find.Targeter.IsTargeting) ((Command_Action)shuttle.GetGizmos().Last()).action();
    Find.Targeter.Click(label == "" ? null : new Thing(label));
}
foreach (var t in shuttle.TryGetComp<CompTransporter>().leftToLoad)
    Console.WriteLine($"{t.CountToTransfer} {t.things[0].LabelNoCount}");
