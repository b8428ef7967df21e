/// <summary>
/// The other exit door, swinging the other way.
/// </summary>
public class Door2 : Door1 {

	public Door2 () {
		direction = -1f;
	}
}
