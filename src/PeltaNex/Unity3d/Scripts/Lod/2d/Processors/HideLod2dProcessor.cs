/*
 * Hides renderers in the far view by disabling them in Apply and enabling them again in Revert.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;


namespace Lod2d
{
    public class HideLod2dProcessor : Lod2dProcessor
    {
        [SerializeField]
        private List<Renderer> renderers;


        public override void Apply()
        {
            for (var i = 0; i < renderers.Count; i++)
            {
                var renderer = renderers[i];
                // Reports a null entry, then the check below skips it, so the other renderers are
                // still hidden.
                Assertion.AssertNotNull(renderer, gameObject.name, gameObject);
                if (renderer != null)
                {
                    renderer.enabled = false;
                }
            }
        }

        public override void Revert()
        {
            for (var i = 0; i < renderers.Count; i++)
            {
                var renderer = renderers[i];
                // Null entries are skipped here without an assertion.
                if (renderer != null)
                {
                    renderer.enabled = true;
                }
            }
        }

        /// <summary>
        /// A renderer added at runtime keeps its current enabled state until the next Apply or
        /// Revert.
        /// </summary>
        public void Add(Renderer renderer)
        {
            renderers.Add(renderer);
        }
    }
}
