	/// <summary>
	/// Nine positions on a three-by-three grid; the centre of each row is named by the row alone.
	/// </summary>
	public enum TouchPosition {Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight}
