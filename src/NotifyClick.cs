/*
 * Empty component: it declares no members and adds no behaviour.
 */
using UnityEngine;

public class NotifyClick : MonoBehaviour {
}
