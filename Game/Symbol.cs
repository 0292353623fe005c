/*
 * Declares an empty ScriptableObject type with no data or behaviour.
 */
using UnityEngine;

public class Symbol : ScriptableObject
{

}
