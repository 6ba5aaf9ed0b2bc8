// Stand-in for the game (not the game): the members the mod calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Verse;

namespace UnityEngine { public class Texture2D { } }

namespace Verse
{
    public class Thing {
        public string LabelNoCount; public bool Spawned;
        ThingComp[] comps;
        public Thing(string label, params ThingComp[] comps) {
            LabelNoCount = label;
            foreach (var c in this.comps = comps) c.parent = this;
        }
        public T TryGetComp<T>() => comps.OfType<T>().FirstOrDefault();
        public IEnumerable<Gizmo> GetGizmos() => comps.SelectMany(c => c.CompGetGizmosExtra());
    }
    public class ThingComp { public Thing parent; public virtual IEnumerable<Gizmo> CompGetGizmosExtra() => []; }
    public class Gizmo { }
    public class Command_Action : Gizmo { public string defaultLabel, defaultDesc; public UnityEngine.Texture2D icon; public Action action; }
    public class ModContentPack { public string RootDir; }
    public class Mod { internal static string Root; public Mod(ModContentPack content) => Root = content.RootDir; }
    public static class ContentFinder<T> where T : class, new() {
        /// <summary>
        /// reportFailure is ignored here, and a missing file just gives null; the game logs an
        /// error for a missing texture when it is true.
        /// </summary>
        public static T Get(string path, bool reportFailure) => File.Exists(Path.Combine(Mod.Root, "Textures", path + ".png")) ? new T() : null;
    }
    public static class Log { public static void Message(string text) => Console.WriteLine(text); }
    public static class Find { public static Targeter Targeter = new(); }
    public class TargetingParameters { public static TargetingParameters ForThing() => new(); }
    public struct LocalTargetInfo { public Thing Thing; }
    public class Targeter {
        Action<LocalTargetInfo> action;
        public bool IsTargeting => action != null;
        public void BeginTargeting(TargetingParameters parms, Action<LocalTargetInfo> action) => this.action = action;
        public void StopTargeting() => action = null;
        /// <summary>
        /// The game has no Click; here it stands for the player picking a target, and unlike a real
        /// pick it never ends targeting itself.
        /// </summary>
        public void Click(Thing thing) => action?.Invoke(new LocalTargetInfo { Thing = thing });
    }
    public class MessageTypeDef { }
    public static class Messages {
        public static string Last;
        /// <summary>
        /// The game shows the message on screen; this stub prints it and keeps it in Last for the
        /// tests to check.
        /// </summary>
        public static void Message(string text, Thing lookTarget, MessageTypeDef def, bool historical) => Console.WriteLine(Last = text);
    }
}

namespace RimWorld
{
    public static class MessageTypeDefOf { public static MessageTypeDef TaskCompletion = new(); }
    public class CompShuttle : ThingComp { public override IEnumerable<Gizmo> CompGetGizmosExtra() => [new Command_Action { defaultLabel = "Launch" }]; }
    public class CompTransporter : ThingComp {
        public List<TransferableOneWay> leftToLoad = new();
        public override IEnumerable<Gizmo> CompGetGizmosExtra() => [new Command_Action { defaultLabel = "Cargo" }];
        public void AddToTheToLoadList(TransferableOneWay t, int count) { t.CountToTransfer = count; leftToLoad.Add(t); }
    }
    public class TransferableOneWay { public List<Thing> things = new(); public int CountToTransfer; }
}
