/*
 * Wraps the system copy buffer as one static read-write property.
 */
using UnityEngine;

public static class ClipBoardHelper {
	public static string clipBoard {
		get { return GUIUtility.systemCopyBuffer; }
		set { GUIUtility.systemCopyBuffer = value; }
	}
}
