/*
 * An empty behaviour, attached by the example to the Part object.
 */
using UnityEngine;

public class PartsScript : MonoBehaviour
{
}
