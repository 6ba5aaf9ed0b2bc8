/*
 * Adds a "Load Shuttle" button to the gizmo list of shuttles and transporters through Harmony
 * postfixes, which ModStartup applies when the mod is constructed. Both CompShuttle and
 * CompTransporter gizmos are patched, and each appends the same command through
 * AppendShuttleGizmo. Pressing the button starts a targeter. The thing the player picks is wrapped
 * in a TransferableOneWay and added to the parent's CompTransporter load list.
 */
using System.Collections.Generic;
using HarmonyLib;
using RimWorld;
using UnityEngine;
using Verse;

namespace EldeTo.ShuttleLoader
{
    public static class NoXmlGizmoPatches {
        [HarmonyPatch(typeof(CompShuttle), "CompGetGizmosExtra")]
        public static class Patch_CompShuttle_Gizmos {
            public static void Postfix(CompShuttle __instance, ref IEnumerable<Gizmo> __result) {
                __result = AppendShuttleGizmo(__result, __instance.parent);
            }
        }

        [HarmonyPatch(typeof(CompTransporter), "CompGetGizmosExtra")]
        public static class Patch_CompTransporter_Gizmos {
            public static void Postfix(CompTransporter __instance, ref IEnumerable<Gizmo> __result) {
                // A parent that also has CompShuttle already gets the button from the shuttle
                // patch, so this check keeps it from appearing twice.
                if (__instance.parent.TryGetComp<CompShuttle>() == null)
                    __result = AppendShuttleGizmo(__result, __instance.parent);
            }
        }
        /// <summary>
        /// Wraps the original sequence lazily, yielding every base gizmo first and the new command
        /// last.
        /// </summary>
        private static IEnumerable<Gizmo> AppendShuttleGizmo(IEnumerable<Gizmo> baseGizmos, Thing shuttle)
        {
            foreach (var g in baseGizmos)
                yield return g;

            yield return new Command_Action
            {
                defaultLabel = "Load Shuttle",
                defaultDesc = "Designate an item to haul to the shuttle.",
                icon = ContentFinder<Texture2D>.Get("UI/IM_Load", true),
                action = () => ShuttleTargeter.BeginSelectAndQueue(shuttle)
            };
        }
    }

    public class ModStartup : Mod {
        public static Harmony Harmony;
        public ModStartup(ModContentPack content) : base(content) {
            Harmony = new Harmony("EldeTo.ShuttleLoaderGizmo");
            // PatchAll finds the HarmonyPatch-attributed classes in this assembly, which applies
            // both postfixes.
            Harmony.PatchAll();
            Log.Message("[MyMod] Harmony patch applied");
        }
    }

    public static class ShuttleTargeter
    {
        public static void BeginSelectAndQueue(Thing shuttle)
        {
            // A null or unspawned shuttle gets no targeting at all.
            if (shuttle == null || !shuttle.Spawned)
                return;

            var ct = shuttle.TryGetComp<CompTransporter>();

            Find.Targeter.BeginTargeting(TargetingParameters.ForThing(), delegate (LocalTargetInfo target) {
                Thing thing = target.Thing;
                if (thing != null)
                {
                    var transferable = new TransferableOneWay();
                    transferable.things.Add(thing);
                    // Passing 1 queues a single unit of the picked thing.
                    ct.AddToTheToLoadList(transferable, 1);
                    Find.Targeter.StopTargeting();
                    Messages.Message("Queued hauling " + thing.LabelNoCount + " into shuttle.", thing, MessageTypeDefOf.TaskCompletion, true);
                }
            });
        }
    }
}
