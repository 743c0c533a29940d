/*
 * Sync-state, mouse-button and modifier-key values.
 */
namespace Microsoft.Office.Interop.Outlook;

public enum OlSyncState
{
	olSyncStopped = 0,
	olSyncStarted = 1
}

public enum OlMouseButton
{
	olMouseButtonLeft = 1,
	olMouseButtonRight = 2,
	olMouseButtonMiddle = 4
}

public enum OlShiftState
{
	/// <summary>
	/// Each value is a single bit, so Shift plus Ctrl combines to 1 | 2 = 3.
	/// </summary>
	olShiftStateShiftMask = 1,
	olShiftStateCtrlMask = 2,
	olShiftStateAltMask = 4
}
