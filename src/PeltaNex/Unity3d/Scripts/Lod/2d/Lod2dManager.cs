/*
 * Runs every registered level-of-detail processor in a persistent singleton, spread over several
 * frames. Processors call Add and Remove, which only queue the request in addList or removeList.
 * At the start of each full sweep the queued adds and then the queued removes are applied to the
 * map. The coroutine then walks the map in batches, calling Process on each entry and yielding
 * between batches, so a sweep of a large map takes many frames.
 */
using System.Collections.Generic;
using Common;
using MEC;
using UnityEngine;


namespace Lod2d
{
    public class Lod2dManager : MonoBehaviour
    {
        /// <summary>
        /// Created on first access to Instance, not placed in a scene.
        /// </summary>
        private static Lod2dManager INSTANCE;
        private readonly SimpleList<Lod2dProcessor> addList = new SimpleList<Lod2dProcessor>();
        private readonly SimpleList<Lod2dProcessor> removeList = new SimpleList<Lod2dProcessor>();
        private readonly QuickMap<Lod2dProcessor> map = new QuickMap<Lod2dProcessor>();
        /// <summary>
        /// Cursor into the map for the current sweep, reset to 0 at the start of each sweep.
        /// </summary>
        private int index;

        public static Lod2dManager Instance
        {
            get
            {
                if (INSTANCE == null)
                {
                    // Lazily builds a host GameObject so processors can register from their own
                    // Awake without any setup in the scene.
                    var holder = new GameObject(nameof(Lod2dManager));
                    INSTANCE = holder.AddComponent<Lod2dManager>();
                }
                return INSTANCE;
            }
        }


        private void Awake()
        {
            // Keeps the manager and its map alive across scene loads.
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            Timing.RunCoroutine(ProcessIndefinitely());
        }

        private IEnumerator<float> ProcessIndefinitely()
        {
            while (Application.isPlaying)
            {
                // Adds run before removes, so a processor added and destroyed before the same
                // sweep already has its Key when Remove looks it up.
                AddNewEntries();
                RemoveEntries();

                // Aims to cover the map in about 30 batches, with 1 to 50 entries per batch. For
                // example, 300 entries give 10 per batch, 10 entries give 0 and are raised to 1,
                // and 3000 entries give 100 and are capped at 50.
                var processCountPerFrame = Mathf.Clamp(map.Count / 30, 1, 50);

                index = 0;
                while (index < map.Count)
                {
                    for (var i = 0; i < processCountPerFrame; i++)
                    {
                        // Stops the last batch early when the map holds fewer entries than a full
                        // batch.
                        if (index >= map.Count)
                        {
                            break;
                        }
                        var processor = map.Get(index);
                        if (processor == null)
                        {
                            // Gone from queue
                            index++;
                            continue;
                        }

                        processor.Process();
                        index++;
                    }

                    yield return 0;
                }

                yield return 0;
            }
        }

        private void RemoveEntries()
        {
            for (var i = 0; i < removeList.Count; i++)
            {
                map.Remove(removeList[i].Key);
            }
            removeList.Clear();
        }

        private void AddNewEntries()
        {
            for (var i = 0; i < addList.Count; i++)
            {
                // The key returned by the map is stored on the processor, and RemoveEntries later
                // uses it to find the entry.
                addList[i].Key = map.Add(addList[i]);
            }
            addList.Clear();
        }

        public void Add(Lod2dProcessor processor)
        {
            addList.Add(processor);
        }

        public void Remove(Lod2dProcessor processor)
        {
            removeList.Add(processor);
        }
    }
}
