// Does the engine's part for one level, and plays frames at each orthographic size given.
using System;
using System.Collections.Generic;
using System.Globalization;
using Lod2d;
using UnityEngine;

var camera = new GameObject("WorldCamera").AddComponent<Camera>();
var tree = new GameObject("Tree").AddComponent<Renderer>();
var detailed = new GameObject("DetailedHouse").AddComponent<Renderer>();
var simple = new GameObject("SimpleHouse").AddComponent<Renderer>();
// Only the detailed house is shown at first.
simple.enabled = false;
var crowd = new GameObject("Crowd");

// Each name must match a field of the processor type or of one of its base types.
Engine.Load<HideLod2dProcessor>("TreeLod", ("renderers", new List<Renderer> { tree }));
Engine.Load<SwapLod2dProcessor>("HouseLod", ("defaultRenderers", new[] { detailed }), ("swapRenderers", new[] { simple }));
Engine.Load<DeactivateLod2dProcessor>("CrowdLod", ("objects", new[] { crowd }));

for (var i = 0; i < args.Length; i++)
{
    // InvariantCulture keeps the dot as the decimal mark, so "3.5" parses the same in every
    // locale.
    camera.orthographicSize = float.Parse(args[i], CultureInfo.InvariantCulture);
    // Two rounds of the manager's, one processor a frame.
    Engine.PlayFrames(10);
    Console.WriteLine($"{args[i]}: tree {(tree.enabled ? "shown" : "hidden")}, house {(simple.enabled ? "simple" : "detailed")}, crowd {(crowd.activeSelf ? "active" : "inactive")}");
}
