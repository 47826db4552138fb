/*
 * First excavator arm part; SandPick and SandPick25 only hold a reference to it.
 */
using UnityEngine;

public class ExcuvatorSandPart1Move : MonoBehaviour
{
}
