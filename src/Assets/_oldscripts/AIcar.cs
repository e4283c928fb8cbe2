using UnityEngine;

// The npc traffic cars' own component: mapmanger counts the cars that carry it and pushes them aside.
public class AIcar : MonoBehaviour {
}
