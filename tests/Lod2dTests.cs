using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using Xunit;


namespace Lod2d.Tests
{
    // The stand-in and Lod2dManager are static: the tests share them.
    public class Lod2dTests
    {
        /// <summary>
        /// Built once, on first use of the class; every Zoom moves this same camera.
        /// </summary>
        private static readonly Camera WorldCamera = Create<Camera>("WorldCamera");


        private static T Create<T>(string name) where T : Component, new() =>
            new GameObject(name).AddComponent<T>();

        /// <summary>
        /// Plays 50 frames after setting the size, so processors have run before the asserts.
        /// </summary>
        private static void Zoom(float orthographicSize)
        {
            WorldCamera.orthographicSize = orthographicSize;
            Engine.PlayFrames(50);
        }


        /// <summary>
        /// Treats the threshold as inclusive: at 4 both the serialized renderer and the one passed
        /// to Add are hidden, and at 3.9 both show again.
        /// </summary>
        [Fact]
        public void HideHidesRenderersFromThresholdAndShowsThemBelow()
        {
            var loaded = Create<Renderer>("Loaded");
            var added = Create<Renderer>("Added");
            var processor = Engine.Load<HideLod2dProcessor>("Hide", ("renderers", new List<Renderer> { loaded }));
            processor.Add(added);

            Zoom(4);
            Assert.False(loaded.enabled || added.enabled);
            Zoom(3.9f);
            Assert.True(loaded.enabled && added.enabled);
        }

        [Fact]
        public void SwapShowsSwapRenderersInsteadOfDefaultOnesAndBack()
        {
            var detailed = Create<Renderer>("Detailed");
            var simple = Create<Renderer>("Simple");
            // Starts disabled, as at low sizes; at 6 it replaces detailed, and at 2 the swap is
            // undone.
            simple.enabled = false;
            Engine.Load<SwapLod2dProcessor>("Swap", ("defaultRenderers", new[] { detailed }), ("swapRenderers", new[] { simple }));

            Zoom(6);
            Assert.True(simple.enabled && !detailed.enabled);
            Zoom(2);
            Assert.True(detailed.enabled && !simple.enabled);
        }

        [Fact]
        public void DeactivateDeactivatesObjectsAndActivatesThemAgain()
        {
            var crowd = new GameObject("Crowd");
            Engine.Load<DeactivateLod2dProcessor>("Deactivate", ("objects", new[] { crowd }));

            Zoom(6);
            Assert.False(crowd.activeSelf);
            Zoom(2);
            Assert.True(crowd.activeSelf);
        }

        [Fact]
        public void ManagerNoLongerProcessesDestroyedProcessorAndReusesItsKey()
        {
            var renderer = Create<Renderer>("Renderer");
            var processor = Engine.Load<HideLod2dProcessor>("Destroyed", ("renderers", new List<Renderer> { renderer }));
            // Destroyed before the manager takes it.
            UnityEngine.Object.Destroy(processor);
            // Stays enabled at size 6, where the hide test shows a live processor of this type
            // hiding its renderers.
            Zoom(6);
            Assert.True(renderer.enabled);

            // Loaded after the destroy, so it is expected to receive the key the destroyed
            // processor held.
            var reused = Engine.Load<HideLod2dProcessor>("Reused", ("renderers", new List<Renderer>()));
            Zoom(2);
            Assert.Equal(processor.Key, reused.Key);
        }

        [Fact]
        public void ChecksFailOnEmptyCameraNameZeroThresholdAndMissingCamera()
        {
            // Load activates the holder, which calls Awake, and Engine.Call passes the exception
            // through unwrapped, so Assertion's InvalidOperationException reaches Assert.Throws.
            Assert.Throws<InvalidOperationException>(() => Engine.Load<HideLod2dProcessor>("NoCameraName", ("referenceCameraName", "")));
            Assert.Throws<InvalidOperationException>(() => Engine.Load<HideLod2dProcessor>("ZeroThreshold", ("orthoSizeThreshold", 0f)));
            // No object has this name, so Find gives null and the first AssertNotNull throws.
            Assert.Throws<InvalidOperationException>(() => UnityUtils.GetRequiredComponent<Camera>("MissingCamera"));
        }
    }
}
