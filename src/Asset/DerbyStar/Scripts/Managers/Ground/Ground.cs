/*
 * Ground has no members of its own; it only derives from UnitySingleton<Ground>.
 */
using UnityEngine;

public class Ground : UnitySingleton<Ground>
{
}
