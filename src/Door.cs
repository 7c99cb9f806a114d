/*
 * Holds no code; the component only marks its object as a Door.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
}
