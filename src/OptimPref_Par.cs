/*
 * Marker base class that Optim_Par looks for on grid children and on new prefab copies.
 */
using UnityEngine;
using Pet;

public abstract class OptimPref_Par : MonoBehaviour
{


}
