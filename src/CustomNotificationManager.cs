/*
 * Declares a persistent singleton component type with no members of its own.
 */
using UnityEngine;


public class CustomNotificationManager : CustomUnitySingletonPersistent<CustomNotificationManager>
{
}
