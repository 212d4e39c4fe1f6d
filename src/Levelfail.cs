/*
 * A behaviour with no members; GameController's levelFailRef points to it.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour 
{
}
