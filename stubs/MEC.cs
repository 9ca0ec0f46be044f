// Stand-in for the MEC plug-in: a coroutine runs one step a frame.
using System.Collections.Generic;
using UnityEngine;


namespace MEC
{
    public class Timing : MonoBehaviour
    {
        private static readonly Timing INSTANCE = new GameObject(nameof(Timing)).AddComponent<Timing>();
        private readonly List<IEnumerator<float>> coroutines = new List<IEnumerator<float>>();


        public static void RunCoroutine(IEnumerator<float> coroutine)
        {
            INSTANCE.coroutines.Add(coroutine);
        }

        private void Update()
        {
            for (var i = 0; i < coroutines.Count; i++)
            {
                // Ignores the yielded value; MEC waits for the time it names.
                coroutines[i].MoveNext();
            }
        }
    }
}
