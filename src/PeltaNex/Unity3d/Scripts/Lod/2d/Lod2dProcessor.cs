/*
 * Base class for components that switch a level of detail by watching the orthographic size of a
 * camera found by name. On Awake each instance registers itself with the manager, and the manager
 * later calls Process on it. On OnDestroy it unregisters. Process calls Apply once when the camera
 * zooms out to the threshold or beyond, and calls Revert once when it zooms back in.
 */
using Common;
using UnityEngine;


namespace Lod2d
{
    public abstract class Lod2dProcessor : MonoBehaviour
    {
        [SerializeField]
        private float orthoSizeThreshold = 4;
        [SerializeField]
        private string referenceCameraName = "WorldCamera";

        /// <summary>
        /// Set by the manager when the entry is added. It identifies this processor's entry when it
        /// is removed.
        /// </summary>
        private int key;
        private Lod2dManager manager;
        private Camera referenceCamera;
        /// <summary>
        /// Tracks whether Apply has run, so Apply and Revert are only called on a change of state.
        /// It starts false, so a camera that is already zoomed in on the first pass causes no call.
        /// </summary>
        private bool applied;


        public abstract void Apply();

        public abstract void Revert();


        public string ReferenceCameraName =>
            referenceCameraName;

        public float OrthoSizeThreshold =>
            orthoSizeThreshold;

        public int Key
        {
            get => key;
            set => key = value;
        }

        protected Camera ReferenceCamera =>
            referenceCamera;


        public virtual void Awake()
        {
            Assertion.AssertNotEmpty(referenceCameraName, null);
            Assertion.Assert(orthoSizeThreshold > 0, null);

            // Registration is only queued. Process is first called at the start of the manager's
            // next sweep.
            manager = Lod2dManager.Instance;
            manager.Add(this);
        }

        public virtual void OnDestroy()
        {
            manager.Remove(this);
        }

        public void Process()
        {
            if (referenceCamera == null)
            {
                // The camera is looked up on the first Process call, not in Awake, and is then
                // cached.
                referenceCamera = UnityUtils.GetRequiredComponent<Camera>(referenceCameraName);
            }

            // With a threshold of 4, a size of 3 counts as zoomed in and Reverts, while a size of
            // 4 or 5 Applies.
            if (referenceCamera.orthographicSize < orthoSizeThreshold)
            {
                if (applied)
                {
                    Revert();
                }
                applied = false;
            }
            else
            {
                if (!applied)
                {
                    Apply();
                }
                applied = true;
            }
        }
    }
}
