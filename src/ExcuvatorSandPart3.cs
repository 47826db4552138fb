/*
 * Third excavator arm part, holding the two hint pointers that SandPick shows and hides.
 */
using UnityEngine;

public class ExcuvatorSandPart3 : MonoBehaviour
{
	public GameObject Hand1, Hand2;
}
