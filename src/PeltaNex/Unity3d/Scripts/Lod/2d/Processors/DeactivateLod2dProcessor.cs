/*
 * Switches whole GameObjects for the far view. Apply calls Deactivate on each object in the array,
 * and Revert calls Activate on each.
 */
using Common;
using UnityEngine;


namespace Lod2d
{
    public class DeactivateLod2dProcessor : Lod2dProcessor
    {
        [SerializeField]
        private GameObject[] objects;


        public override void Apply()
        {
            for (var i = 0; i < objects.Length; i++)
            {
                objects[i].Deactivate();
            }
        }

        public override void Revert()
        {
            for (var i = 0; i < objects.Length; i++)
            {
                objects[i].Activate();
            }
        }
    }
}
