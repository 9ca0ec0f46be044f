/*
 * Fetches a named object's component and fails through Assertion when the object or the component
 * is missing; also gives GameObject short Activate and Deactivate calls for SetActive.
 */
using UnityEngine;


namespace Common
{
    public static class UnityUtils
    {
        public static T GetRequiredComponent<T>(string objectName) where T : Component
        {
            var gameObject = GameObject.Find(objectName);
            // An unknown name gives null here, which throws with the object name in the message.
            Assertion.AssertNotNull(gameObject, objectName, null);
            var component = gameObject.GetComponent<T>();
            Assertion.AssertNotNull(component, typeof(T).Name, gameObject);
            return component;
        }

        public static void Activate(this GameObject gameObject)
        {
            gameObject.SetActive(true);
        }

        public static void Deactivate(this GameObject gameObject)
        {
            gameObject.SetActive(false);
        }
    }
}
