/*
 * A sequencer event that creates one instance of a prefab when fired, placed at an optional
 * transform. It does nothing per frame.
 */
using UnityEngine;

namespace JaltaVan
{
    [USequencerFriendlyName("Spawn Prefab")]
    [USequencerEvent("Spawn/Spawn Prefab")]
    [USequencerEventHideDuration]
    public class USSpawnPrefabEvent : USEventBase
    {
        public GameObject spawnPrefab;
        public Transform spawnTransform;
        public USSpawnPrefabEvent()
        {

        }

        public override void FireEvent()
        {
            // A missing prefab only logs and returns, so nothing is created.
            if (!spawnPrefab)
            {
                Debug.Log("Attempting to spawn a prefab, but you haven't given a prefab to the event from USSpawnPrefabEvent::FireEvent");
                return;
            }

            // Uses the transform's world position and rotation. With no transform, the copy
            // appears at the world origin with no rotation.
            if (spawnTransform)
                Instantiate(spawnPrefab, spawnTransform.position, spawnTransform.rotation);
            else
                Instantiate(spawnPrefab, Vector3.zero, Quaternion.identity);
        }

        public override void ProcessEvent(float deltaTime){}
    }
}
