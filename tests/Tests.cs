/*
 * These xUnit tests drive the mod through the stubs. The static constructor starts the mod once,
 * with a content root four folders up so texture files can be found. Both tests share one spawned
 * shuttle.
 */
using System.Linq;
using EldeTo.ShuttleLoader;
using RimWorld;
using Verse;
using Xunit;

public class Tests
{
    static Tests() => new ModStartup(new ModContentPack { RootDir = "../../../.." });

    static readonly Thing Shuttle = new Thing("shuttle", new CompTransporter(), new CompShuttle()) { Spawned = true };

    [Fact]
    public void ShuttleShowsLoadShuttleOnceAfterItsOwn()
    {
        var buttons = Shuttle.GetGizmos().Cast<Command_Action>().ToArray();
        Assert.Equal(new[] { "Cargo", "Launch", "Load Shuttle" }, buttons.Select(b => b.defaultLabel));
        // The icon is non-null only if the stub's ContentFinder found the texture file under the
        // content root's Textures folder.
        Assert.NotNull(buttons[2].icon);
    }

    [Fact]
    public void ClickQueuesOneOfTheThing()
    {
        ((Command_Action)new Thing("pod", new CompTransporter()).GetGizmos().Last()).action();
        // Pressing the last button of a pod with no CompShuttle must leave no targeting open.
        Assert.False(Find.Targeter.IsTargeting);
        var steel = new Thing("steel");
        ((Command_Action)Shuttle.GetGizmos().Last()).action();
        // A click on nothing must neither queue anything nor end targeting, so the click on steel
        // that follows still lands.
        Find.Targeter.Click(null);
        Find.Targeter.Click(steel);
        var queued = Assert.Single(Shuttle.TryGetComp<CompTransporter>().leftToLoad);
        Assert.Same(steel, Assert.Single(queued.things));
        Assert.Equal(1, queued.CountToTransfer);
        Assert.False(Find.Targeter.IsTargeting);
        Assert.Equal("Queued hauling steel into shuttle.", Messages.Last);
    }
}
