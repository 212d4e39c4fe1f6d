/*
 * A behaviour with no members, fields or lifecycle methods.
 */
using UnityEngine;

public class SkipLevel_BM : MonoBehaviour 
{
}
