/*
 * An empty component: it declares no fields or methods, so attaching it does nothing.
 */
using UnityEngine;
using static IgaworksUnityPluginAOS;

public class Social_GameCenter : MonoBehaviour {
}
