/// <summary>
/// Six possible results: yes, no, rated, remind, declined and closed.
/// </summary>
public enum MNDialogResult {
	YES, NO, RATED, REMIND, DECLINED, CLOSED
}
