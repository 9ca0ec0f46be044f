/*
 * Swaps between two sets of renderers by zoom level. Apply shows swapRenderers and hides
 * defaultRenderers in the far view. Revert restores the defaults and hides the swap set.
 */
using UnityEngine;


namespace Lod2d
{
    public class SwapLod2dProcessor : Lod2dProcessor
    {
        [SerializeField]
        private Renderer[] defaultRenderers;
        [SerializeField]
        private Renderer[] swapRenderers;


        public override void Apply()
        {
            // Entries are not checked for null in this class, unlike in the hide processor.
            for (var i = 0; i < defaultRenderers.Length; i++)
            {
                defaultRenderers[i].enabled = false;
            }

            for (var i = 0; i < swapRenderers.Length; i++)
            {
                swapRenderers[i].enabled = true;
            }
        }

        public override void Revert()
        {
            for (var i = 0; i < defaultRenderers.Length; i++)
            {
                defaultRenderers[i].enabled = true;
            }

            for (var i = 0; i < swapRenderers.Length; i++)
            {
                swapRenderers[i].enabled = false;
            }
        }
    }
}
