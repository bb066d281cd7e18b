/*
 * Marks a path node; zalrenoHider reads isLast on reaching it.
 */
using UnityEngine;

public class SpawnPointData : MonoBehaviour
{

	public bool isLast;

}
