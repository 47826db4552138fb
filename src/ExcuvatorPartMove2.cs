/*
 * Second excavator arm part, holding the two hint pointers that SandPick shows and hides.
 */
using UnityEngine;

public class ExcuvatorPartMove2 : MonoBehaviour
{
	public GameObject Hand1, Hand2;
}
