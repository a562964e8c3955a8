/*
 * An empty MonoBehaviour: it declares no fields or methods, so attaching it adds no behaviour.
 */
using UnityEngine;

public class stat_single_player : MonoBehaviour
{
}
