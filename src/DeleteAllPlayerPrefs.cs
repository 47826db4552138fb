/*
 * A ScriptableObject type with no fields or methods of its own.
 */
using UnityEngine;

public class DeleteAllPlayerPrefs : ScriptableObject
{
}
